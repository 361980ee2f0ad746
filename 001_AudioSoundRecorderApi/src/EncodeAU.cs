/*
 * Holds the AU encode mode of one recorder object and queries the AU encode modes through
 * m_recorder.DJ. Both queries need Init to have attached the owning AudioSoundRecorderApiObj, and
 * both record their outcome in its shared m_errorLast.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("DBB82318-1EEE-430E-B0F5-F49C66CA5B92"), ProgId("AudioSoundRecorderApi.EncodeAU.4")]
    public class EncodeAU : IEncodeAU
    {
        AudioSoundRecorderApiObj m_recorder;
        internal enumAUEncodeModes m_nEncodeMode;

        public EncodeAU()
        {
            // PCM S16 is the starting mode, and the EncodeMode setter stores any value as given.
            m_nEncodeMode = enumAUEncodeModes.AU_ENCODE_PCM_S16;
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }

        public enumAUEncodeModes EncodeMode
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
        /// A positive count clears m_errorLast. Zero or a negative value is kept as the error and
        /// returned unchanged; for example, -4 yields (enumErrorCodes)(-4) and -4.
        /// </summary>
        public short GetEncodeModesCount()
        {
            short nCount = m_recorder.DJ.GetEncodeModesCount((short)enumEncodingFormats.ENCODING_FORMAT_AU);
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
            // The format argument is fixed to AU, and nEncodeModeIndex goes through unchecked.
            int nErr = m_recorder.DJ.GetEncodeModeDescDotNet((short)enumEncodingFormats.ENCODING_FORMAT_AU, nEncodeModeIndex, cDesc, 1024);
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
