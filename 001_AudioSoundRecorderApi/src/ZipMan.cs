/*
 * Exposes the audio engine's zip archive functions to COM and .NET callers. ZipMan keeps no
 * archive state itself: every method passes the same key, the parent recorder's index plus 1000 as
 * a short, so the engine's archive for that recorder is what Open or Create set up and what the
 * entry methods and Save then act on. Like the other wrappers, Init must supply the parent first,
 * and each call stores its result in the parent's shared m_errorLast. EntryNameGet is the only
 * method that returns data as its value, converting a character buffer into a trimmed string.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using System.Windows.Forms;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// ClassInterfaceType.None makes IZipMan the only interface COM clients see.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("2853A9BD-1CFE-4b97-A6B1-4BB85A31A3C0"), ProgId("AudioSoundRecorderApi.ZipMan.4")]
    public class ZipMan : IZipMan
    {
        // pointer to main parent object aka "this"
        private AudioSoundRecorderApiObj m_recorder = null;

        // Construction
        public ZipMan()
        {
        }

        // init
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            // save the parameter
            m_recorder = sender;
        }

        public enumErrorCodes Open(string strZipFilePathname, string strPassword)
        {
            // For recorder index 0 the engine gets key 1000, the same key every other method here
            // sends.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipOpenFileW((short)(m_recorder.m_nRecorderIndex + 1000), strZipFilePathname, strPassword);

            return m_recorder.m_errorLast;
        }

        public enumErrorCodes Close()
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipCloseFile((short)(m_recorder.m_nRecorderIndex + 1000));

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// The engine writes the entry count into nCount through the ref argument.
        /// </summary>
        public enumErrorCodes EntriesCountGet(ref int nCount)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipEntriesNumGet((short)(m_recorder.m_nRecorderIndex + 1000), ref nCount);

            return m_recorder.m_errorLast;
        }

        public string EntryNameGet(int nEntryIndex, ref bool bIsDirectory)
        {
            // set value
            int nLength = 1024;
            // A 1024-character buffer is handed to the engine together with its length by
            // reference; the length written back is not used afterwards.
            char[] charBuffer = new char[nLength];

            // call	
            int nRet = m_recorder.DJ.ZipEntryGetName((short)(m_recorder.m_nRecorderIndex + 1000), nEntryIndex, ref bIsDirectory, charBuffer, ref nLength);

            // check
            if (nRet == 0)
            {
                // good, reset and build return string
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                // The string is built from the whole buffer, including the unused characters after
                // the name.
                String strValue = new String(charBuffer);

                // Trailing NUL characters are removed first and then surrounding whitespace, so a
                // buffer holding "a.wav" followed by NULs yields "a.wav".
                return strValue.TrimEnd('\0').Trim();
            }
            else
            {
                // bad
                m_recorder.m_errorLast = (enumErrorCodes)nRet;

                // On failure the engine's return value itself becomes m_errorLast, and an empty
                // string is returned.
                return "";
            }
        }

        public enumErrorCodes EntryUncompressedSizeGet(string strEntryName, ref int nSize)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipEntryGetUncompressedSizeW((short)(m_recorder.m_nRecorderIndex + 1000), strEntryName, ref nSize);

            return m_recorder.m_errorLast;
        }

        public enumErrorCodes EntryExtractToFile(string strEntryName, string strPassword, string strDestPath, bool bAddRelativePathToDest)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipEntryExtractW((short)(m_recorder.m_nRecorderIndex + 1000), 
                strEntryName, strPassword, strDestPath, bAddRelativePathToDest);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// The buffer and nBufferLength are passed as given; this method does not compare
        /// nBufferLength with pBuffer.Length.
        /// </summary>
        public enumErrorCodes EntryExtractToMemory(string strEntryName, string strPassword, Byte[] pBuffer, int nBufferLength)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipEntryExtractToMemoryW((short)(m_recorder.m_nRecorderIndex + 1000),
                strEntryName, strPassword, pBuffer, nBufferLength);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Hidden overload for callers holding unmanaged memory; the same length rule applies.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes EntryExtractToMemory(string strEntryName, string strPassword, IntPtr pBuffer, int nBufferLength)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipEntryExtractToMemoryW((short)(m_recorder.m_nRecorderIndex + 1000),
                strEntryName, strPassword, pBuffer, nBufferLength);

            return m_recorder.m_errorLast;
        }

        public enumErrorCodes IsProtected(ref bool bHasPassword, ref bool bHasEncryption)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipIsProtected((short)(m_recorder.m_nRecorderIndex + 1000),
                ref bHasPassword, ref bHasEncryption);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// The encryption type enum is narrowed to short for the engine call.
        /// </summary>
        public enumErrorCodes Create(string strZipFilePathname, enumZipEncryptionTypes nEncryptionType, string strPassword, bool bReplaceExisting)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipCreateFileW((short)(m_recorder.m_nRecorderIndex + 1000), 
                strZipFilePathname, (short)nEncryptionType, strPassword, bReplaceExisting);

            return m_recorder.m_errorLast;
        }

        public enumErrorCodes EntryAdd(string strSourcePath, bool bRecurseDirs, bool bAddExtraPath)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipEntryAddW((short)(m_recorder.m_nRecorderIndex + 1000), 
                strSourcePath, bRecurseDirs, bAddExtraPath);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// As with extraction, nBufferLength is sent without being checked against the array's
        /// length.
        /// </summary>
        public enumErrorCodes EntryAddFromMemory(string strEntryName, Byte[] pBuffer, int nBufferLength)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipEntryAddFromMemory((short)(m_recorder.m_nRecorderIndex + 1000),
                strEntryName, pBuffer, nBufferLength);

            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes EntryAddFromMemory(string strEntryName, IntPtr pBuffer, int nBufferLength)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipEntryAddFromMemory((short)(m_recorder.m_nRecorderIndex + 1000),
                strEntryName, pBuffer, nBufferLength);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Save uses only the recorder-derived key, so it acts on whichever archive that key
        /// currently names in the engine.
        /// </summary>
        public enumErrorCodes Save()
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipSaveFile((short)(m_recorder.m_nRecorderIndex + 1000));

            return m_recorder.m_errorLast;
        }
        /// <summary>
        /// The entry is named by string, in the same form EntryNameGet returns.
        /// </summary>
        public enumErrorCodes EntryRemove(string strEntryName)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.ZipEntryRemoveW((short)(m_recorder.m_nRecorderIndex + 1000), strEntryName);

            return m_recorder.m_errorLast;
        }
    }
}
