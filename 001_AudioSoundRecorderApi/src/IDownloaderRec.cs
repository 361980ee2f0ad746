/*
 * Declares an internal downloader contract. Create takes connection and data timeouts, and
 * SetTimeouts changes them later. The two session starters, one writing to a file path and one to
 * a caller's char buffer, each return an integer session ID. SessionStop and SessionPathnameGet
 * take that ID.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("D75106B8-D14C-4188-8C87-1E06CE6E4B34")]
    internal
    interface    IDownloaderRec
    {
        void           Create(int nTimeoutConnectionInMs, int nTimeoutDataInMs);
        void           Destroy();
        void           EnableParallelDownload(bool bEnableParallelDownload);
        short          LastFileExceptionGet();
        /// <summary>
        /// Takes only a URL and credentials, with no session ID. Reports the size, an SDK error
        /// code and an extended message through ref, alongside the status.
        /// </summary>
        enumErrorCodes SessionDataSizeGet(string strURL, string strUsername, string strPassword, ref int nDataSize, ref int nSdkError, ref string strExtededErrorMsg);
        int            SessionStartToFile(string strURL, string strUsername, string strPassword, string strDestinationPath, bool bDisableCache);
        int            SessionStartToMemory(string strURL, string strUsername, string strPassword, char[] pBuffer, int nBufferLength, bool bDisableCache);
        enumErrorCodes SessionStop(int nDllSessionUniqueId);
        void           SetTimeouts(int nTimeoutConnectionInMs, int nTimeoutDataInMs);
        string         SessionPathnameGet(int nDllSessionUniqueId);
    }
}
