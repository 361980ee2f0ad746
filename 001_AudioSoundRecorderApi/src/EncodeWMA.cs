using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// COM-visible wrapper holding the WMA encoding choices and forwarding option queries to the
    /// recorder's DJ engine. Init must run before any method, since every query dereferences
    /// m_recorder.
    /// </summary>
    [Guid("040D9643-1F4D-4260-A045-2C631400BACE")]
    [ProgId("AudioSoundRecorderApi.EncodeWMA.4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class EncodeWMA : IEncodeWMA
    {
        /// <summary>
        /// This class's format number for the engine, passed to the encode-mode queries; the bitrate
        /// and quality queries take the device from the caller instead.
        /// </summary>
        private const int WMA_FORMAT_NUMBER = 3;
        /// <summary>
        /// Size in chars of the buffers the engine fills with description text; the same number is
        /// passed as the buffer length so the engine cannot write past it.
        /// </summary>
        private const int DESC_BUFFER_SIZE = 1024;

        private AudioSoundRecorderApiObj m_recorder = null;
        internal enumWmaEncodeModes m_nEncodeMode;
        internal int m_nCBR;
        internal int m_nQuality;
        internal int m_nProfile;

        /// <summary>
        /// EncodeWMA constructor
        /// </summary>
        public EncodeWMA()
        {
            // Defaults are VBR quality mode at quality 100, with CBR set to -1 so that no bitrate
            // index is chosen until a caller sets one.
            m_nEncodeMode = enumWmaEncodeModes.WMA_ENCODE_VBR_QUALITY;
            m_nCBR = -1;
            m_nQuality = 100;
            m_nProfile = 0;
        }

        /// <summary>
        /// Init initializes the EncodeWMA object
        /// </summary>
        /// <param name="sender">AudioSoundRecorderApiObj</param>
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            // Each recorder passes itself in here; the object does nothing useful on its own.
            m_recorder = sender;
        }

        #region properties

        /// <summary>
        /// EncodeMode property gets (sets) The encoding mode.
        /// This can be either VBR quality or CBR
        /// </summary>
        public enumWmaEncodeModes EncodeMode
        {
            get
            {
                return m_nEncodeMode;
            }
            set
            {
                m_nEncodeMode = value;
            }
        }

        /// <summary>
        /// CBR property gets (sets) If CBRMode is selected (~EncodeMode~), 
        /// this value selects the modes (1 ~ EncodingBitratesCount~)
        /// </summary>
        public int CBR
        {
            get
            {
                return m_nCBR;
            }
            set
            {
                m_nCBR = value;
            }
        }

        /// <summary>
        /// Quality property gets (sets) If VBRQualityMode is selected (~EncodeMode~), 
        /// this value selects the modes (1 ~  EncodingVBRQualitiesCount~)
        /// </summary>
        public int Quality
        {
            get
            {
                return m_nQuality;
            }
            set
            {
                m_nQuality = value;
            }
        }

        /// <summary>
        /// Profile property gets (sets) If VBRQualityMode is selected, 
        /// this value selects the modes (1 ~  EncodeModesCount~)
        /// </summary>
        public int Profile
        {
            get
            {
                return m_nProfile;
            }
            set
            {
                m_nProfile = value;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// GetEncodeModesCount method gets the count of encoding modes
        /// </summary>
        public short GetEncodeModesCount()
        {
            short count;

            // The engine returns either a positive count or a negative error code in the same
            // value.
            count = m_recorder.DJ.GetEncodeModesCount(WMA_FORMAT_NUMBER);

            //encoding modes count must be greater than zeo!!
            if (count > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return count;
            } //end if

            // A zero or negative result is stored as the last error and also returned, so callers
            // must treat any value below 1 as failure, not as a count.
            m_recorder.m_errorLast = (enumErrorCodes)count;
            return ((short)m_recorder.m_errorLast);
        }

        /// <summary>
        /// GetEncodeModeDesc method gets the description of the encoding mode
        /// </summary>
        /// <param name="nEncodeModeIndex"></param>
        public string GetEncodeModeDesc(short nEncodeModeIndex)
        {
            // The buffer starts zeroed and the engine writes into it, so the unused tail holds
            // '\0' characters.
            char[] achBuffer = new char[DESC_BUFFER_SIZE];
            int error;

            error = m_recorder.DJ.GetEncodeModeDescDotNet(WMA_FORMAT_NUMBER, nEncodeModeIndex,
                                                        achBuffer, DESC_BUFFER_SIZE);
            if (error == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Trim with no arguments removes whitespace only, so the trailing '\0' characters
                // are cut with TrimEnd first.
                return new string(achBuffer).TrimEnd('\0').Trim();
            }

            m_recorder.m_errorLast = (enumErrorCodes)error;
            // On failure the text is empty and the reason is kept in m_errorLast.
            return "";
        }

        /// <summary>
        /// GetEncodingBitratesCount method gets the supported Bitrates count
        /// <param name="nInputDevice"></param> device index
        /// <param name="nFormatIndex"></param> format index
        /// </summary>
        public short GetEncodingBitratesCount(short nInputDevice, short nFormatIndex)
        {
            short count;

            // These queries depend on the input device and format chosen by the caller, not on
            // WMA_FORMAT_NUMBER.
            count = m_recorder.DJ.GetEncodingWmaBitratesCount(nInputDevice, nFormatIndex);

            if (count > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return count;
            } //end if

            m_recorder.m_errorLast = (enumErrorCodes)count;
            return ((short)m_recorder.m_errorLast);
        }

        /// <summary>
        /// GetEncodingBitrate method gets the supported Bitrate
        /// </summary>
        /// <param name="nInputDevice">device index</param> 
        /// <param name="nFormatIndex">format index</param> 
        /// <param name="nBitrateIndex">Bitrate index</param> 
        public int GetEncodingBitrate(short nInputDevice, short nFormatIndex, short nBitrateIndex)
        {
            int value;
            
            value = m_recorder.DJ.GetEncodingWmaBitrate(nInputDevice, nFormatIndex, nBitrateIndex);

            // A bitrate of zero counts as failure here, the same as a negative error code.
            if (value > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return value;
            } //end if

            m_recorder.m_errorLast = (enumErrorCodes)value;
            return ((int)m_recorder.m_errorLast);
        }

        /// <summary>
        /// GetEncodingVBRQualitiesCount method gets the supported VBR qualities count
        /// </summary>
        /// <param name="nInputDevice">device index</param> 
        /// <param name="nFormatIndex">format index</param> 
        public short GetEncodingVBRQualitiesCount(short nInputDevice, short nFormatIndex)
        {
            short count;

            count = m_recorder.DJ.GetEncodingWmaVBRQualitiesCount(nInputDevice, nFormatIndex);

            if (count > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return count;
            } //end if

            m_recorder.m_errorLast = (enumErrorCodes)count;
            return ((short)m_recorder.m_errorLast);
        }

        /// <summary>
        /// GetEncodingVBRQuality method gets the supported VBR quality
        /// </summary>
        /// <param name="nInputDevice">device index</param> 
        /// <param name="nFormatIndex">format index</param> 
        /// <param name="nQualityIndex">quality index</param> 
        public int GetEncodingVBRQuality(short nInputDevice, short nFormatIndex, short nQualityIndex)
        {
            int quality;

            quality = m_recorder.DJ.GetEncodingWmaVBRQuality(nInputDevice, nFormatIndex, nQualityIndex);

            if (quality > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return quality;
            } //end if

            m_recorder.m_errorLast = (enumErrorCodes)quality;
            return ((int)m_recorder.m_errorLast);
        }

        /// <summary>
        /// GetEncodingBitratesCountEx method gets the supported Bitrates count
        /// </summary>
        /// <param name="nFrequency">frequency</param> 
        /// <param name="nChannels">channels</param> 
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short GetEncodingBitratesCountEx(int nFrequency, short nChannels)
        {
            short count;

            // The Ex variants select by sample rate and channel count, for example 44100 and 2,
            // instead of by device and format index.
            count = m_recorder.DJ.GetEncodingWmaBitratesCountEx(nFrequency, nChannels);

            if (count > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return count;
            } //end if

            m_recorder.m_errorLast = (enumErrorCodes)count;
            return ((short)m_recorder.m_errorLast);
        }

        /// <summary>
        /// GetEncodingBitrateEx method gets the supported Bitrate
        /// </summary>
        /// <param name="nFrequency">frequency</param> 
        /// <param name="nChannels">channels</param> 
        /// <param name="nBitrateIndex">Bitrate index</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetEncodingBitrateEx(int nFrequency, short nChannels, short nBitrateIndex)
        {
            int value;
            
            value = m_recorder.DJ.GetEncodingWmaBitrateEx(nFrequency, nChannels, nBitrateIndex);

            if (value > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return value;
            } //end if

            m_recorder.m_errorLast = (enumErrorCodes)value;
            return ((int)m_recorder.m_errorLast);
        }

        /// <summary>
        /// GetEncodingVBRQualitiesCountEx method gets the supported VBR qualities count
        /// </summary>
        /// <param name="nFrequency">frequency</param> 
        /// <param name="nChannels">channels</param> 
        public short GetEncodingVBRQualitiesCountEx(int nFrequency, short nChannels)
        {
            short count;

            count = m_recorder.DJ.GetEncodingWmaVBRQualitiesCountEx(nFrequency, nChannels);

            if (count > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return count;
            } //end if

            m_recorder.m_errorLast = (enumErrorCodes)count;
            return ((short)m_recorder.m_errorLast);
        }

        /// <summary>
        /// GetEncodingVBRQualityEx method gets the supported VBR quality
        /// </summary>
        /// <param name="nFrequency">frequency</param> 
        /// <param name="nChannels">channels</param> 
        /// <param name="nQualityIndex">quality index</param> 
        public int GetEncodingVBRQualityEx(int nFrequency, short nChannels, short nQualityIndex)
        {
            int quality;

            quality = m_recorder.DJ.GetEncodingWmaVBRQualityEx(nFrequency, nChannels, nQualityIndex);

            if (quality > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return quality;
            } //end if

            m_recorder.m_errorLast = (enumErrorCodes)quality;
            return ((int)m_recorder.m_errorLast);
        }

        /// <summary>
        /// GetEncodingProfileCount method gets the supported encoding profiles count
        /// </summary>
        public short GetEncodingProfileCount()
        {
            // Passed through as is, without checking the sign and without updating m_errorLast.
            return (m_recorder.DJ.GetEncodingWmaProfileCount());
        }

        /// <summary>
        /// GetEncodingProfileInfo method gets the encoding profile info
        /// </summary>
        public string GetEncodingProfileInfo(short nIndexProfile, ref int nFrequency, ref short nChannels, ref int nInfo, ref enumWmaEncodeModes nEncodeMode)
        {
            char[] achBuffer = new char[DESC_BUFFER_SIZE];
            // encodeMode is a plain int for the interop call and is cast to the enum only after
            // success, so nEncodeMode keeps its old value when the call fails.
            int error, encodeMode=0;

            // Frequency, channels and info are passed by reference straight through, so the engine
            // may have written to them even when it returns an error.
            error = m_recorder.DJ.GetEncodingWmaProfileInfo(nIndexProfile, ref nFrequency, ref nChannels, ref nInfo, 
                                            ref encodeMode, achBuffer, DESC_BUFFER_SIZE);

            if (error == (int)enumErrorCodes.ERR_NOERROR)
            {
                nEncodeMode = (enumWmaEncodeModes)encodeMode;
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string(achBuffer).TrimEnd('\0').Trim();
            }

            m_recorder.m_errorLast = (enumErrorCodes)error;
            return "";
        }

        /// <summary>
        /// GetEncodingProfileProCount method gets the supported encoding pro profiles count
        /// </summary>
        public short GetEncodingProfileProCount()
        {
            // Passed through as is, like GetEncodingProfileCount; m_errorLast is not touched.
            return (m_recorder.DJ.GetEncodingWmaProfileProCount());
        }

        /// <summary>
        /// GetEncodingProfileProInfo method gets the encoding pro profile info
        /// </summary>
        public string GetEncodingProfileProInfo(short nIndexProfile, ref int nFrequency, ref short nChannels, ref short nBitsPerSample, 
                                                ref int nInfo, ref enumWmaEncodeModes nEncodeMode)
        {
            char[] achBuffer = new char[DESC_BUFFER_SIZE];
            int error, encodeMode=0;

            error = m_recorder.DJ.GetEncodingWmaProfileProInfo(nIndexProfile, ref nFrequency, ref nChannels, ref nBitsPerSample, 
                                            ref nInfo, ref encodeMode, achBuffer, DESC_BUFFER_SIZE);

            if (error == (int)enumErrorCodes.ERR_NOERROR)
            {
                nEncodeMode = (enumWmaEncodeModes)encodeMode;
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string(achBuffer).TrimEnd('\0').Trim();
            }

            m_recorder.m_errorLast = (enumErrorCodes)error;
            return "";
        }

        /// <summary>
        /// GetEncodingCBRCount method
        /// </summary>
        /// <param name="nFrequency">frequency</param> 
        /// <param name="nChannels">channels</param> 
        public short GetEncodingCBRCount(int nFrequency, short nChannels, enumWmaEncodeModes nEncodeMode)
        {
            short count;

            // The mode enum is narrowed to short to fit the engine's signature.
            count = m_recorder.DJ.GetEncodingWmaCBRCount(nFrequency, nChannels, (short)nEncodeMode);

            if (count > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return count;
            } //end if

            m_recorder.m_errorLast = (enumErrorCodes)count;
            return ((short)m_recorder.m_errorLast);
        }

        /// <summary>
        /// GetEncodingCBR method
        /// </summary>
        /// <param name="nFrequency">frequency</param> 
        /// <param name="nChannels">channels</param> 
        /// <param name="nBitrateIndex">Bitrate index</param>
        public int GetEncodingCBR(int nFrequency, short nChannels, enumWmaEncodeModes nEncodeMode, short nBitrateIndex)
        {
            int value;

            value = m_recorder.DJ.GetEncodingWmaCBR(nFrequency, nChannels, (short)nEncodeMode, nBitrateIndex);

            if (value > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return value;
            } //end if

            m_recorder.m_errorLast = (enumErrorCodes)value;
            return ((int)m_recorder.m_errorLast);
        }

        #endregion
    }
}
