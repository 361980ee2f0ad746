/*
 * Keeps the SVX encode mode for one recorder object and passes encode-mode queries to the
 * recorder's DJ member, recording each outcome in the recorder's shared m_errorLast. Init has to
 * run before either query.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("3D0BCA10-6825-41CE-86B6-CE0BC02050C5"),
    ProgId("AudioSoundRecorderApi.EncodeSVX.4")]
    public class EncodeSVX : IEncodeSVX
    {
        // aux variables
        AudioSoundRecorderApiObj m_recorder;

        // local variables
        internal enumSVXEncodeModes m_nEncodeMode;

        public EncodeSVX()
        {
            m_nEncodeMode = enumSVXEncodeModes.SVX_ENCODE_PCM_S16;
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }


        // methods

        public enumSVXEncodeModes EncodeMode
        {
            get { return m_nEncodeMode; }
            set { m_nEncodeMode = value; }
        }

        public Int16 GetEncodeModesCount()
        {
            // Both queries use 11 as the format number. A positive count is success. Zero or below
            // becomes m_errorLast and is returned, so -6 comes back as -6.
            Int16 nRet = m_recorder.DJ.GetEncodeModesCount(11);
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
            // The unused part of the 1024-char buffer stays '\0', which TrimEnd removes.
            char[] cText = new char[1024];
            int nRet = m_recorder.DJ.GetEncodeModeDescDotNet(11, nEncodeModeIndex, cText, 1024);
            // Here success is exactly 0. Any other value is stored as the error and an empty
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
