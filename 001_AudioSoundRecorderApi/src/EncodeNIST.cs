/*
 * Keeps the NIST encode mode for one recorder object and passes encode-mode queries to the
 * recorder's DJ member, recording each outcome in the recorder's shared m_errorLast. Init must be
 * called before either query.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("B3999FA1-1E23-467A-87DD-9D605BC2768B"),
    ProgId("AudioSoundRecorderApi.EncodeNIST.4")]
    public class EncodeNIST : IEncodeNIST
    {
        // aux variables
        AudioSoundRecorderApiObj m_recorder;

        // local variables
        internal enumNISTEncodeModes m_nEncodeMode;

        public EncodeNIST()
        {
            m_nEncodeMode = enumNISTEncodeModes.NIST_ENCODE_PCM_S16;
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }


        // methods

        public enumNISTEncodeModes EncodeMode
        {
            get { return m_nEncodeMode; }
            set { m_nEncodeMode = value; }
        }

        public Int16 GetEncodeModesCount()
        {
            // Both queries here use 12 as the format number. A count of zero or below is stored in
            // m_errorLast and returned as the error code.
            Int16 nRet = m_recorder.DJ.GetEncodeModesCount(12);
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
            // TrimEnd drops the '\0' padding left in the unused part of the 1024-char buffer.
            char[] cText = new char[1024];
            int nRet = m_recorder.DJ.GetEncodeModeDescDotNet(12, nEncodeModeIndex, cText, 1024);
            // Only a return of exactly 0 counts as success. Any other value is stored as the error
            // and an empty string is returned.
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
