/*
 * Wraps the engine's downloader calls, all keyed by the parent recorder's Handle. Create sets the
 * connection and data timeouts, the SessionStart methods return a session id, and SessionStop and
 * SessionPathnameGet take that id back. Results are stored in the parent's m_errorLast. Only the
 * methods that return enumErrorCodes or an id report them directly.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// Download sessions of the recorder; each start call returns the session's unique id.
    /// The engine knows the downloader by the recorder's handle, as CallbackForDownloaderEventsSet does.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("CBE25FA7-234D-400B-B7FE-85649A0BBD69"), ProgId("AudioSoundRecorderApi.DownloaderRec.4")]
    public class DownloaderRec : IDownloaderRec
    {
        // pointer to main parent object aka "this"
        private AudioSoundRecorderApiObj m_recorder = null;

        // Construction
        public DownloaderRec()
        {
        }

        // init
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            // save the parameter
            m_recorder = sender;
        }

        /// <summary>
        /// Both timeouts are in milliseconds. The result reaches the caller only through
        /// m_errorLast.
        /// </summary>
        public void Create(int nTimeoutConnectionInMs, int nTimeoutDataInMs)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.DownloaderCreate(m_recorder.Handle, nTimeoutConnectionInMs, nTimeoutDataInMs);
        }

        public void Destroy()
        {
            // Releases the downloader kept for this recorder's Handle.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.DownloaderDestroy(m_recorder.Handle);
        }

        public void EnableParallelDownload(bool bEnableParallelDownload)
        {
            // The flag is forwarded as given, and the outcome is recorded only in m_errorLast.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.DownloaderEnableParallelDownload(m_recorder.Handle, bEnableParallelDownload);
        }

        public short LastFileExceptionGet()
        {
            // Returns the engine's value directly and leaves m_errorLast untouched.
            return m_recorder.DJ.DownloaderLastFileExceptionGet(m_recorder.Handle);
        }

        public enumErrorCodes SessionDataSizeGet(string strURL, string strUsername, string strPassword, ref int nDataSize, ref int nSdkError, ref string strExtededErrorMsg)
        {
            // Queries a URL's data size without starting a session. nDataSize, nSdkError and the
            // error text come back through ref parameters.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.DownloaderSessionDataSizeGet(m_recorder.Handle, strURL, strUsername, strPassword, ref nDataSize, ref nSdkError, ref strExtededErrorMsg);

            return m_recorder.m_errorLast;
        }

        // Returns the session's unique id, or a negative error code
        public int SessionStartToFile(string strURL, string strUsername, string strPassword, string strDestinationPath, bool bDisableCache)
        {
            // A negative result is an error code; otherwise it is the session id for SessionStop
            // and SessionPathnameGet.
            int nSessionId = m_recorder.DJ.DownloaderSessionStartToFile(m_recorder.Handle, strURL, strUsername, strPassword, strDestinationPath, bDisableCache);
            m_recorder.m_errorLast = nSessionId < 0 ? (enumErrorCodes)nSessionId : enumErrorCodes.ERR_NOERROR;

            return nSessionId;
        }

        // Returns the session's unique id, or a negative error code
        public int SessionStartToMemory(string strURL, string strUsername, string strPassword, char[] pBuffer, int nBufferLength, bool bDisableCache)
        {
            // nBufferLength is passed along with pBuffer. The caller's array must hold at least
            // that many chars.
            int nSessionId = m_recorder.DJ.DownloaderSessionStartToMemory(m_recorder.Handle, strURL, strUsername, strPassword, pBuffer, nBufferLength, bDisableCache);
            m_recorder.m_errorLast = nSessionId < 0 ? (enumErrorCodes)nSessionId : enumErrorCodes.ERR_NOERROR;

            return nSessionId;
        }

        /// <summary>
        /// Stops the session whose id a SessionStart call returned.
        /// </summary>
        public enumErrorCodes SessionStop(int nDllSessionUniqueId)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.DownloaderSessionStop(m_recorder.Handle, nDllSessionUniqueId);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Changes both millisecond timeouts after Create has set them.
        /// </summary>
        public void SetTimeouts(int nTimeoutConnectionInMs, int nTimeoutDataInMs)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.DownloaderSetTimeouts(m_recorder.Handle, nTimeoutConnectionInMs, nTimeoutDataInMs);
        }

        public string SessionPathnameGet(int nDllSessionUniqueId)
        {
            char[] tChars = new char[1024];
            // The pathname comes back through the same 1024-char buffer, NUL trim and "" on
            // failure used by the other string getters.
            uint nErrorCode = m_recorder.DJ.DownloaderSessionPathnameGetDotNet(m_recorder.Handle, nDllSessionUniqueId, tChars, 1024);
            if (0 == nErrorCode)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string(tChars).TrimEnd('\0').Trim();
            }

            m_recorder.m_errorLast = (enumErrorCodes)nErrorCode;
            return "";
        }
    }
}
