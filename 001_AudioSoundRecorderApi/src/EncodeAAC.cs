/*
 * Holds the AAC settings of one recorder object and answers AAC encode-mode queries by calling
 * m_recorder.DJ. The constructor fills in defaults, and Init then attaches the owning
 * AudioSoundRecorderApiObj. After that, each query reports its outcome twice: through its return
 * value and through the owner's shared m_errorLast. Until Init runs, m_recorder is null, so a
 * query throws a NullReferenceException while the plain properties still work.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("6E74130B-55C3-4113-BBB1-1BF6B2FA6369"), ProgId("AudioSoundRecorderApi.EncodeAAC.4")]
    public class EncodeAAC : IEncodeAAC
    {
        /// <summary>
        /// Set only by Init. Every query method dereferences it and writes its result code into
        /// m_recorder.m_errorLast, which the other encoder objects of the same recorder also write
        /// to.
        /// </summary>
        AudioSoundRecorderApiObj m_recorder;
        internal enumAacEncodeModes m_nEncodeMode;
        internal string m_strCustomString;
        internal float m_fQuality;
        internal bool m_bWrapInMP4;

        /// <summary>
        /// The defaults are VBR quality mode with no custom string and no MP4 wrapping; Quality has
        /// its own comment below.
        /// </summary>
        public EncodeAAC()
        {
            m_nEncodeMode = enumAacEncodeModes.AAC_ENCODE_VBR_QUALITY;
            m_fQuality = 100.0F; //VBR with best possible quality
            m_strCustomString = "";
            m_bWrapInMP4 = false;
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }

        public enumAacEncodeModes EncodeMode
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
        /// Stored as given with no range check, so any float is kept, including a negative one.
        /// </summary>
        public float Quality
        {
            get
            {
                return m_fQuality;
            }
            set
            {
                m_fQuality = value;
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

        public bool WrapInMP4
        {
            get
            {
                return m_bWrapInMP4;
            }
            set
            {
                m_bWrapInMP4 = value;
            }
        }

        /// <summary>
        /// Only a positive count is success. Zero or a negative value is stored as the error code
        /// and handed back, and the short-to-enum-to-short round trip keeps the number. For
        /// example, -3 becomes (enumErrorCodes)(-3) in m_errorLast and -3 as the result.
        /// </summary>
        public short GetEncodeModesCount()
        {
            short nCount = m_recorder.DJ.GetEncodeModesCount((short)enumEncodingFormats.ENCODING_FORMAT_AAC);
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
            // The 1024 passed matches the array length. A result of 0 means success, and any other
            // value is kept as the error code and answered with an empty string.
            int nErr = m_recorder.DJ.GetEncodeModeDescDotNet((short)enumEncodingFormats.ENCODING_FORMAT_AAC, nEncodeModeIndex, cDesc, 1024);
            if (nErr == 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                // The string keeps all 1024 chars; TrimEnd('\0') strips the NUL padding, which
                // Trim keeps ('\0' is no whitespace), and Trim then the whitespace.
                return new String(cDesc).TrimEnd('\0').Trim();
            }
            m_recorder.m_errorLast = (enumErrorCodes)nErr;
            return "";
        }

    }
}
