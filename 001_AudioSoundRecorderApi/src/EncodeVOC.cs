/*
 * Keeps the VOC encode mode for one recorder object and passes encode-mode queries to the
 * recorder's DJ member, storing each outcome in the recorder's shared m_errorLast. Init must run
 * before either query.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("A77FB190-E157-4323-B89B-0D1C4020E23A"),
    ProgId("AudioSoundRecorderApi.EncodeVOC.4")]
    public class EncodeVOC : IEncodeVOC
    {
        // aux variables
        AudioSoundRecorderApiObj m_recorder;

        // local variables
        internal enumVOCEncodeModes m_nEncodeMode;

        public EncodeVOC()
        {
            m_nEncodeMode = enumVOCEncodeModes.VOC_ENCODE_PCM_S16;
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }


        // methods

        public enumVOCEncodeModes EncodeMode
        {
            get { return m_nEncodeMode; }
            set { m_nEncodeMode = value; }
        }

        public Int16 GetEncodeModesCount()
        {
            // Both queries pass 14 as the format number. A positive count is success. Zero or
            // below is stored in m_errorLast and returned, so -1 comes back as -1.
            Int16 nRet = m_recorder.DJ.GetEncodeModesCount(14);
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
            // TrimEnd strips the '\0' padding left in the 1024-char buffer.
            char[] cText = new char[1024];
            int nRet = m_recorder.DJ.GetEncodeModeDescDotNet(14, nEncodeModeIndex, cText, 1024);
            // Success is exactly 0. Any other return is recorded as the error and an empty string
            // is returned.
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
