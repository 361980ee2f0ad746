/*
 * Declares the COM-visible W64 encoder settings: one encode mode plus a count and per-index
 * descriptions for listing modes.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("19381184-9FD7-4073-865F-5F421FF8E182")]
    public
    interface    IEncodeW64
    {
        enumW64EncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
    }
}
