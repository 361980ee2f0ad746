/*
 * Declares the COM-visible WMA encoder settings: CBR, encode mode, profile and integer quality.
 * Mode, bitrate, CBR, profile and VBR-quality lists each come as a count method paired with a
 * fetch-by-index method. Most lists can be keyed either by input device and format index or, in
 * the Ex forms, by frequency and channel count.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("9C7B8FC4-FD87-4610-AE7D-0B6F0A11DB5E")]
    public
    interface    IEncodeWMA
    {
        int                 CBR
        {
            set;
            get;
        }

        enumWmaEncodeModes EncodeMode
        {
            set;
            get;
        }

        string GetEncodeModeDesc(short nEncodeModeIndex);
        short  GetEncodeModesCount();
        int    GetEncodingBitrate(short nInputDevice, short nFormatIndex, short nBitrateIndex);
        int    GetEncodingBitrateEx(int nFrequency, short nChannels, short nBitrateIndex);
        short  GetEncodingBitratesCount(short nInputDevice, short nFormatIndex);
        short  GetEncodingBitratesCountEx(int nFrequency, short nChannels);
        /// <summary>
        /// CBR choices also depend on the encode mode. The count and the per-index fetch must get
        /// the same frequency, channels and mode for the index to refer to the same list.
        /// </summary>
        int    GetEncodingCBR(int nFrequency, short nChannels, enumWmaEncodeModes nEncodeMode, short nBitrateIndex);
        short  GetEncodingCBRCount(int nFrequency, short nChannels, enumWmaEncodeModes nEncodeMode);
        short  GetEncodingProfileCount();
        /// <summary>
        /// Returns the profile's description as a string and writes its frequency, channels, info
        /// value and encode mode through ref.
        /// </summary>
        string GetEncodingProfileInfo(short nIndexProfile, ref int nFrequency, ref short nChannels, ref int nInfo, ref enumWmaEncodeModes nEncodeMode);
        short  GetEncodingProfileProCount();
        /// <summary>
        /// Pro profiles are counted separately from standard ones and also report bits per sample.
        /// </summary>
        string GetEncodingProfileProInfo(short nIndexProfile, ref int nFrequency, ref short nChannels, ref short nBitsPerSample, ref int nInfo, ref enumWmaEncodeModes nEncodeMode);
        short  GetEncodingVBRQualitiesCount(short nInputDevice, short nFormatIndex);
        short  GetEncodingVBRQualitiesCountEx(int nFrequency, short nChannels);
        /// <summary>
        /// VBR qualities follow the same count-then-index pattern as bitrates.
        /// </summary>
        int    GetEncodingVBRQuality(short nInputDevice, short nFormatIndex, short nQualityIndex);
        int    GetEncodingVBRQualityEx(int nFrequency, short nChannels, short nQualityIndex);

        int   Profile
        {
            set;
            get;
        }

        int   Quality
        {
            set;
            get;
        }
    }
}
