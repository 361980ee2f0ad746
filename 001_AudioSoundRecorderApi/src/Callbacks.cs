/*
 * Declares the callback signatures the component passes to its engine. General events arrive as an
 * event code plus an int of data, waveform positions are given in milliseconds, and lines, ranges
 * and graphic items on the waveform are told apart by a short unique id.
 */
namespace AudioSoundRecorderApi
{
    // Delegates handed to the engine by the Callback*Set methods (null unregisters)
    public delegate void CallbackVuMeterValueChange(short nPeakLeft, short nPeakRight);
    /// <summary>
    /// Receives the numeric last-error code as a plain int, not as enumErrorCodes.
    /// </summary>
    public delegate void CallbackSetLastError(int nLastError);

    public delegate void CallbackForRecorderEvents(int nEvent, int nData);
    public delegate void CallbackForCoreAudioEvents(int nEvent, int nData);
    public delegate void CallbackForDownloaderEvents(int nEvent, int nData);
    public delegate void CallbackDeviceChange(int nEvent);
    /// <summary>
    /// Takes no argument, so only the fact that it is called carries meaning.
    /// </summary>
    public delegate void CallbackSoundPlaybackDone();
    public delegate void CallbackSoundPlaybackStatusChanged(int nStatus);
    public delegate void CallbackWaveAnalyzerSpectralViewStart();
    public delegate void CallbackWaveAnalyzerSpectralViewDone();
    /// <summary>
    /// The two millisecond positions are the selection's bounds, and bSelectionAvailable tells
    /// whether a selection exists.
    /// </summary>
    public delegate void CallbackWaveformAnalyzerSelection(bool bSelectionAvailable, int nBeginPosInMs, int nEndPosInMs);
    public delegate void CallbackWaveformAnalyzerRange(int nBeginPosInMs, int nEndPosInMs);
    public delegate void CallbackWaveformAnalyzerWidth(int nWidthInPixels);
    public delegate void CallbackWaveformAnalyzerMouseNotif(int nAction, int nPosInMs);
    public delegate void CallbackWaveformAnalyzerPaintDone();
    public delegate void CallbackWaveformAnalyzerLineMoved(short nUniqueId, int nPosInMs);
    public delegate void CallbackWaveformAnalyzerLineReached(short nUniqueId);
    /// <summary>
    /// Horizontal lines report a vertical position as a percentage rather than as a time.
    /// </summary>
    public delegate void CallbackWaveformAnalyzerHorzLineMoved(short nUniqueId, int nVertPosInPerc);
    public delegate void CallbackWaveformAnalyzerHorzLineReached(short nUniqueId);
    public delegate void CallbackWaveformAnalyzerHorzLineLeaved(short nUniqueId);
    public delegate void CallbackWaveformAnalyzerWaveRangeReached(short nUniqueId);
    public delegate void CallbackWaveformAnalyzerWaveRangeLeaved(short nUniqueId);
    public delegate void CallbackWaveformAnalyzerGraphicItemClick(short nUniqueId);
    public delegate void CallbackWaveformAnalyzerGraphicItemDblClick(short nUniqueId);
    public delegate void CallbackWaveformScrollerMouseNotif(int nAction, int nPosInMs);
    public delegate void CallbackWaveformScrollerManualScroll(int nPosInMs);
    public delegate void CallbackWaveformValueChange(short nValueLeft, short nValueRight);
    /// <summary>
    /// Reports the progress of a zip operation as a percentage.
    /// </summary>
    public delegate void CallbackZipOperationPerc(int nPercentage);
}
