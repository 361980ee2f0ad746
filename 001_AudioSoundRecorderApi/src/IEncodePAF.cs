/*
 * Declares the COM-visible PAF encoder settings: one encode mode plus a count and per-index
 * descriptions for listing modes.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("6F69AA53-CB60-4208-BEED-1AB1B4B1D9EE")]
    public
    interface    IEncodePAF
    {
        enumPAFEncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
    }
}
