/*
 * Keeps Ogg encoder settings for one recorder object and passes encode-mode queries to the
 * recorder's DJ member. The properties store values unchanged, with no range checks. Each query
 * sets the recorder's shared m_errorLast, and Init must run first because the queries dereference
 * m_recorder.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("158B9A17-9195-4BA2-B435-BDB27D473A05"),
    ProgId("AudioSoundRecorderApi.EncodeOGG.4")]
    public class EncodeOGG : IEncodeOGG
    {
        // aux variables
        AudioSoundRecorderApiObj m_recorder;

        // local variables
        internal enumOggEncodeModes m_nEncodeMode;
        /// <summary>
        /// Like the other settings fields, this is internal, so code elsewhere in the assembly can
        /// read or set it without the properties.
        /// </summary>
        internal float m_fQuality;
        internal int m_nBitrate;
        internal string m_strCustomString;
        internal bool m_bDownmix;
        internal int m_nResampleFrequency;

        public EncodeOGG()
        {
            m_nEncodeMode = enumOggEncodeModes.OGG_ENCODE_QUALITY;
            // Quality mode is the default, with quality starting at 3.0. Bitrate and
            // ResampleFrequency start at -1.
            m_fQuality = 3.0f;
            m_nBitrate = -1;
            m_strCustomString = "";
            m_bDownmix = false;
            m_nResampleFrequency = -1;
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }


        // methods

        public enumOggEncodeModes EncodeMode
        {
            get { return m_nEncodeMode; }
            set { m_nEncodeMode = value; }
        }

        public float Quality
        {
            get { return m_fQuality; }
            set { m_fQuality = value; }
        }

        public int Bitrate
        {
            get { return m_nBitrate; }
            set { m_nBitrate = value; }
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

        public int ResampleFrequency
        {
            get { return m_nResampleFrequency; }
            set { m_nResampleFrequency = value; }
        }
        public Int16 GetEncodeModesCount()
        {
            // Both queries here use 4 as the format number. A count above zero is success. A zero
            // or negative result is stored in m_errorLast and returned, so -1 comes back as -1.
            Int16 nRet = m_recorder.DJ.GetEncodeModesCount(4);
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
            // The buffer holds 1024 chars, and TrimEnd removes the unused '\0' padding.
            char[] cText = new char[1024];
            int nRet = m_recorder.DJ.GetEncodeModeDescDotNet(4, nEncodeModeIndex, cText, 1024);
            // Success is a return of exactly 0. Otherwise the code is recorded and an empty string
            // is returned, and m_errorLast tells a failure apart from an empty description.
            if (nRet == 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string(cText).TrimEnd('\0').Trim();
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return "";
        }
    }
}
