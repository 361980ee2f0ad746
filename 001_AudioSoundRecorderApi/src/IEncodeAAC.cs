/*
 * Declares the COM-visible AAC encoder settings: encode mode, float quality, MP4 wrapping flag and
 * custom string. A mode count and a per-index description let callers list the modes.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("CC5FEBC7-4B31-4492-B795-267406D716EB")]
    public
    interface    IEncodeAAC
    {
        string           CustomString
        {
            set;
            get;
        }

        enumAacEncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();

        float Quality
        {
            set;
            get;
        }

        bool  WrapInMP4
        {
            set;
            get;
        }
    }
}
