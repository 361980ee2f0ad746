/*
 * Declares the COM-visible IRCAM encoder settings: one encode mode plus a count and per-index
 * descriptions for listing modes.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("0CB36A48-DB38-4B2A-B837-8240EE7F770B")]
    public
    interface    IEncodeIRCAM
    {
        enumIRCAMEncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
    }
}
