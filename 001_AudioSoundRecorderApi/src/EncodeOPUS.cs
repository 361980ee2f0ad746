/*
 * Keeps Opus encoder settings for one recorder object and passes encode-mode queries to the
 * recorder's DJ member, writing each outcome to the recorder's shared m_errorLast. Init must be
 * called before the queries, which dereference m_recorder.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("70AA11A9-3EA5-43BC-AED8-34F8733B1A19"),
    ProgId("AudioSoundRecorderApi.EncodeOPUS.4")]
    public class EncodeOPUS : IEncodeOPUS
    {
        // aux variables
        AudioSoundRecorderApiObj m_recorder;

        // local variables
        internal enumOpusEncodeModes m_nEncodeMode;
        /// <summary>
        /// These fields are internal, so other code in the assembly can use them directly and
        /// bypass the properties.
        /// </summary>
        internal enumOpusDownmixModes m_nDownmixMode;
        internal int m_nBitrate;
        internal string m_strCustomString;

        /// <summary>
        /// Sets no field, so a new object holds the language defaults: both enums at their 0 value,
        /// Bitrate at 0, and CustomString null.
        /// </summary>
        public EncodeOPUS()
        {

        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }


        // methods

        public enumOpusEncodeModes EncodeMode
        {
            get { return m_nEncodeMode; }
            set { m_nEncodeMode = value; }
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

        public enumOpusDownmixModes DownmixMode
        {
            get { return m_nDownmixMode; }
            set { m_nDownmixMode = value; }
        }

        public Int16 GetEncodeModesCount()
        {
            // Both queries here pass 21 as the format number. A result of zero or below is stored
            // in m_errorLast and returned as the error code.
            Int16 nRet = m_recorder.DJ.GetEncodeModesCount(21);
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
            // TrimEnd removes the '\0' padding from the unused part of the 1024-char buffer.
            char[] cText = new char[1024];
            int nRet = m_recorder.DJ.GetEncodeModeDescDotNet(21, nEncodeModeIndex, cText, 1024);
            // Only exactly 0 means success. Any other return is recorded and an empty string comes
            // back.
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
