/*
 * Declares the COM-visible OGG encoder settings: integer bitrate, float quality, resample
 * frequency, downmix flag, custom string and encode mode, with a mode count and per-index
 * descriptions.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("F626A890-4DC4-4D7A-9A63-6E06D770D5B3")]
    public
    interface    IEncodeOGG
    {
        int                Bitrate
        {
            set;
            get;
        }

        string             CustomString
        {
            set;
            get;
        }

        bool               Downmix
        {
            set;
            get;
        }

        enumOggEncodeModes EncodeMode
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

        /// <summary>
        /// An integer frequency set on the encoder itself, separate from the resampling controls in
        /// the formats manager.
        /// </summary>
        int   ResampleFrequency
        {
            set;
            get;
        }
    }
}
