/*
 * Declares the COM-visible WAV encoder settings: one encode mode plus a count and per-index
 * descriptions for listing modes.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("B5EEA99D-E1CF-4FC7-B89C-BB4021842F3F")]
    public
    interface    IEncodeWAV
    {
        enumWavEncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
    }
}
