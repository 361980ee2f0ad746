/*
 * Keeps the RAW encode mode and byte-order flag for one recorder object and passes encode-mode
 * queries to the recorder's DJ member, storing each outcome in the recorder's shared m_errorLast.
 * Init must be called before either query.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("69E056B3-5D41-4C91-BB81-56723E20FA8D"),
    ProgId("AudioSoundRecorderApi.EncodeRAW.4")]
    public class EncodeRAW : IEncodeRAW
    {
        // aux variables
        AudioSoundRecorderApiObj m_recorder;

        // local variables
        internal enumRAWEncodeModes m_nEncodeMode;
        internal bool m_bUseBigEndian;

        public EncodeRAW()
        {
            m_nEncodeMode = enumRAWEncodeModes.RAW_ENCODE_PCM_S16;
            // UseBigEndian starts false. Like EncodeMode, it is stored by its property with no
            // checks.
            m_bUseBigEndian = false;
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }


        // methods

        public enumRAWEncodeModes EncodeMode
        {
            get { return m_nEncodeMode; }
            set { m_nEncodeMode = value; }
        }

        public bool UseBigEndian
        {
            get { return m_bUseBigEndian; }
            set { m_bUseBigEndian = value; }
        }

        public Int16 GetEncodeModesCount()
        {
            // Both queries here use 18 as the format number. A positive count is success. Zero or
            // below is stored in m_errorLast and returned, so -2 comes back as -2.
            Int16 nRet = m_recorder.DJ.GetEncodeModesCount(18);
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
            // TrimEnd drops the '\0' padding from the unused part of the 1024-char buffer.
            char[] cText = new char[1024];
            int nRet = m_recorder.DJ.GetEncodeModeDescDotNet(18, nEncodeModeIndex, cText, 1024);
            // Only exactly 0 counts as success. Any other return is recorded as the error and an
            // empty string comes back.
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
