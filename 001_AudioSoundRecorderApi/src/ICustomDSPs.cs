/*
 * Declares the COM-visible contract for loading custom DSP effects, external ones from a path or
 * internal ones. Both loaders return an integer ID, and every other member except UseFloatSamples
 * takes that ID.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("AA46AD7A-B6FE-4B62-B288-A1C140F71623")]
    public
    interface    ICustomDSPs
    {
        enumErrorCodes Enable(int nIdDsp, bool bEnable, int nUserData, int nPriority);
        enumErrorCodes ExternalEditorGetInfo(int nIdDsp, System.IntPtr pInfo);
        enumErrorCodes ExternalEditorShow(int nIdDsp, bool bShow, System.IntPtr hWndParent, int leftPos, int topPos);
        /// <summary>
        /// Parameters and editor info travel through raw pointers with no size argument. The buffer
        /// layout must therefore be agreed between the caller and the DSP.
        /// </summary>
        enumErrorCodes ExternalGetParameters(int nIdDsp, System.IntPtr pParameters);
        int            ExternalLoad(string strPathname);
        int            ExternalSendCommand(int nIdDsp, System.IntPtr hWndParent, string strCommand);
        enumErrorCodes ExternalSetFunction(int nIdDsp, enumDspExternalFunctions nFunctionType, string strFunctionName);
        enumErrorCodes ExternalSetParameters(int nIdDsp, System.IntPtr pParameters);
        enumErrorCodes Free(int nIdDsp);
        int            InternalLoad();
        /// <summary>
        /// An internal DSP receives its routine as a raw function pointer, while
        /// ExternalSetFunction names the function by string.
        /// </summary>
        enumErrorCodes InternalSetFunction(int nIdDsp, System.IntPtr function);
        enumErrorCodes UseFloatSamples(bool bUseFloatSamples);
    }
}
