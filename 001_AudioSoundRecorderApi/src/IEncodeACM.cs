/*
 * Declares COM-visible settings for encoding through ACM codecs. A codec is chosen by CodecIndex
 * and a format within it by CodecFormatIndex. Counts and descriptions for both levels let callers
 * enumerate the choices, and wave-format data can be read out or supplied as raw bytes.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("5E38A261-DBE7-4399-A787-1A95D70E5A99")]
    public
    interface    IEncodeACM
    {
        short          CodecFormatIndex
        {
            set;
            get;
        }

        short              CodecIndex
        {
            set;
            get;
        }

        enumAcmEncodeModes EncodeMode
        {
            set;
            get;
        }

        string         GetCodecDesc(short nCodecIndex);
        string         GetCodecFormatDesc(short nCodecIndex, short nCodecFormatIndex);
        int            GetCodecFormatsCount(short nCodecIndex);
        /// <summary>
        /// Writes into a caller-supplied buffer of sizeWavData bytes. GetCodecFormatWavDataLength
        /// reports the needed length through ref, which lets the caller size pWavData beforehand.
        /// </summary>
        enumErrorCodes GetCodecFormatWavData(short nCodecIndex, short nFormatIndex, System.IntPtr pWavData, int sizeWavData);
        enumErrorCodes GetCodecFormatWavDataLength(short nCodecIndex, short nFormatIndex, ref int sizeWavData);
        int            GetCodecsCount();
        enumErrorCodes InitCodecs();
        enumErrorCodes SetCodecFormatWavData(System.IntPtr pWavData, int sizeWavData);
    }
}
