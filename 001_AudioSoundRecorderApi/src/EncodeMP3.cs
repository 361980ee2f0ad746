/*
 * Keeps MP3 encoder settings for one recorder object and answers MP3 encode-mode and bitrate
 * queries by passing them to the recorder's DJ member. The properties store values unchanged, with
 * no range checks. Every query overwrites the recorder's shared m_errorLast with its outcome. Init
 * must be called first, because each query dereferences m_recorder.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("B19B9CAB-87E0-4631-8463-3E67A7256684"),
    ProgId("AudioSoundRecorderApi.EncodeMP3.4")]
    public class EncodeMP3 : IEncodeMP3
    {
        // aux variables
        AudioSoundRecorderApiObj m_recorder;

        // local variables
        internal enumMp3EncodeModes m_nEncodeMode;
        /// <summary>
        /// Like the other settings fields, this is internal, so code elsewhere in the assembly can
        /// use it directly and bypass the properties.
        /// </summary>
        internal enumMp3EncodePresets m_nPreset;
        internal int m_nCBR;
        internal int m_nABR;
        internal string m_strCustomString;
        internal bool m_bDownmix;

        public EncodeMP3()
        {
            // A new object starts in preset mode with the standard preset. ABR and CBR start at
            // -1, and Downmix starts off.
            m_nEncodeMode = enumMp3EncodeModes.MP3_ENCODE_PRESETS;
            m_nPreset = enumMp3EncodePresets.MP3_PRESET_STANDARD;
            m_nABR = -1;
            m_nCBR = -1;
            m_bDownmix = false;
            m_strCustomString = "";
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }


        // methods

        public enumMp3EncodeModes EncodeMode
        {
            get { return m_nEncodeMode; }
            set { m_nEncodeMode = value; }
        }

        public int CBR
        {
            get { return m_nCBR; }
            set { m_nCBR = value; }
        }

        public enumMp3EncodePresets Preset
        {
            get { return m_nPreset; }
            set { m_nPreset = value; }
        }

        public int ABR
        {
            get { return m_nABR; }
            set { m_nABR = value; }
        }

        public string CustomString
        {
            get { return m_strCustomString; }
            set { m_strCustomString = value; }
        }

        public bool Downmix
        {
            get { return m_bDownmix; }
            set { m_bDownmix = value; }
        }

        public Int16 GetEncodeModesCount()
        {
            // ENCODING_FORMAT_MP3 is this class's format number for the engine, and the description
            // call below uses the same value.
            Int16 nRet = m_recorder.DJ.GetEncodeModesCount((short)enumEncodingFormats.ENCODING_FORMAT_MP3);
            // A count above zero is success. Zero or a negative value becomes the error code: a
            // return of -5 sets m_errorLast to (enumErrorCodes)(-5), and -5 is returned.
            if (nRet > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return (Int16)m_recorder.m_errorLast;
        }

        public String GetEncodeModeDesc(Int16 nEncodeModeIndex)
        {
            // Any unfilled part of the 1024-char buffer stays '\0', which TrimEnd strips off the
            // result.
            char[] cText = new char[1024];
            int nRet = m_recorder.DJ.GetEncodeModeDescDotNet((short)enumEncodingFormats.ENCODING_FORMAT_MP3, nEncodeModeIndex, cText, 1024);
            // Success here is exactly 0, not a positive count. For any other value the code goes
            // to m_errorLast and an empty string is returned.
            if (nRet == 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string(cText).TrimEnd('\0').Trim();
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return "";
        }

        public Int16 GetLameEncodingBitratesCount(Int16 nInputDevice, Int16 nFormatIndex)
        {
            // The device and format index go straight to the engine. The result uses the same
            // positive-or-error rule as GetEncodeModesCount.
            Int16 nRet = m_recorder.DJ.GetEncodingMp3BitratesCount(nInputDevice, nFormatIndex);
            if (nRet > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return (Int16)m_recorder.m_errorLast;
        }

        public Int32 GetLameEncodingBitrate(Int16 nInputDevice, Int16 nFormatIndex, Int16 nBitrateIndex)
        {
            // The Int32 bitrate is returned only when it is positive. Otherwise it is cast to
            // enumErrorCodes, stored, and cast back, so the caller sees the same number that
            // m_errorLast holds.
            Int32 nRet = m_recorder.DJ.GetEncodingMp3Bitrate(nInputDevice, nFormatIndex, nBitrateIndex);
            if (nRet > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return (Int32)m_recorder.m_errorLast;
        }

        public Int16 GetLameEncodingBitratesCountEx(Int32 nFrequency)
        {
            // The Ex variants choose by frequency instead of by device and format index. Error
            // handling is the same.
            Int16 nRet = m_recorder.DJ.GetEncodingMp3BitratesCountEx(nFrequency);
            if (nRet > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return (Int16)m_recorder.m_errorLast;
        }

        public Int32 GetLameEncodingBitrateEx(Int32 nFrequency, Int16 nBitrateIndex)
        {
            Int32 nRet = m_recorder.DJ.GetEncodingMp3BitrateEx(nFrequency, nBitrateIndex);
            if (nRet > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return (Int32)m_recorder.m_errorLast;
        }


    }
}
