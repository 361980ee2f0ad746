/*
 * Keeps the PAF encode mode for one recorder object and passes encode-mode queries to the
 * recorder's DJ member, storing each outcome in the recorder's shared m_errorLast. Init has to run
 * before either query.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("477A6D50-DCDF-472E-AD54-756901B6E8D1"),
    ProgId("AudioSoundRecorderApi.EncodePAF.4")]
    public class EncodePAF : IEncodePAF
    {
        // aux variables
        AudioSoundRecorderApiObj m_recorder;

        // local variables
        internal enumPAFEncodeModes m_nEncodeMode;

        public EncodePAF()
        {
            m_nEncodeMode = enumPAFEncodeModes.PAF_ENCODE_PCM_S16;
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }


        // methods

        public enumPAFEncodeModes EncodeMode
        {
            get { return m_nEncodeMode; }
            set { m_nEncodeMode = value; }
        }

        public Int16 GetEncodeModesCount()
        {
            // Both queries use 10 as the format number. A positive count is success. Zero or below
            // becomes m_errorLast and is returned, so -3 comes back as -3.
            Int16 nRet = m_recorder.DJ.GetEncodeModesCount(10);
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
            // The unused part of the 1024-char buffer stays '\0', and TrimEnd strips it.
            char[] cText = new char[1024];
            int nRet = m_recorder.DJ.GetEncodeModeDescDotNet(10, nEncodeModeIndex, cText, 1024);
            // Here success is exactly 0. Any other value is recorded as the error and an empty
            // string is returned.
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
