/*
 * Declares the COM-visible MP3 encoder settings: ABR and CBR values, custom string, downmix flag,
 * encode mode and a preset, plus mode listing. Bitrate tables can be queried either per input
 * device and format or per frequency.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("97CE3317-08C9-4900-929D-97C0942424F6")]
    public
    interface    IEncodeMP3
    {
        int               ABR
        {
            set;
            get;
        }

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

        enumMp3EncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
        /// <summary>
        /// Pairs with GetLameEncodingBitratesCount. The Ex forms key the same lookup on a frequency
        /// rather than on a device and format index.
        /// </summary>
        int    GetLameEncodingBitrate(short nInputDevice, short nFormatIndex, short nBitrateIndex);
        int    GetLameEncodingBitrateEx(int nFrequency, short nBitrateIndex);
        short  GetLameEncodingBitratesCount(short nInputDevice, short nFormatIndex);
        short  GetLameEncodingBitratesCountEx(int nFrequency);

        /// <summary>
        /// Presets come from their own enum, separate from EncodeMode.
        /// </summary>
        enumMp3EncodePresets Preset
        {
            set;
            get;
        }
    }
}
