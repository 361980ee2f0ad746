/*
 * Keeps the W64 encode mode for one recorder object and passes encode-mode queries to the
 * recorder's DJ member, writing each outcome to the recorder's shared m_errorLast. Init must run
 * before either query.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("2DBD57AC-641C-437F-ACAA-4990F611FA3D"),
    ProgId("AudioSoundRecorderApi.EncodeW64.4")]
    public class EncodeW64 : IEncodeW64
    {
        // aux variables
        AudioSoundRecorderApiObj m_recorder;

        // local variables
        internal enumW64EncodeModes m_nEncodeMode;

        /// <summary>
        /// Sets nothing, so EncodeMode starts at the enum's 0 value.
        /// </summary>
        public EncodeW64()
        {
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }


        // methods

        public enumW64EncodeModes EncodeMode
        {
            get { return m_nEncodeMode; }
            set { m_nEncodeMode = value; }
        }

        public Int16 GetEncodeModesCount()
        {
            // Both queries use 15 as the format number. A positive count is success. Zero or below
            // is stored in m_errorLast and returned as that code.
            Int16 nRet = m_recorder.DJ.GetEncodeModesCount(15);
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
            int nRet = m_recorder.DJ.GetEncodeModeDescDotNet(15, nEncodeModeIndex, cText, 1024);
            // Only exactly 0 means success. Any other value is recorded and an empty string comes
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
