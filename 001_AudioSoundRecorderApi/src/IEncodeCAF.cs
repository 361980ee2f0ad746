/*
 * Declares the COM-visible CAF encoder settings: one encode mode plus a count and per-index
 * descriptions for listing modes.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("1C1BDF02-67E4-4902-B37E-CC3CC8606557")]
    public
    interface    IEncodeCAF
    {
        enumCAFEncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
    }
}
