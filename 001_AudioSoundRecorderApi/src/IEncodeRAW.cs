/*
 * Declares the COM-visible RAW encoder settings: encode mode with mode listing, and a flag
 * choosing big-endian byte order for the output samples.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("4D737AB0-7DE7-46FC-9A70-25505348F5CD")]
    public
    interface    IEncodeRAW
    {
        enumRAWEncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
        bool   UseBigEndian
        {
            set;
            get;
        }
    }
}
