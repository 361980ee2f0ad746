/*
 * Declares the COM-visible Opus encoder settings: bitrate, custom string, encode mode and mode
 * listing.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("B73347D6-634C-444C-A25F-79F1E3B38B27")]
    public
    interface    IEncodeOPUS
    {
         int                Bitrate
         {
             set;
             get;
         }

         string             CustomString
         {
             set;
             get;
         }

         /// <summary>
         /// Downmixing is an enum here, whereas the MP2, MP3 and OGG settings use a plain bool.
         /// </summary>
         enumOpusDownmixModes DownmixMode
         {
             set;
             get;
         }

         enumOpusEncodeModes EncodeMode
         {
             set;
             get;
         }

         string GetEncodeModeDesc(short nEncodeModeIndex);

         short GetEncodeModesCount();
     }
}
