/*
 * Declares the COM-visible PVF encoder settings: one encode mode plus a count and per-index
 * descriptions for listing modes.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("210F57DD-A656-4DFF-B742-8DC3B1F94395")]
    public
    interface    IEncodePVF
    {
        enumPVFEncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
    }
}
