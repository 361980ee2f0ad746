/*
 * Keeps MP2 encoder settings for one recorder object and answers MP2 encode-mode and bitrate
 * queries by passing them to the recorder's DJ member. The properties store values as given, with
 * no range checks. Each query writes its outcome to the recorder's shared m_errorLast, so read
 * that field right after the call you care about. Init must run before any query, because every
 * query goes through m_recorder.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("CEAAA9C3-BA4F-4599-9ECC-A7B265847F90"),
    ProgId("AudioSoundRecorderApi.EncodeMP2.4")]
    public class EncodeMP2 : IEncodeMP2
    {
        // aux variables
        AudioSoundRecorderApiObj m_recorder;

        // local variables
        internal enumMp2EncodeModes m_nEncodeMode;
        /// <summary>
        /// The settings fields are internal, so other code in the assembly can read or change them
        /// without going through the properties.
        /// </summary>
        internal int m_nCBR;
        internal string m_strCustomString;
        internal bool m_bDownmix;

        public EncodeMP2()
        {
            m_nEncodeMode = enumMp2EncodeModes.MP2_ENCODE_CBR;
            m_nCBR = -1;
            m_bDownmix = false;
            m_strCustomString = "";
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }


        // methods

        public enumMp2EncodeModes EncodeMode
        {
            get { return m_nEncodeMode; }
            set { m_nEncodeMode = value; }
        }

        public int CBR
        {
            get { return m_nCBR; }
            set { m_nCBR = value; }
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
            // A count above zero means success. Zero or a negative value is kept as an error code:
            // a return of -2 sets m_errorLast to (enumErrorCodes)(-2), and the method returns -2.
            // The 20 passed here is the same value passed to GetEncodeModeDescDotNet below.
            Int16 nRet = m_recorder.DJ.GetEncodeModesCount(20);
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
            // 1024 chars are passed as the buffer size. Unused slots stay '\0', which TrimEnd removes
            // (Trim alone keeps them: '\0' is no whitespace).
            char[] cText = new char[1024];
            int nRet = m_recorder.DJ.GetEncodeModeDescDotNet(20, nEncodeModeIndex, cText, 1024);
            // Unlike the count methods, success here is exactly 0. Any other return goes to
            // m_errorLast and an empty string comes back, so check m_errorLast to tell a failure
            // from an empty description.
            if (nRet == 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string(cText).TrimEnd('\0').Trim();
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return "";
        }

        public Int16 GetTwoLameEncodingBitratesCount(Int16 nInputDevice, Int16 nFormatIndex)
        {
            Int16 nRet = m_recorder.DJ.GetEncodingMp2BitratesCount(nInputDevice, nFormatIndex);
            if (nRet > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return (Int16)m_recorder.m_errorLast;
        }

        public Int32 GetTwoLameEncodingBitrate(Int16 nInputDevice, Int16 nFormatIndex, Int16 nBitrateIndex)
        {
            // A bitrate is accepted only when it is positive. A zero or negative Int32 is treated
            // as an error code and is stored and returned the same way as the counts.
            Int32 nRet = m_recorder.DJ.GetEncodingMp2Bitrate(nInputDevice, nFormatIndex, nBitrateIndex);
            if (nRet > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return (Int32)m_recorder.m_errorLast;
        }

        public Int16 GetTwoLameEncodingBitratesCountEx(Int32 nFrequency)
        {
            // The Ex pair takes a frequency in place of the device and format index. It keeps the
            // same success and error rules.
            Int16 nRet = m_recorder.DJ.GetEncodingMp2BitratesCountEx(nFrequency);
            if (nRet > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return (Int16)m_recorder.m_errorLast;
        }

        public Int32 GetTwoLameEncodingBitrateEx(Int32 nFrequency, Int16 nBitrateIndex)
        {
            Int32 nRet = m_recorder.DJ.GetEncodingMp2BitrateEx(nFrequency, nBitrateIndex);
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
