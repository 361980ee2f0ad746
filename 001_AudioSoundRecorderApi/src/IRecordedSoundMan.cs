/*
 * Declares the COM-visible contract for working on the recorded sound in memory. It covers
 * playback with range, tempo, rate and direction controls; edits such as deleting, reducing,
 * inserting silence, trimming and filtering; and output to a file, an FTP server, a zip entry or
 * the clipboard. Positions are integers, except in PlayRangeWithRate, which takes floats.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("87AC26B9-A31E-4346-9052-93A0FB023E5B")]
    public
    interface    IRecordedSoundMan
    {
        enumErrorCodes CancelExportToFile();
        enumErrorCodes CancelUploadToFTP();
        enumErrorCodes CopyRangeToClipboard(int nStartPosition, int nEndPosition);

        /// <summary>
        /// The caller controls formatting: whether hours and milliseconds appear, the separators to
        /// use, and how many millisecond digits to show. PositionStringGet takes the same
        /// arguments.
        /// </summary>
        string DurationStringGet(bool   bShowHour,    bool   bShowMs,    string strHourSeparator, string strMsSeparator, int    nNumberOfMsDigits);
        enumErrorCodes FreeMemory();
        int    GetDuration();
        /// <summary>
        /// Returns the memory pointer as a long. GetMemoryPtr32 and GetMemorySize32 give 32-bit
        /// integer forms for callers that need them.
        /// </summary>
        long   GetMemoryPtr();
        int    GetMemoryPtr32();
        int    GetMemorySize32();
        int    GetPlaybackPosition();
        enumErrorCodes Pause();
        enumErrorCodes Play();
        enumErrorCodes PlayRange(int nStartPosition, int nEndPosition);

        string PositionStringGet(bool   bShowHour,    bool   bShowMs,    string strHourSeparator, string strMsSeparator, int    nNumberOfMsDigits);

        /// <summary>
        /// The edit calls are named as requests and return only a status code, so their signatures
        /// do not say when the edit finishes. CancelExportToFile and CancelUploadToFTP exist for
        /// the export and upload requests.
        /// </summary>
        enumErrorCodes RequestDeleteRange(int nStartPosition, int nEndPosition);
        enumErrorCodes RequestExportToFile(int nFrequency, int nChannels, int nBitsPerSample, int nStartPosition, int nEndPosition, string strPathname);
        enumErrorCodes RequestInsertSilence(int nStartPosition, int nSilenceLength);
        enumErrorCodes RequestReduceToRange(int nStartPosition, int nEndPosition);

        /// <summary>
        /// Takes host, credentials, port, passive-mode flag, directory and file name separately,
        /// with no URL.
        /// </summary>
        enumErrorCodes RequestUploadToFTP(string strHost, string strUsername, string strPassword, int nPort, bool bPassiveMode, string strDirectory, string strFilename);
        enumErrorCodes Resume();
        enumErrorCodes RewindWavRecPosition(int nFinalPosition);
        enumErrorCodes SaveToFile(string strPathname);
        enumErrorCodes SeekPlayPosition(int nPosition, enumScaleUnits nScaleUnits);
        void           SetRewindOnEndOfPlayback(bool bRewind);
        enumErrorCodes Stop();
        enumErrorCodes TrimSilence(short nSilenceThreshold);
        enumErrorCodes TrimSilenceEnhanced(short nSilenceThresholdInitial, short nSilenceThresholdFinal);

        /// <summary>
        /// A single call takes the position range, filter name and type, two frequencies, a gain
        /// and a transition time.
        /// </summary>
        enumErrorCodes FilterApply(int nStartPosition, int nEndPosition, enumFilterNames nFilterName, enumFilterTypes nFilterType, float fFrequency1, float fFrequency2, float fGain, float fTransitionTime);
        enumErrorCodes AddToZip(string strEntryName, bool bAddExtraPath);

        /// <summary>
        /// Tempo and rate each have a float setter and a getter that returns the value through ref.
        /// PlaybackRateRatioGet returns a separate ratio value.
        /// </summary>
        enumErrorCodes PlaybackTempoSet(float fTempoPerc);
        enumErrorCodes PlaybackTempoGet(ref float fTempoPerc);
        enumErrorCodes PlaybackRateSet(float fRatePerc);
        enumErrorCodes PlaybackRateGet(ref float fRatePerc);
        enumErrorCodes PlaybackRateRatioGet(ref float fRatio);
        enumErrorCodes SoundDirectionEnable(bool bEnable);
        enumErrorCodes SoundDirectionIsEnabled(ref bool bEnabled);
        enumErrorCodes SoundDirectionSet(enumSoundDirections nDirection);
        enumErrorCodes SoundDirectionGet(ref enumSoundDirections nDirection);
        /// <summary>
        /// Positions are floats here. bUseFinalPosAsOffset marks whether fToPosition is an offset
        /// instead of an end, and the last argument multiplies the sample rate.
        /// </summary>
        enumErrorCodes PlayRangeWithRate(float fFromPosition, float fToPosition, bool bUseFinalPosAsOffset, float fSampleRateMultiplier);
    }
}
