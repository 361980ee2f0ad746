/*
 * Wraps the engine's custom sound-effect calls for one recorder. Each call addresses the engine
 * with the recorder index offset by 1000 and cast to short, and acts on an effect chosen by the id
 * that ExternalLoad or InternalLoad returned. Loading returns the id or a negative code; the other
 * methods store their cast result in the parent's m_errorLast and return it. Free releases an id,
 * so later calls must not reuse it.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// Custom sound effects of the recorder, addressed by the id a load call returns.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("ECD308A8-50BC-4AF8-B1A2-309C5828A277"), ProgId("AudioSoundRecorderApi.CustomDSPs.4")]
    public class CustomDSPs : ICustomDSPs
    {
        // pointer to main parent object aka "this"
        private AudioSoundRecorderApiObj m_recorder = null;

        // Construction
        public CustomDSPs()
        {
        }

        // init
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            // save the parameter
            m_recorder = sender;
        }

        /// <summary>
        /// Switches the effect on or off for this recorder. nUserData and nPriority are forwarded
        /// unchanged.
        /// </summary>
        public enumErrorCodes Enable(int nIdDsp, bool bEnable, int nUserData, int nPriority)
        {
            // The index sent is m_nRecorderIndex + 1000, cast to short. For example, recorder
            // index 2 is sent as 1002. Every method in this class computes it the same way.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CustomDspEnable((short)(m_recorder.m_nRecorderIndex + 1000), nIdDsp, bEnable, nUserData, nPriority);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// pInfo is a raw pointer that the engine writes through. The caller owns that memory and
        /// must keep it valid for the whole call.
        /// </summary>
        public enumErrorCodes ExternalEditorGetInfo(int nIdDsp, IntPtr pInfo)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CustomDspExternalEditorGetInfo((short)(m_recorder.m_nRecorderIndex + 1000), nIdDsp, pInfo);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Shows or hides the effect's editor window under hWndParent, at the given left and top
        /// position.
        /// </summary>
        public enumErrorCodes ExternalEditorShow(int nIdDsp, bool bShow, IntPtr hWndParent, int leftPos, int topPos)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CustomDspExternalEditorShow((short)(m_recorder.m_nRecorderIndex + 1000), nIdDsp, bShow, hWndParent, leftPos, topPos);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Copies the effect's parameters into the block that pParameters points to. The caller's
        /// block must be large enough to hold them.
        /// </summary>
        public enumErrorCodes ExternalGetParameters(int nIdDsp, IntPtr pParameters)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CustomDspExternalGetParameters((short)(m_recorder.m_nRecorderIndex + 1000), nIdDsp, pParameters);

            return m_recorder.m_errorLast;
        }

        // Returns the id of the loaded effect, or a negative error code
        public int ExternalLoad(string strPathname)
        {
            // A negative value is an error code; a value of zero or more is the new effect id and
            // clears m_errorLast.
            int nIdDsp = m_recorder.DJ.CustomDspExternalLoad((short)(m_recorder.m_nRecorderIndex + 1000), strPathname);
            m_recorder.m_errorLast = nIdDsp < 0 ? (enumErrorCodes)nIdDsp : enumErrorCodes.ERR_NOERROR;

            return nIdDsp;
        }

        public int ExternalSendCommand(int nIdDsp, IntPtr hWndParent, string strCommand)
        {
            // Non-negative results are passed back unchanged as the command's own result. Only
            // negative results are treated as errors.
            int nResult = m_recorder.DJ.CustomDspExternalSendCommand((short)(m_recorder.m_nRecorderIndex + 1000), nIdDsp, hWndParent, strCommand);
            m_recorder.m_errorLast = nResult < 0 ? (enumErrorCodes)nResult : enumErrorCodes.ERR_NOERROR;

            return nResult;
        }

        /// <summary>
        /// strFunctionName is passed as text, and nFunctionType is narrowed to short before the
        /// call.
        /// </summary>
        public enumErrorCodes ExternalSetFunction(int nIdDsp, enumDspExternalFunctions nFunctionType, string strFunctionName)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CustomDspExternalSetFunction((short)(m_recorder.m_nRecorderIndex + 1000), nIdDsp, (short)nFunctionType, strFunctionName);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// The mirror of ExternalGetParameters: the engine reads the new parameters from the
        /// caller's block.
        /// </summary>
        public enumErrorCodes ExternalSetParameters(int nIdDsp, IntPtr pParameters)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CustomDspExternalSetParameters((short)(m_recorder.m_nRecorderIndex + 1000), nIdDsp, pParameters);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// After this call the id no longer names a loaded effect.
        /// </summary>
        public enumErrorCodes Free(int nIdDsp)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CustomDspFree((short)(m_recorder.m_nRecorderIndex + 1000), nIdDsp);

            return m_recorder.m_errorLast;
        }

        // Returns the id of the new internal effect, or a negative error code
        public int InternalLoad()
        {
            // Creates an effect with no file. Its processing function must then be given through
            // InternalSetFunction, using this id.
            int nIdDsp = m_recorder.DJ.CustomDspInternalLoad((short)(m_recorder.m_nRecorderIndex + 1000));
            m_recorder.m_errorLast = nIdDsp < 0 ? (enumErrorCodes)nIdDsp : enumErrorCodes.ERR_NOERROR;

            return nIdDsp;
        }

        /// <summary>
        /// function is a native function pointer. The caller must keep whatever backs it alive for
        /// as long as the effect can call it.
        /// </summary>
        public enumErrorCodes InternalSetFunction(int nIdDsp, IntPtr function)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CustomDspInternalSetFunction((short)(m_recorder.m_nRecorderIndex + 1000), nIdDsp, function);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Applies to the recorder as a whole, not to a single effect id.
        /// </summary>
        public enumErrorCodes UseFloatSamples(bool bUseFloatSamples)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CustomDspUseFloatSamples((short)(m_recorder.m_nRecorderIndex + 1000), bUseFloatSamples);

            return m_recorder.m_errorLast;
        }
    }
}
