/*
 * Keeps the PVF encode mode for one recorder object and passes encode-mode queries to the
 * recorder's DJ member, with each outcome written to the recorder's shared m_errorLast. Init has
 * to run before either query.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("757609D6-379B-42B0-B327-146772C7BEF4"),
    ProgId("AudioSoundRecorderApi.EncodePVF.4")]
    public class EncodePVF : IEncodePVF
    {
        // aux variables
        AudioSoundRecorderApiObj m_recorder;

        // local variables
        internal enumPVFEncodeModes m_nEncodeMode;

        public EncodePVF()
        {
            m_nEncodeMode = enumPVFEncodeModes.PVF_ENCODE_PCM_S16;
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }


        // methods

        public enumPVFEncodeModes EncodeMode
        {
            get { return m_nEncodeMode; }
            set { m_nEncodeMode = value; }
        }

        public Int16 GetEncodeModesCount()
        {
            // Both queries pass 16 as the format number. A positive count is success. Zero or
            // below is stored in m_errorLast and returned, so -4 comes back as -4.
            Int16 nRet = m_recorder.DJ.GetEncodeModesCount(16);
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
            // TrimEnd removes the '\0' padding left in the 1024-char buffer.
            char[] cText = new char[1024];
            int nRet = m_recorder.DJ.GetEncodeModeDescDotNet(16, nEncodeModeIndex, cText, 1024);
            // Success is a return of exactly 0. Any other value is recorded as the error and an
            // empty string is returned.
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
