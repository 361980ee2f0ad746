/*
 * Declares the COM-visible FLAC encoder settings: one encode mode plus a count and per-index
 * descriptions for listing modes.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("4232BBF7-F444-48B0-A464-3060C7AC8751")]
    public
    interface    IEncodeFLAC
    {
        enumFLACEncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
    }
}
