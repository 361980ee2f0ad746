/*
 * Holds the ACM selection of one recorder object (mode, codec index and codec format index). It
 * wraps calls on m_recorder.DJ that set up the codec list, enumerate codecs and their formats, and
 * read or write a format's wave-format bytes. Init must attach the owning AudioSoundRecorderApiObj
 * first, because every method dereferences m_recorder. Methods returning enumErrorCodes also store
 * that code in the owner's shared m_errorLast. The two count methods instead return the raw result
 * and leave m_errorLast untouched. The byte-array and IntPtr overloads forward the same arguments
 * to DJ.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("90C42032-0879-4BFC-9777-31286026F934"), ProgId("AudioSoundRecorderApi.EncodeACM.4")]
    public class EncodeACM : IEncodeACM
    {
        AudioSoundRecorderApiObj m_recorder;
        internal enumAcmEncodeModes m_nEncodeMode;
        internal short m_nCodecIndex;
        internal short m_nCodecFormatIndex;

        /// <summary>
        /// The defaults are codec-index mode with codec 0 and format 0. CodecIndex and
        /// CodecFormatIndex are stored as given, with no bounds check against GetCodecsCount or
        /// GetCodecFormatsCount.
        /// </summary>
        public EncodeACM()
        {
            m_nEncodeMode = enumAcmEncodeModes.ACM_ENCODE_USE_CODEC_INDEX;
            m_nCodecIndex = 0;
            m_nCodecFormatIndex = 0;
        }

        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }

        public enumAcmEncodeModes EncodeMode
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

        public short CodecIndex
        {
            get
            {
                return m_nCodecIndex;
            }
            set
            {
                m_nCodecIndex = value;
            }
        }

        public short CodecFormatIndex
        {
            get
            {
                return m_nCodecFormatIndex;
            }
            set
            {
                m_nCodecFormatIndex = value;
            }
        }

        /// <summary>
        /// The ACMCreate result is cast straight into enumErrorCodes and both stored and returned.
        /// Nothing in this class requires InitCodecs to run before the count or description
        /// methods.
        /// </summary>
        public enumErrorCodes InitCodecs()
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ACMCreate();
            return m_recorder.m_errorLast;
        }


        /// <summary>
        /// The value comes back unchanged and m_errorLast keeps whatever an earlier call left
        /// there, so a caller must read any failure from the returned number itself.
        /// </summary>
        public int GetCodecsCount()
        {
            return m_recorder.DJ.ACMGetCodecsCount();
        }


        public string GetCodecDesc(short nCodecIndex)
        {
            Char[] cDesc = new Char[1024];
            // A result of 0 is success. Any other value becomes m_errorLast and the method returns
            // an empty string.
            int nErr = m_recorder.DJ.ACMGetCodecDescDotNet(nCodecIndex, cDesc, (UInt32)(1024));
            if (nErr == 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                // TrimEnd('\0') drops the NUL padding left in the 1024-char buffer.
                return new String(cDesc).TrimEnd('\0').Trim();
            }
            m_recorder.m_errorLast = (enumErrorCodes)nErr;
            return "";
        }


        /// <summary>
        /// Like GetCodecsCount, this passes nCodecIndex through unchecked and leaves m_errorLast
        /// alone.
        /// </summary>
        public int GetCodecFormatsCount(short nCodecIndex)
        {
            return m_recorder.DJ.ACMGetCodecFormatsCount(nCodecIndex);
        }


        public string GetCodecFormatDesc(short nCodecIndex, short nCodecFormatIndex)
        {
            Char[] cDesc = new Char[1024];
            int nErr = m_recorder.DJ.ACMGetCodecFormatDescDotNet(nCodecIndex, nCodecFormatIndex, cDesc, (UInt32)(1024));
            if (nErr == 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new String(cDesc).TrimEnd('\0').Trim();
            }
            m_recorder.m_errorLast = (enumErrorCodes)nErr;
            return "";
        }


        /// <summary>
        /// sizeWavData is passed by ref, so the DJ call can write a length back into the caller's
        /// variable. That number can then size the byte array given to GetCodecFormatWavData.
        /// </summary>
        public enumErrorCodes GetCodecFormatWavDataLength(short nCodecIndex, short nFormatIndex, ref int sizeWavData)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ACMGetCodecFormatWavDataLength(nCodecIndex, nFormatIndex, ref sizeWavData);
            return m_recorder.m_errorLast;
        }


        /// <summary>
        /// pWavData is filled by the DJ call. sizeWavData tells that call how many bytes the array
        /// offers.
        /// </summary>
        public enumErrorCodes GetCodecFormatWavData(short nCodecIndex, short nFormatIndex, byte[] pWavData, int sizeWavData)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ACMGetCodecFormatWavData(nCodecIndex, nFormatIndex, pWavData, sizeWavData);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// EditorBrowsable(Never) hides this IntPtr overload from IntelliSense, but it stays
        /// callable. The caller owns the memory behind pWavData and must keep it valid for the
        /// call.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public enumErrorCodes GetCodecFormatWavData(short nCodecIndex, short nFormatIndex, IntPtr pWavData, int sizeWavData)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ACMGetCodecFormatWavData(nCodecIndex, nFormatIndex, pWavData, sizeWavData);
            return m_recorder.m_errorLast;
        }



        public enumErrorCodes SetCodecFormatWavData(byte[] pWavData, int sizeWavData)
        {
            // The first argument is the recorder's index plus 1000, cast to short; index 3 gives
            // 1003. The cast wraps once the sum passes 32767.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.SetCodecFormatWavData((short)(1000 + m_recorder.m_nRecorderIndex), pWavData, sizeWavData);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// This is the hidden IntPtr twin of the byte-array setter above, and it builds the same
        /// 1000 + index argument.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public enumErrorCodes SetCodecFormatWavData(IntPtr pWavData, int sizeWavData)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.SetCodecFormatWavData((short)(1000 + m_recorder.m_nRecorderIndex), pWavData, sizeWavData);
            return m_recorder.m_errorLast;
        }
    }
}
