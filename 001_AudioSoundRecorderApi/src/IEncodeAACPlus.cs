/*
 * Declares internal AAC+ encoder settings: CBR, custom string and encode mode, plus mode count and
 * per-index descriptions. Because it is internal, only this assembly can reach it.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("8DD57263-B13D-4256-B925-64E22A59CE03")]
    internal
    interface    IEncodeAACPlus
    {
        int              CBR
        {
            set;
            get;
        }

        string              CustomString
        {
            set;
            get;
        }

        enumAacPlusEncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
    }
}
