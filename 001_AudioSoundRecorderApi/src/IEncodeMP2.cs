/*
 * Declares the COM-visible MP2 encoder settings: CBR, custom string, downmix flag and encode mode,
 * plus mode listing. It also offers bitrate tables that can be queried either per input device and
 * format or per frequency.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("212E8E95-B00E-4193-A63C-49CD21019DA3")]
    public
    interface    IEncodeMP2
    {
        int                 CBR
        {
            set;
            get;
        }

        string              CustomString
        {
            set;
            get;
        }

        bool                Downmix
        {
            set;
            get;
        }

        enumMp2EncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
        /// <summary>
        /// Each bitrate lookup pairs a count with a fetch by index. The Ex variants take an
        /// explicit frequency instead of an input device and format index.
        /// </summary>
        int    GetTwoLameEncodingBitrate(short nInputDevice, short nFormatIndex, short nBitrateIndex);
        int    GetTwoLameEncodingBitrateEx(int nFrequency, short nBitrateIndex);
        short  GetTwoLameEncodingBitratesCount(short nInputDevice, short nFormatIndex);
        short  GetTwoLameEncodingBitratesCountEx(int nFrequency);
    }
}
