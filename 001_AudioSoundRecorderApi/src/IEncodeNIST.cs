/*
 * Declares the COM-visible NIST encoder settings: one encode mode plus a count and per-index
 * descriptions for listing modes.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("A5C91B56-9953-4961-9C19-9712F5236197")]
    public
    interface    IEncodeNIST
    {
        enumNISTEncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
    }
}
