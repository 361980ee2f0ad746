/*
 * Groups the per-format encoder objects of one recorder with its format choices for recording, CD
 * ripping and exporting and its resample settings. The constructor builds one object per format
 * with its own defaults and leaves every recorder link null. Init then hands the same
 * AudioSoundRecorderApiObj to this class and to each encoder object. From that point all of them
 * report errors through that object's single m_errorLast, so each query overwrites the code left
 * by the last one. The hidden XGet methods return the same instances as the public fields. The two
 * resample queries pass an input device index through m_recorder.DJ.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("3B6DFA78-387B-4533-AA8B-869ED48D153F"), ProgId("AudioSoundRecorderApi.EncodeFormatsMan.4")]
    public class EncodeFormatsMan : IEncodeFormatsMan
    {
        /// <summary>
        /// Null until Init, so ResampleNativeFormatsGetCount and ResampleNativeFormatGetDesc throw
        /// if called earlier.
        /// </summary>
        AudioSoundRecorderApiObj m_recorder;
        /// <summary>
        /// The three target formats are separate fields. All start as WAV and can each be set
        /// independently.
        /// </summary>
        internal enumEncodingFormats m_nForRecording;
        internal enumEncodingFormats m_nForCdRipping;
        internal enumEncodingFormats m_nForExporting;
        /// <summary>
        /// The constructor sets custom-format resampling with 44100 Hz and 2 channels, and a native
        /// format index of -1.
        /// </summary>
        internal enumResampleModes m_nResampleMode;
        internal short m_nResampleNativeFormat;
        internal int m_nResampleCustomFrequency;
        internal short m_nResampleCustomChannels;
        /// <summary>
        /// These fields are public and assignable. Init reaches only the objects held when it runs,
        /// so an encoder object stored here later keeps a null m_recorder.
        /// </summary>
        public EncodeWAV WAV;
        public EncodeWMA WMA;
        public EncodeMP3 MP3;
        public EncodeOGG OGG;
        public EncodeAAC AAC;
        public EncodeACM ACM;
        public EncodeW64 W64;
        public EncodeAIFF AIFF;
        public EncodeAU AU;
        public EncodePAF PAF;
        public EncodeSVX SVX;
        public EncodeNIST NIST;
        public EncodeVOC VOC;
        public EncodeIRCAM IRCAM;
        public EncodePVF PVF;
        public EncodeCAF CAF;
        public EncodeRAW RAW;
        public EncodeFLAC FLAC;
        public EncodeMP2 MP2;
        public EncodeOPUS OPUS;
        public EncodeAACPlus AACPlus;

        /// <summary>
        /// EditorBrowsable(Never) hides each XGet method from IntelliSense. Each one returns the
        /// field's current object, or null if a caller cleared that field.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeWAV WAVGet(){return WAV;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeWMA WMAGet() {return WMA; }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeMP3 MP3Get() {return MP3;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeOGG OGGGet() {return OGG;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeAAC AACGet() {return AAC;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeACM ACMGet() {return ACM;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeW64 W64Get() {return W64;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeAIFF AIFFGet() {return AIFF;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeAU AUGet() {return AU;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodePAF PAFGet() {return PAF;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeSVX SVXGet() {return SVX;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeNIST NISTGet() {return NIST;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeVOC VOCGet() {return VOC;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeIRCAM IRCAMGet() {return IRCAM;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodePVF PVFGet() {return PVF;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeCAF CAFGet() {return CAF;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeRAW RAWGet() {return RAW;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeFLAC FLACGet() {return FLAC;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeMP2 MP2Get() {return MP2;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeOPUS OPUSGet() { return OPUS;}
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public EncodeAACPlus AACPlusGet() {return AACPlus;}


        /// <summary>
        /// Builds 21 encoder objects, one per public field, each with its own constructor defaults.
        /// m_recorder stays null here.
        /// </summary>
        public EncodeFormatsMan()
        {
            m_nForRecording = enumEncodingFormats.ENCODING_FORMAT_WAV;
            m_nForCdRipping = enumEncodingFormats.ENCODING_FORMAT_WAV;
            m_nForExporting = enumEncodingFormats.ENCODING_FORMAT_WAV;
            m_nResampleMode = enumResampleModes.RESAMPLE_MODE_CUSTOM_FORMAT;
            // The native format index starts at -1, and the setter below stores any value
            // unchecked.
            m_nResampleNativeFormat = -1;
            m_nResampleCustomFrequency = 44100;
            m_nResampleCustomChannels = 2;
            WAV = new AudioSoundRecorderApi.EncodeWAV();
            WMA =  new AudioSoundRecorderApi.EncodeWMA();
            MP3 = new AudioSoundRecorderApi.EncodeMP3();
            OGG = new AudioSoundRecorderApi.EncodeOGG();
            AAC = new AudioSoundRecorderApi.EncodeAAC();
            ACM = new AudioSoundRecorderApi.EncodeACM();
            W64 = new AudioSoundRecorderApi.EncodeW64();
            AIFF = new AudioSoundRecorderApi.EncodeAIFF();
            AU = new AudioSoundRecorderApi.EncodeAU();
            PAF = new AudioSoundRecorderApi.EncodePAF();
            SVX = new AudioSoundRecorderApi.EncodeSVX();
            NIST = new AudioSoundRecorderApi.EncodeNIST();
            VOC = new AudioSoundRecorderApi.EncodeVOC();
            IRCAM = new AudioSoundRecorderApi.EncodeIRCAM();
            PVF = new AudioSoundRecorderApi.EncodePVF();
            CAF = new AudioSoundRecorderApi.EncodeCAF();
            RAW = new AudioSoundRecorderApi.EncodeRAW();
            FLAC = new AudioSoundRecorderApi.EncodeFLAC();
            MP2 = new AudioSoundRecorderApi.EncodeMP2();
            OPUS = new AudioSoundRecorderApi.EncodeOPUS();
            AACPlus = new AudioSoundRecorderApi.EncodeAACPlus();
        }

        /// <summary>
        /// Passes the same recorder to the 21 encoder objects after storing it here. Leaving out
        /// one call would leave that object's m_recorder null and make its queries throw.
        /// </summary>
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
            WAV.Init(m_recorder);
            WMA.Init(m_recorder);
            MP3.Init(m_recorder);
            OGG.Init(m_recorder);
            AAC.Init(m_recorder);
            ACM.Init(m_recorder);
            W64.Init(m_recorder);
            AIFF.Init(m_recorder);
            AU.Init(m_recorder);
            PAF.Init(m_recorder);
            SVX.Init(m_recorder);
            NIST.Init(m_recorder);
            VOC.Init(m_recorder);
            IRCAM.Init(m_recorder);
            PVF.Init(m_recorder);
            CAF.Init(m_recorder);
            RAW.Init(m_recorder);
            FLAC.Init(m_recorder);
            MP2.Init(m_recorder);
            OPUS.Init(m_recorder);
            AACPlus.Init(m_recorder);
        }

        /// <summary>
        /// The ForRecording, ForCdRipping and ForExporting setters store any enumEncodingFormats
        /// value with no check.
        /// </summary>
        public enumEncodingFormats ForRecording
        {
            get
            {
                return m_nForRecording;
            }
            set
            {
                m_nForRecording = value;
            }
        }

        public enumEncodingFormats ForCdRipping
        {
            get
            {
                return m_nForCdRipping;
            }
            set
            {
                m_nForCdRipping = value;
            }
        }

        public enumEncodingFormats ForExporting
        {
            get
            {
                return m_nForExporting;
            }
            set
            {
                m_nForExporting = value;
            }
        }

        /// <summary>
        /// Stored as given. This class does not apply the mode itself; the fields only keep the
        /// values.
        /// </summary>
        public enumResampleModes ResampleMode
        {
            get
            {
                return m_nResampleMode;
            }
            set
            {
                m_nResampleMode = value;
            }
        }

        /// <summary>
        /// If resampling during recording is enabled and used the file recorded is
        /// resampled into the specified intermediate resample format.
        /// </summary>
        public short ResampleNativeFormat
        {
            get
            {
                return m_nResampleNativeFormat;
            }
            // Stored unchecked, so the constructor's -1 stays until a caller replaces it.
            set
            {
                m_nResampleNativeFormat = value;
            }
        }

        /// <summary>
        /// If resampling during recording is enabled and used the file recorded is
        /// resampled into a file with the specified custom resample format.
        /// </summary>
        public int ResampleCustomFrequency
        {
            get
            {
                return m_nResampleCustomFrequency;
            }
            // Any int is accepted, including zero or negative frequencies. ResampleCustomChannels
            // below is likewise stored unchecked.
            set
            {
                m_nResampleCustomFrequency = value;
            }
        }

        /// <summary>
        /// If resampling during recording is enabled and used the file recorded is
        /// resampled into a file with the specified custom resample format.
        /// </summary>
        public short ResampleCustomChannels
        {
            get
            {
                return m_nResampleCustomChannels;
            }
            set
            {
                m_nResampleCustomChannels = value;
            }
        }

        /// <summary>
        /// Unlike the encoder mode counts, zero counts as success here: any result of 0 or more
        /// clears m_errorLast and is returned. A negative value, for example -2, is stored as
        /// (enumErrorCodes)(-2) and returned as -2.
        /// </summary>
        public short ResampleNativeFormatsGetCount(short nInputDevice)
        {
            short nCount = m_recorder.DJ.GetSupportedRecordFormatsCount(nInputDevice);
            if (nCount >= 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nCount;
            }

            m_recorder.m_errorLast = (enumErrorCodes)nCount;

            return (short)(m_recorder.m_errorLast);
        }

        public string ResampleNativeFormatGetDesc(short nInputDevice, short nFormatIndex)
        {
            Char[] cDesc = new Char[1024];
            // nErr is unsigned here, but success is still exactly 0. Every other value becomes
            // m_errorLast and the method returns an empty string.
            uint nErr = m_recorder.DJ.GetSupportedRecordFormatDescDotNet(nInputDevice, nFormatIndex, cDesc, (uint)(1024));
            if (nErr == 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                // TrimEnd('\0') removes the NUL padding of the 1024-char buffer; on failure an empty string
                // is returned.
                return new String(cDesc).TrimEnd('\0').Trim();
            }
            m_recorder.m_errorLast = (enumErrorCodes)nErr;
            return "";
        }

    }
}
