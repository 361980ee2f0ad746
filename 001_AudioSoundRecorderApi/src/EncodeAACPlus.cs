/*
 * Holds the AAC+ settings of one recorder object: an encode mode, a constant bit rate and a custom
 * string. It also queries the AAC+ encode modes through m_recorder.DJ. Init must attach the owning
 * AudioSoundRecorderApiObj before either query method runs, because m_recorder is null until then.
 * Both queries record their outcome in the owner's shared m_errorLast.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("FD9E116A-E50A-4317-B02E-7AAF59C80E37"), ProgId("AudioSoundRecorderApiObj.EncodeAACPlus.4")]
    public class EncodeAACPlus : IEncodeAACPlus
    {
        AudioSoundRecorderApiObj m_recorder;
        internal enumAacPlusEncodeModes m_nEncodeMode;
        /// <summary>
        /// The CBR setter writes here without any check, so zero or negative rates are stored as
        /// given.
        /// </summary>
        internal int m_nEncodeCBR;
        internal string m_strCustomString;

        public EncodeAACPlus()
        {
            // The defaults are MPEG4 HE mode, a bit rate of 64000 and an empty custom string.
            m_nEncodeMode = enumAacPlusEncodeModes.AACPLUS_ENCODE_MPEG4_HE;
            m_nEncodeCBR = 64000; //64 kbps
            m_strCustomString = "";
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }

        public enumAacPlusEncodeModes EncodeMode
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

        public int CBR
        {
            get
            {
                return m_nEncodeCBR;
            }
            set
            {
                m_nEncodeCBR = value;
            }
        }

        public string CustomString
        {
            get
            {
                return m_strCustomString;
            }
            set
            {
                m_strCustomString = value;
            }
        }


        /// <summary>
        /// A count above zero clears m_errorLast. Zero or a negative result is stored as the error
        /// code and returned as the same number; for example, -5 gives m_errorLast
        /// (enumErrorCodes)(-5) and a result of -5.
        /// </summary>
        public short GetEncodeModesCount()
        {
            short nCount = m_recorder.DJ.GetEncodeModesCount((short)enumEncodingFormats.ENCODING_FORMAT_AACPLUS);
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
            // The description comes back in the 1024-char buffer, and the length argument matches
            // its size.
            int nErr = m_recorder.DJ.GetEncodeModeDescDotNet((short)enumEncodingFormats.ENCODING_FORMAT_AACPLUS, nEncodeModeIndex, cDesc, 1024);
            if (nErr == 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                // TrimEnd('\0') removes the unused NUL padding of the 1024-char buffer.
                return new String(cDesc).TrimEnd('\0').Trim();
            }
            // On any nonzero result the error stays in m_errorLast and the caller gets an empty
            // string, not null.
            m_recorder.m_errorLast = (enumErrorCodes)nErr;
            return "";
        }
    }
}
