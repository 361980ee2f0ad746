using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// Exposed to COM only through IEncodeWAV. The Guid and ProgId must not change for registered
    /// clients.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("09282E69-504C-4020-BC0D-5435B3A1FC16"),
    ProgId("AudioSoundRecorderApi.EncodeWAV.4")]
    public class EncodeWAV : IEncodeWAV
    {
        // aux variables
        AudioSoundRecorderApiObj m_recorder;

        // local variables
        internal enumWavEncodeModes m_nEncodeMode;

        public EncodeWAV()
        {
            m_nEncodeMode = enumWavEncodeModes.WAV_ENCODE_PCM_S16;
        }

        /// <summary>
        /// Call before either Get method, since both use m_recorder.
        /// </summary>
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }


        // methods

        public enumWavEncodeModes EncodeMode
        {
            get { return m_nEncodeMode; }
            set { m_nEncodeMode = value; }
        }

        public Int16 GetEncodeModesCount()
        {
            // ENCODING_FORMAT_WAV is the format number for this class. A count of zero or below is
            // stored and returned as the error code.
            Int16 nRet = m_recorder.DJ.GetEncodeModesCount((short)enumEncodingFormats.ENCODING_FORMAT_WAV);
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
            int nRet = m_recorder.DJ.GetEncodeModeDescDotNet((short)enumEncodingFormats.ENCODING_FORMAT_WAV, nEncodeModeIndex, cText, 1024);
            // Success is zero here. On failure the empty string is returned and m_errorLast holds
            // the cause.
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
