/*
 * Declares the COM-visible hub for output formats. Each Get method returns the settings object for
 * one encoder type. Three separate selectors choose the format used for CD ripping, for exporting
 * and for recording. Resampling is set up here too, either by mode with custom channels and
 * frequency, or by a native-format index listed per input device.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("9ED5DCBE-0E03-4DAD-B9F7-233145919003")]
    public
    interface    IEncodeFormatsMan
    {
        EncodeAAC          AACGet();
        EncodeAACPlus      AACPlusGet();
        EncodeACM          ACMGet();
        EncodeAIFF         AIFFGet();
        EncodeAU           AUGet();
        EncodeCAF          CAFGet();
        EncodeFLAC         FLACGet();
        /// <summary>
        /// Three independent selectors let ripping, exporting and recording each use a different
        /// enumEncodingFormats value at the same time.
        /// </summary>
        enumEncodingFormats ForCdRipping
        {
            set;
            get;
        }

        enumEncodingFormats ForExporting
        {
            set;
            get;
        }

        enumEncodingFormats ForRecording
        {
            set;
            get;
        }

        EncodeIRCAM        IRCAMGet();
        EncodeMP2          MP2Get();
        EncodeMP3          MP3Get();
        EncodeNIST         NISTGet();
        EncodeOGG          OGGGet();
        EncodeOPUS         OPUSGet();
        EncodePAF          PAFGet();
        EncodePVF          PVFGet();
        EncodeRAW          RAWGet();
        short              ResampleCustomChannels
        {
            set;
            get;
        }

        int                ResampleCustomFrequency
        {
            set;
            get;
        }

        enumResampleModes  ResampleMode
        {
            set;
            get;
        }

        /// <summary>
        /// A short index into the list that ResampleNativeFormatsGetCount and
        /// ResampleNativeFormatGetDesc describe for one input device.
        /// </summary>
        short  ResampleNativeFormat
        {
            set;
            get;
        }

        string ResampleNativeFormatGetDesc(short nInputDevice, short nFormatIndex);
        short  ResampleNativeFormatsGetCount(short nInputDevice);
        EncodeSVX          SVXGet();
        EncodeVOC          VOCGet();
        EncodeW64          W64Get();
        EncodeWAV          WAVGet();
        EncodeWMA          WMAGet();
    }
}
