/*
 * Holds the IRCAM encode mode of one recorder object and queries the IRCAM encode modes through
 * m_recorder.DJ. Both queries need Init to have attached the owning AudioSoundRecorderApiObj
 * first, and both record their outcome in its shared m_errorLast.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("EEAF9A79-D6E8-4DF1-95F3-1A9E608BA8BB"), ProgId("AudioSoundRecorderApi.EncodeIRCAM.4")]
    public class EncodeIRCAM : IEncodeIRCAM
    {
        AudioSoundRecorderApiObj m_recorder;
        internal enumIRCAMEncodeModes m_nEncodeMode;

        public EncodeIRCAM()
        {
            // PCM S16 is the starting mode, and the EncodeMode setter replaces it without
            // validation.
            m_nEncodeMode = enumIRCAMEncodeModes.IRCAM_ENCODE_PCM_S16;
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }

        public enumIRCAMEncodeModes EncodeMode
        {
            get
            {
                return m_nEncodeMode;
            }
            set
            {
                m_nEncodeMode = value;
            }
        }

        /// <summary>
        /// Only a positive count is success. Zero or a negative value is stored in m_errorLast and
        /// returned as the same number; for example, -7 yields (enumErrorCodes)(-7) and -7.
        /// </summary>
        public short GetEncodeModesCount()
        {
            short nCount = m_recorder.DJ.GetEncodeModesCount((short)enumEncodingFormats.ENCODING_FORMAT_IRCAM);
            if (nCount > 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nCount;
            }

            m_recorder.m_errorLast = (enumErrorCodes)nCount;

            return (short)(m_recorder.m_errorLast);
        }

        public string GetEncodeModeDesc(short nEncodeModeIndex)
        {
            Char[] cDesc = new Char[1024];
            // The format argument is fixed to IRCAM, and nEncodeModeIndex is forwarded unchecked.
            int nErr = m_recorder.DJ.GetEncodeModeDescDotNet((short)enumEncodingFormats.ENCODING_FORMAT_IRCAM, nEncodeModeIndex, cDesc, 1024);
            if (nErr == 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                // TrimEnd('\0') removes the NUL padding of the 1024-char buffer; on failure an empty string
                // is returned.
                return new String(cDesc).TrimEnd('\0').Trim();
            }
            m_recorder.m_errorLast = (enumErrorCodes)nErr;
            return "";
        }

    }
}
