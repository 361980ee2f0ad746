using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// Class for accessing recorder properties
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("AudioSoundRecorderApi.RecordedSoundMan.4")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("E3C06D1E-D124-4099-893F-91CF5EC7B22D")]
    public class RecordedSoundMan : IRecordedSoundMan
    {

        /// <summary>
        /// Owning recorder, set by Init. Every call in this class goes through it and uses its
        /// recorder index, so Init must run before any other member is used.
        /// </summary>
        private AudioSoundRecorderApiObj m_recorder;

        /// <summary>
        /// Internal use only
        /// </summary>
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            // Stored without a null check; a null sender only fails later, on the first call that
            // reaches m_recorder.
            this.m_recorder = sender;
        }

        /// <summary>
        /// Plays recorded sound
        /// </summary>
        public enumErrorCodes Play()
        {
            // Every wrapper here follows one rule: the engine's integer result is stored in
            // m_errorLast and also returned, so callers can check either.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundPlay(this.m_recorder.m_nRecorderIndex);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Plays recorded sound, in a specific range
        /// </summary>
        /// <param name="nStartPosition">Start position, in milliseconds</param>
        /// <param name="nEndPosition">End position, in milliseconds</param>
        /// <returns></returns>
        public enumErrorCodes PlayRange(int nStartPosition, int nEndPosition)
        {
            // Positions are passed to the engine unchanged, in milliseconds; range order and
            // bounds are not checked here.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundPlayFromTo(this.m_recorder.m_nRecorderIndex,nStartPosition,nEndPosition);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Pauses recorded sound playback
        /// </summary>
        public enumErrorCodes Pause()
        {
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundPause(this.m_recorder.m_nRecorderIndex);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Resumes recorded sound playback if paused
        /// </summary>
        public enumErrorCodes Resume()
        {
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundResume(this.m_recorder.m_nRecorderIndex);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Stops recorded sound playback
        /// </summary>
        public enumErrorCodes Stop()
        {
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundStop(this.m_recorder.m_nRecorderIndex);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Gets the pointer to in-memory recorded sound
        /// </summary>
        /// <returns>An Int64 with pointer</returns>
        public Int64 GetMemoryPtr()
        {
            // A non-negative result is the pointer itself and clears m_errorLast. A negative
            // result is an error code that is stored and returned in place of a pointer.
            Int64 nPtr = (Int64)this.m_recorder.DJ.RecordedSoundGetMemoryPtr(this.m_recorder.m_nRecorderIndex);
            if (nPtr >= 0)
            {
                this.m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nPtr;
            }
            this.m_recorder.m_errorLast = (enumErrorCodes)nPtr;
            // On failure the returned value is the negative error code, so callers must test for a
            // value below zero before using it as an address.
            return (int)this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Gets the pointer to in-memory recorded sound
        /// </summary>
        /// <returns>Recorded sound buffer pointer</returns>
        public Int32 GetMemoryPtr32()
        {
            // Same split as GetMemoryPtr: zero or above is data, below zero is an error code. Here
            // the engine value is cast to Int32 before the sign test.
            Int32 nPtr = (Int32)this.m_recorder.DJ.RecordedSoundGetMemoryPtr(this.m_recorder.m_nRecorderIndex);
            if (nPtr >= 0)
            {
                this.m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nPtr;
            }
            this.m_recorder.m_errorLast = (enumErrorCodes)nPtr;
            return (int)this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Gets the size of in-memory recorded sound, in bytes
        /// </summary>
        /// <returns>An Int64 with in-memory recorded sound size, in bytes</returns>
        public Int64 GetMemorySize()
        {
            // Zero or above is the size in bytes; below zero is an error code, which also becomes
            // the return value.
            Int64 nLength = (Int64)this.m_recorder.DJ.RecordedSoundGetMemorySize(this.m_recorder.m_nRecorderIndex);
            if (nLength >= 0)
            {
                this.m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nLength;
            }
            this.m_recorder.m_errorLast = (enumErrorCodes)nLength;
            return (int)this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Gets the size of in-memory recorded sound, in bytes. For using from scripting code (<=32 bits)
        /// </summary>
        /// <returns>Size of recorded sound, in bytes</returns>
        public Int32 GetMemorySize32()
        {
            // Int32 variant for scripting callers. The engine value is cast to Int32 before the
            // sign test, so only the 32-bit result decides between size and error.
            Int32 nLength = (Int32)this.m_recorder.DJ.RecordedSoundGetMemorySize(this.m_recorder.m_nRecorderIndex);
            if (nLength >= 0)
            {
                this.m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nLength;
            }
            this.m_recorder.m_errorLast = (enumErrorCodes)nLength;
            return (int)this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Saves recorded sound (from memory) to a file. Must be used only if recording destination is memory, otherwise will return an error, because recorded sound is not available in memory
        /// </summary>
        /// <param name="strPathname">File pathname</param>
        /// <returns></returns>
        public enumErrorCodes SaveToFile(string strPathname)
        {
            // The second argument allows UTF-8 pathnames here. Spectrum.SetBackPictureFromFile
            // passes false for the same helper.
            strPathname = this.m_recorder.CheckUnicodePathname(strPathname, true);  // allow UTF-8 files (for the moment, only when CODEPAGE_DETECT is defined)
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundSaveMemory(this.m_recorder.m_nRecorderIndex,strPathname);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Frees recorded sound in memory (actually it won't free memory, but will set its size to zero and allow a new recording). Only needed when the recording destination is memory
        /// </summary>
        public enumErrorCodes FreeMemory()
        {
            // Only resets the in-memory recording so a new one can start, as the summary says.
            // Pointers obtained earlier from GetMemoryPtr should not be used after this.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundFreeMemory(this.m_recorder.m_nRecorderIndex);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Request for reducing recorded sound to only a range given, asynchronously. Works both with in-memory and files saved
        /// </summary>
        /// <param name="nStartPosition">Initial range position, in milliseconds</param>
        /// <param name="nEndPosition">Final range position, in milliseconds</param>
        public enumErrorCodes RequestReduceToRange(int nStartPosition, int nEndPosition)
        {
            // Asynchronous request: the returned code reflects only the call that issues the
            // request.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundRequestKeepRange(this.m_recorder.m_nRecorderIndex,nStartPosition,nEndPosition);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Gets duration of recorded sound, in milliseconds
        /// </summary>
        /// <returns>An Int32 with recorded sound duration, in ms</returns>
        public int GetDuration()
        {
            // A non-negative value is the duration in ms and clears m_errorLast; a negative value
            // is an error code and is returned as such.
            int nDuration = this.m_recorder.DJ.RecordedSoundGetDuration(this.m_recorder.m_nRecorderIndex);
            if (nDuration >= 0)
            {
                this.m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDuration;
            }
            this.m_recorder.m_errorLast = (enumErrorCodes)nDuration;
            return (int)this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Gets duration of recorded sound, in milliseconds
        /// </summary>
        /// <returns>An Int64 with recorded sound duration, in ms</returns>
        public Int64 GetDuration64()
        {
            // 64-bit engine call for long recordings. Errors are still negative codes, narrowed to
            // int for m_errorLast.
            Int64 nDuration = this.m_recorder.DJ.RecordedSoundGetDuration64(this.m_recorder.m_nRecorderIndex);
            if (nDuration >= 0)
            {
                this.m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDuration;
            }
            this.m_recorder.m_errorLast = (enumErrorCodes)nDuration;
            return (int)this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Request for deleting (removing it, and performing crossfade) a range of audio from the recorded sound, asynchronously. Works both with in-memory and files saved
        /// </summary>
        /// <param name="nStartPosition">Initial range position, in milliseconds</param>
        /// <param name="nEndPosition">Final range position, in milliseconds</param>
        public enumErrorCodes RequestDeleteRange(int nStartPosition, int nEndPosition)
        {
            // Asynchronous, like the other Request* calls; range values go through unchecked.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundRequestDeleteRange(this.m_recorder.m_nRecorderIndex,nStartPosition,nEndPosition);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Request for inserting silence into the recorded sound, asynchronously. Works both with in-memory and files saved
        /// </summary>
        /// <param name="nStartPosition">Position to start inserting silence, in milliseconds</param>
        /// <param name="nSilenceLength">Length of silence to insert, in milliseconds</param>
        public enumErrorCodes RequestInsertSilence(int nStartPosition, int nSilenceLength)
        {
            // The second argument is a length in ms, not an end position. For example, 2000 and
            // 500 insert half a second of silence at the 2 s mark.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundRequestInsertSilence(this.m_recorder.m_nRecorderIndex,nStartPosition,nSilenceLength);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Puts the sound between given range into Windows Clipboard), asynchronously. Works both with in-memory and files saved
        /// </summary>
        /// <param name="nStartPosition">Initial range position, in milliseconds</param>
        /// <param name="nEndPosition">Final range position, in milliseconds</param>
        public enumErrorCodes CopyRangeToClipboard(int nStartPosition, int nEndPosition)
        {
            // Range in ms, passed through unchanged to the engine's clipboard call.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundCopyRangeToClipboard(this.m_recorder.m_nRecorderIndex,nStartPosition,nEndPosition);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Request for exporting to a file, asynchronously. Specific quality options (Frequency - Channels - BitsPerSample) are avaialble and can be changed
        /// </summary>
        /// <param name="nFrequency">Output sound sampling frequency</param>
        /// <param name="nChannels">Output sound number of channels</param>
        /// <param name="nBitsPerSample">Output sound number of bits per sample. WARNING: can be any value but only 8 and 16 have effect. Other values default to 16</param>
        /// <param name="nStartPosition">Initial range position of the current recorded sound, in milliseconds</param>
        /// <param name="nEndPosition">Final range position of the current recorded sound, in milliseconds</param>
        /// <param name="strPathname">Output file pathname</param>
        public enumErrorCodes RequestExportToFile(int nFrequency, int nChannels, int nBitsPerSample, int nStartPosition, int nEndPosition, string strPathname)
        {
            // Pathname conversion allows UTF-8, as in SaveToFile.
            strPathname = this.m_recorder.CheckUnicodePathname(strPathname, true);  // allow UTF-8 files (for the moment, only when CODEPAGE_DETECT is defined)
            // Recording parameters are pushed to the engine before the export request, so the
            // export sees the current settings. The output format comes from
            // EncodeFormats.m_nForExporting.
            this.m_recorder.SendRecordingParameters();
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RequestExportToFile(this.m_recorder.m_nRecorderIndex,nFrequency,nChannels,(Int16)nBitsPerSample,(Int16)this.m_recorder.EncodeFormats.m_nForExporting, nStartPosition,nEndPosition,strPathname);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Cancels asynchronous export, if a RequestExportToFile was issued
        /// </summary>
        public enumErrorCodes CancelExportToFile()
        {
            // Cancels only an export started by RequestExportToFile on this recorder index.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecorderCancelExportToFile(this.m_recorder.m_nRecorderIndex);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Seeks playback position to another point
        /// </summary>
        /// <param name="nPosition">If nScaleUnits is enumScaleUnits.SEC_UNITS, desired position in seconds.
        /// If nScaleUnits is enumScaleUnits.PERC_UNITS, desired position in 1/1000 %</param>
        /// <param name="nScaleUnits">Scale units for given desired position</param>
        public enumErrorCodes SeekPlayPosition(int nPosition, enumScaleUnits nScaleUnits)
        {
            // The scale-unit enum is narrowed to Int16 for the engine. The meaning of nPosition
            // depends on it; for PERC_UNITS, 50000 means 50 %.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundSeek(this.m_recorder.m_nRecorderIndex,nPosition,(Int16)nScaleUnits);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Gets current position of playback head, in milliseconds. Only works if playback is active
        /// </summary>
        /// <returns>An Int32 with playback position, in ms</returns>
        public int GetPlaybackPosition()
        {
            // Several engine calls take the recorder index plus 1000, narrowed to Int16, instead
            // of the plain index. For example, index 2 is sent as 1002. Keep this offset wherever
            // these calls are used.
            int nPos = (int)this.m_recorder.DJ.GetCurrentPos((Int16)(this.m_recorder.m_nRecorderIndex + 1000));
            if (nPos >= 0)
            {
                this.m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nPos;
            }
            // A negative position is an error code and is returned in place of a position.
            this.m_recorder.m_errorLast = (enumErrorCodes)nPos;
            return (int)this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Requests for sending recorded sound or recording session via FTP file, asynchronously
        /// </summary>
        /// <param name="strHost">FTP host. For example: "192.168.1.18" or "recordings.example"</param>
        /// <param name="strUsername">FTP username. For example: "UploadIt"</param>
        /// <param name="strPassword">FTP password for login</param>
        /// <param name="nPort">FTP port. Default is 21</param>
        /// <param name="bPassiveMode">If true, FTP session will be on passive mode</param>
        /// <param name="strDirectory">FTP target directory. For example: "\public_html\files"</param>
        /// <param name="strFilename">Sound file name</param>
        public enumErrorCodes RequestUploadToFTP(string strHost, string strUsername, string strPassword, int nPort, bool bPassiveMode, string strDirectory, string strFilename)
        {
            // Credentials and paths are handed to the engine as given. The upload runs
            // asynchronously, and the code returned covers only the request.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RequestUploadToFTP(this.m_recorder.m_nRecorderIndex,strHost,strUsername,strPassword,nPort,bPassiveMode,strDirectory,strFilename);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Cancels asynchronous upload, if a RequestUploadFTP was issued
        /// </summary>
        public enumErrorCodes CancelUploadToFTP()
        {
            // Cancels an upload previously requested through RequestUploadToFTP on this recorder
            // index.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.CancelUploadToFTP(this.m_recorder.m_nRecorderIndex);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Caps the length of an ongoing recording session by defining a session final position. What this allows is that users always know that when they look at the recording panel reverse counter they can be sure that either the session will automatically stop after X amount of time or can choose any point in time, with a minimum step of 1 ms, but the moment recording stops, if they have reached the end point, the recording evolution line will stop and the end of the session will be exactly the point user has choosen to stop when reduced the time window. This is also compatible with the silence detection (RecSilenceAutoStop) effect which can have a maximum defined session length and stop by time or by "silence", whatever happens earlier. To prevente a recording session not having enough disk size because it will try to use the memory range from start point till the end, and have a maximum of 32 bits, being a total capacity approximately 2 GB (in reality it is a bit less), there is a specific check which uses information coming from the file system reporting disk free size and computing that to know how long will the session be possible. The borderline is more or less 2 GBs of disk space. In sum, the effect of this redefinition will be visible both on the recording panel and all being managed so as, with a sufficient resolution, cap the recording duration as claimed
        /// </summary>
        /// <param name="nFinalPosition">Recording session final position</param>
        public enumErrorCodes RewindWavRecPosition(int nFinalPosition)
        {
            // Forwards the final position to the engine's session-length reduction; no range check
            // is done here.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.ReduceWavRecSessionLength(this.m_recorder.m_nRecorderIndex,nFinalPosition);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Sets rewind mode when playback gets to end of sound or final defined range
        /// </summary>
        /// <param name="bRewind">If true, the playback will rewind when reaches the end</param>
        public void SetRewindOnEndOfPlayback(bool bRewind)
        {
            // Uses the same index-plus-1000 addressing as GetPlaybackPosition. This call returns
            // nothing and leaves m_errorLast unchanged.
            this.m_recorder.DJ.SetRewindOnEOF((Int16)(this.m_recorder.m_nRecorderIndex + 1000), bRewind);
        }

        /// <summary>
        /// This function returns a string with play position, properly formatted
        /// </summary>
        /// <param name="bShowHour">If true, will output result with hour</param>
        /// <param name="bShowMs">If true, will output milliseconds</param>
        /// <param name="strHourSeparator">Hour separator character</param>
        /// <param name="strMsSeparator">Milliseconds separator character</param>
        /// <param name="nNumberOfMsDigits">Number of milliseconds digits: 1,2 or 3. Recommended typing of pre-defined values from enumMsDigits: MSD_1, MSD_2 or MSD_3</param>
        /// <returns>A string (maximum 32 characters) with play position formatted</returns>
        public string PositionStringGet(bool bShowHour, bool bShowMs, string strHourSeparator, string strMsSeparator, int nNumberOfMsDigits)
        {
            // 64-character buffer whose size is passed along with it to GetFormattedTime. The two
            // values must stay equal so the engine never writes past the array.
            char[] pStr = new char[64];
            // Position is read with the index-plus-1000 addressing. A negative result is an error
            // code, and then no formatting is done.
            int nPosition = (int)this.m_recorder.DJ.GetCurrentPos((Int16)(this.m_recorder.m_nRecorderIndex + 1000));
            if (nPosition >= 0)
            {
                this.m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                // The first argument is the literal 0. The position is reinterpreted as UInt32,
                // which is only reached once it is known to be non-negative.
                this.m_recorder.DJ.GetFormattedTime(0, (UInt32)nPosition, pStr, 64, bShowHour, bShowMs);
                return new string(pStr).TrimEnd('\0').Trim();
            }
            this.m_recorder.m_errorLast = (enumErrorCodes)nPosition;
            // On error an empty string is returned and the code is left in m_errorLast.
            return "";
        }

        /// <summary>
        /// This function returns a string with recorded sound duration, properly formatted
        /// </summary>
        /// <param name="bShowHour">If true, will output result with hour</param>
        /// <param name="bShowMs">If true, will output milliseconds</param>
        /// <param name="strHourSeparator">Hour separator character</param>
        /// <param name="strMsSeparator">Milliseconds separator character</param>
        /// <param name="nNumberOfMsDigits">Number of milliseconds digits: 1,2 or 3. Recommended typing of pre-defined values from enumMsDigits: MSD_1, MSD_2 or MSD_3</param>
        /// <returns>A string (maximum 32 characters) with recorded sound duration formatted</returns>
        public string DurationStringGet(bool bShowHour, bool bShowMs, string strHourSeparator, string strMsSeparator, int nNumberOfMsDigits)
        {
            // Same buffer rule as PositionStringGet: the array length and the size argument must
            // match.
            char[] pStr = new char[64];
            // The duration is read with the plain recorder index, unlike the playback position.
            int nDuration = this.m_recorder.DJ.RecordedSoundGetDuration(this.m_recorder.m_nRecorderIndex);
            if (nDuration >= 0)
            {
                this.m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Only reached for a non-negative duration, so the UInt32 cast keeps the value.
                this.m_recorder.DJ.GetFormattedTime(0, (UInt32)nDuration, pStr, 64, bShowHour, bShowMs);
                return new string(pStr).TrimEnd('\0').Trim(); // because the method returns 32 characters always, but with '\0' ones if it's not used all characters available
            }
            // On failure callers get an empty string and must read m_errorLast for the cause.
            this.m_recorder.m_errorLast = (enumErrorCodes)nDuration;
            return "";
        }

        /// <summary>
        /// Trims initial and/or final non-significant silence from a recorded sound, using a low threshold of absolute sound level
        /// </summary>
        /// <param name="nSilenceThreshold">Absolute minimum threshold: any value below this will be considered silence</param>
        public enumErrorCodes TrimSilence(Int16 nSilenceThreshold)
        {
            // The threshold is an absolute level passed through as Int16; its scale is defined by
            // the engine.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundRequestTrimSilence(this.m_recorder.m_nRecorderIndex,nSilenceThreshold);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Trims initial and/or final non-significant silence from a recorded sound, using a higher threshold of absolute sound level
        /// </summary>
        /// <param name="nSilenceThresholdInitial">Absolute minimum threshold at start: near the start, any value below this will be considered silence</param>
        /// <param name="nSilenceThresholdFinal">Absolute minimum threshold at end: near the end, any value below this will be considered silence</param>
        public enumErrorCodes TrimSilenceEnhanced(Int16 nSilenceThresholdInitial, Int16 nSilenceThresholdFinal)
        {
            // Separate thresholds for the start and the end of the recording, both passed as
            // given.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundRequestTrimSilenceEnh(this.m_recorder.m_nRecorderIndex,nSilenceThresholdInitial,nSilenceThresholdFinal);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Applies a low or high-pass filter into a recorded sound
        /// </summary>
        /// <param name="nStartPosition">Start position, in milliseconds</param>
        /// <param name="nEndPosition">End position, in milliseconds</param>
        /// <param name="nFilterName">Filter name: low (LOW_PASS) or high (HIGH_PASS) pass filter</param>
        /// <param name="nFilterType">Filter type: Butterworth (BUTTERWORTH) or RBJ (RBJ) filter types</param>
        /// <param name="fFrequency1">Frequency: for low-pass tq and for not fixed size bandpass filter is the main frequency, othewise is for bandpass and notch the low cutoff frequency</param>
        /// <param name="fFrequency2">Frequency: only applicable for not fixed size bandpass filter. For bandpass and notch the high cutoff frequency</param>
        /// <param name="fGain">Transfer Function gain (for shelving type filters), in percentage</param>
        /// <param name="fTransitionTime">Time length of transition from dry to processed: 0.0 is immediate, larger values ​​are the transition time</param>
        public enumErrorCodes FilterApply(int nStartPosition, int nEndPosition, enumFilterNames nFilterName, enumFilterTypes nFilterType, float fFrequency1, float fFrequency2,float fGain, float fTransitionTime)
        {
            // Gain is given in percent and converted to a ratio for the engine: 50 becomes 0.5 and
            // 100 becomes 1.0. Filter name and type enums are narrowed to Int16.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundRequestApplyFilter(this.m_recorder.m_nRecorderIndex,nStartPosition,nEndPosition,(Int16)nFilterName,(Int16)nFilterType,fFrequency1,fFrequency2,fGain/100.0f,fTransitionTime);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Adds the recorded sound (stored in memory) as a file, into a ZIP queued session to be saved
        /// </summary>
        /// <param name="strEntryName">Pathname (with extension) of the sound inside the ZIP</param>
        /// <param name="bAddExtraPath">If true, also the extra-pathname (relative to recording folder) will be included</param>
        public enumErrorCodes AddToZip(string strEntryName, bool bAddExtraPath)
        {
            // The entry name is not run through CheckUnicodePathname, unlike the file pathnames in
            // this class.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundAddToZip(this.m_recorder.m_nRecorderIndex,strEntryName,bAddExtraPath);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Sets recorded sound playback rate, adjusting tempo (slower, faster) but not pitch
        /// </summary>
        /// <param name="fTempoPerc">Tempo rate, in %. Values above 200 will be clamped to 200</param>
        public enumErrorCodes PlaybackTempoSet(float fTempoPerc)
        {
            // No clamping happens here; any limit on the tempo is applied by the engine.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundPlaybackTempoSet(this.m_recorder.m_nRecorderIndex,fTempoPerc);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Gets recorded sound playback rate, adjusting tempo (slower, faster) but not pitch
        /// </summary>
        /// <param name="fTempoPerc">Out parameter for tempo rate, in %</param>
        public enumErrorCodes PlaybackTempoGet(ref float fTempoPerc)
        {
            // fTempoPerc is written by the engine through the ref argument. Its value is only
            // meaningful when the returned code shows success.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundPlaybackTempoGet(this.m_recorder.m_nRecorderIndex,ref fTempoPerc);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Sets recorded sound playback rate, adjusting tempo (slower, faster) - pitch(higher or lower) - or formant (thicker or thinner)
        /// </summary>
        /// <param name="fRatePerc">Playback rate, in %</param>
        public enumErrorCodes PlaybackRateSet(float fRatePerc)
        {
            // Unlike PlaybackTempoSet, this rate changes pitch as well.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundPlaybackRateSet(this.m_recorder.m_nRecorderIndex,fRatePerc);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Gets recorded sound playback rate, adjusting tempo (slower, faster) - pitch(higher or lower) - or formant (thicker or thinner)
        /// </summary>
        /// <param name="fRatePerc">Out parameter for playback rate, in %</param>
        public enumErrorCodes PlaybackRateGet(ref float fRatePerc)
        {
            // The ref argument is filled by the engine; check the returned code before trusting
            // it.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundPlaybackRateGet(this.m_recorder.m_nRecorderIndex,ref fRatePerc);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Gets sample rate ratio for sound being played: can be more than 1.0 if speeded up, or less than 1.0 if slowed down
        /// </summary>
        /// <param name="fRatio">Out parameter for sample rate ratio</param>
        public enumErrorCodes PlaybackRateRatioGet(ref float fRatio)
        {
            // Ratio semantics: 1.0 is normal speed, 2.0 is double speed, 0.5 is half speed.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundPlaybackRateRatioGet(this.m_recorder.m_nRecorderIndex,ref fRatio);
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Enables or disables direction sound effect
        /// </summary>
        /// <param name="bEnable">True to enable the effect, false to disable it</param>
        public enumErrorCodes SoundDirectionEnable(bool bEnable)
        {
            // Toggles the effect only; the direction itself is set with SoundDirectionSet.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundDirectionEnable(this.m_recorder.m_nRecorderIndex,bEnable);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Sees if direction sound effect is enabled
        /// </summary>
        /// <param name="bEnabled">Out parameter with value true if albeit the existence of direction preset it is actually disabled</param>
        public enumErrorCodes SoundDirectionIsEnabled(ref bool bEnabled)
        {
            // The ref flag is written by the engine; the returned code tells whether it was set.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundDirectionIsEnabled(this.m_recorder.m_nRecorderIndex,ref bEnabled);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Sets direction for recorded sound when played
        /// </summary>
        /// <param name="nDirection">Direction selected</param>
        public enumErrorCodes SoundDirectionSet(enumSoundDirections nDirection)
        {
            // The enum is narrowed to Int16, so enum values must fit that range.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundDirectionSet(this.m_recorder.m_nRecorderIndex,(Int16)nDirection);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Gets direction for recorded sound when played
        /// </summary>
        /// <param name="nDirection">Current direction</param>
        public enumErrorCodes SoundDirectionGet(ref enumSoundDirections nDirection)
        {
            // Starts at 0 so that nDirection always receives a defined enum value, even when the
            // engine does not write nDir.
            int nDir = 0;
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundDirectionGet(this.m_recorder.m_nRecorderIndex,ref nDir);
            // Cast without validation: an engine value outside enumSoundDirections produces an
            // undefined enum member.
            nDirection = (enumSoundDirections)nDir;
            return this.m_recorder.m_errorLast;
        }
        /// <summary>
        /// Plays recorded sound in a range, using a specified sample rate ratio: can be different from 1.0 to play faster, slower, and affecting pitch
        /// </summary>
        /// <param name="fFromPosition">Range start time, in milliseconds or in percentage</param>
        /// <param name="fToPosition">Range end time, in milliseconds or in percentage</param>
        /// <param name="bUseFinalPosAsOffset">If true, value used in fToPosition parameter will be considered an offset (additive) to current position.
        /// Only works if value of fFromPosition parameter is nonnegative</param>
        /// <param name="fSampleRateMultiplier">Sample rate ratio multiplier: >1.0 plays faster; <1.0 plays slower; =1.0 plays normally</param>
        public enumErrorCodes PlayRangeWithRate(float fFromPosition, float fToPosition, bool bUseFinalPosAsOffset, float fSampleRateMultiplier)
        {
            // Float positions allow either ms or percentage, as the engine interprets them. The
            // offset flag applies only when fFromPosition is non-negative.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.RecordedSoundPlaySoundRangeWithRate(this.m_recorder.m_nRecorderIndex,fFromPosition,fToPosition,bUseFinalPosAsOffset,fSampleRateMultiplier);
            return this.m_recorder.m_errorLast;
        }
    }
}
