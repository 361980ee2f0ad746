/*
 * Declares the COM-visible AIFF encoder settings: one encode mode plus a count and per-index
 * descriptions for listing modes.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("D1EA899D-F9F1-4722-9FCA-620A79D59105")]
    public
    interface    IEncodeAIFF
    {
        enumAIFFEncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
    }
}
