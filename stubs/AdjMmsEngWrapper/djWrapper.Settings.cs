// Stand-in for the native sound engine AdjMmsEngWrapper.djWrapper (not rebuilt): settings the engine keeps, so that what a Set call was given comes back from its Get call (zero before any Set).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace AdjMmsEngWrapper
{
    public partial class djWrapper
    {
        readonly Dictionary<string, object[]> m_kept = new Dictionary<string, object[]>();
        short m_nLastItem;

        static string K(params object[] parts) => string.Join("/", parts);
        int Keep(string strKey, params object[] values) { lock (m_kept) m_kept[strKey] = values; return Err(ERR_NOERROR); }
        object[] Kept(string strKey) { lock (m_kept) return m_kept.TryGetValue(strKey, out object[] values) ? values : null; }
        static T At<T>(object[] values, int i) => values == null ? default(T) : (T)values[i];

        static T Copy<T>(T from, T to)
        {
            foreach (FieldInfo f in typeof(T).GetFields()) f.SetValue(to, f.GetValue(from));
            return to;
        }

        void Fill<T>(string strKey, T config) where T : class, new() => Copy(At<T>(Kept(strKey), 0) ?? new T(), config);

        // Devices and mixers
        public int CdSpeedSet(short nDrive, int nSpeed) => Keep(K("CdSpeed", nDrive), nSpeed);
        /// <summary>
        /// Only the value given to CdSpeedSet comes back, and 0 before any Set. Nothing is sent to
        /// the drive, so its real speed is never read or changed.
        /// </summary>
        public int CdSpeedGet(short nDrive, ref int nSpeed) { nSpeed = At<int>(Kept(K("CdSpeed", nDrive)), 0); return ERR_NOERROR; }
        /// <summary>
        /// Mixer mute and volume are only stored per mixer and line, and the system mixer is not
        /// touched. Get gives the last Set (false or 0 before one), not the line's real state.
        /// </summary>
        public int MixerMuteSet(short nMixer, short nLine, bool bMute) => Keep(K("MixerMute", nMixer, nLine), bMute);
        public int MixerMuteGet(short nMixer, short nLine, ref bool bMute) { bMute = At<bool>(Kept(K("MixerMute", nMixer, nLine)), 0); return ERR_NOERROR; }
        public int MixerVolumeSet(short nMixer, short nLine, int nVolume) => Keep(K("MixerVolume", nMixer, nLine), nVolume);
        public int MixerVolumeGet(short nMixer, short nLine, ref int nVolume) { nVolume = At<int>(Kept(K("MixerVolume", nMixer, nLine)), 0); return ERR_NOERROR; }
        public int SetInputDeviceChannelLevel(short nDevice, short nChannel, short nLevel) => Keep(K("ChannelLevel", nDevice, nChannel), nLevel);
        public short GetInputDeviceChannelLevel(short nDevice, short nChannel) => At<short>(Kept(K("ChannelLevel", nDevice, nChannel)), 0);
        /// <summary>
        /// nScaleType is ignored on both Set and Get. The volume is stored and returned as given,
        /// whatever scale either call names.
        /// </summary>
        public int SetPlayerVolume(short nPlayer, float fVolume, short nScaleType) => Keep(K("PlayerVolume", nPlayer), fVolume);
        public float GetPlayerVolume(short nPlayer, short nScaleType) => At<float>(Kept(K("PlayerVolume", nPlayer)), 0);

        // Feedback displays
        public int SetConfigVuMeter(short nId, VU_PARAMS_DESC config) => Keep(K("VuMeter", nId), Copy(config, new VU_PARAMS_DESC()));
        public int GetConfigVuMeter(short nId, VU_PARAMS_DESC config) { Fill(K("VuMeter", nId), config); return ERR_NOERROR; }
        public int SetConfigSpectrum(short nId, SPECTR_PARAMS_DESC config) => Keep(K("Spectrum", nId), Copy(config, new SPECTR_PARAMS_DESC()));
        public int GetConfigSpectrum(short nId, SPECTR_PARAMS_DESC config) { Fill(K("Spectrum", nId), config); return ERR_NOERROR; }
        public int SetConfigOscilloscope(short nId, OSCILL_PARAMS_DESC config) => Keep(K("Oscilloscope", nId), Copy(config, new OSCILL_PARAMS_DESC()));
        public int GetConfigOscilloscope(short nId, OSCILL_PARAMS_DESC config) { Fill(K("Oscilloscope", nId), config); return ERR_NOERROR; }
        public int SetConfigWaveform(short nId, WAVEFORM_DISPLAY_DESC config) => Keep(K("Waveform", nId), Copy(config, new WAVEFORM_DISPLAY_DESC()));
        public int GetConfigWaveform(short nId, WAVEFORM_DISPLAY_DESC config) { Fill(K("Waveform", nId), config); return ERR_NOERROR; }
        public int SpectrumUseLogarithmicSet(short nId, bool bLogarithmic) => Keep(K("SpectrumLog", nId), bLogarithmic);
        public int SpectrumUseLogarithmicGet(short nId, ref bool bLogarithmic) { bLogarithmic = At<bool>(Kept(K("SpectrumLog", nId)), 0); return ERR_NOERROR; }
        public int SpectrumEnhSetGeneralSettings(short nId, ref SPECTR_ENH_GENERAL_SETTINGS_DLL settings) => Keep(K("SpectrumEnhGeneral", nId), settings);
        public int SpectrumEnhGetGeneralSettings(short nId, ref SPECTR_ENH_GENERAL_SETTINGS_DLL settings) { settings = At<SPECTR_ENH_GENERAL_SETTINGS_DLL>(Kept(K("SpectrumEnhGeneral", nId)), 0); return ERR_NOERROR; }
        public int SpectrumEnhSetWaveSettings(short nId, ref SPECTR_ENH_WAVE_SETTINGS_DLL settings) => Keep(K("SpectrumEnhWave", nId), settings);
        public int SpectrumEnhGetWaveSettings(short nId, ref SPECTR_ENH_WAVE_SETTINGS_DLL settings) { settings = At<SPECTR_ENH_WAVE_SETTINGS_DLL>(Kept(K("SpectrumEnhWave", nId)), 0); return ERR_NOERROR; }
        // The rulers font is given as a GDI handle and comes back as an empty LOGFONT / face name.
        public int SpectrumEnhSetRulersSettings(short nId, ref SPECTR_ENH_RULERS_SETTINGS_DLL settings, int hFont) => Keep(K("SpectrumEnhRulers", nId), settings);
        public int SpectrumEnhGetRulersSettings(short nId, ref SPECTR_ENH_RULERS_SETTINGS_DLL settings, ref ADJ_LOGFONT_DLL font, char[] fontName, ref int nFontNameSize)
        {
            settings = At<SPECTR_ENH_RULERS_SETTINGS_DLL>(Kept(K("SpectrumEnhRulers", nId)), 0);
            font = default(ADJ_LOGFONT_DLL);
            nFontNameSize = (int)Text(fontName, nFontNameSize, "");
            return ERR_NOERROR;
        }

        // Graphic bars
        public int GraphicBarSetSettings(int hWnd, ref GRAPHIC_BAR_SETTINGS_DLL settings) => Keep(K("GraphicBar", hWnd), settings);
        public int GraphicBarGetSettings(int hWnd, ref GRAPHIC_BAR_SETTINGS_DLL settings) { settings = At<GRAPHIC_BAR_SETTINGS_DLL>(Kept(K("GraphicBar", hWnd)), 0); return ERR_NOERROR; }
        public int GraphicBarSetRange(int hWnd, int nMin, int nMax) => Keep(K("GraphicBarRange", hWnd), nMin, nMax);
        public int GraphicBarGetRange(int hWnd, ref int nMin, ref int nMax) { object[] v = Kept(K("GraphicBarRange", hWnd)); nMin = At<int>(v, 0); nMax = At<int>(v, 1); return ERR_NOERROR; }
        public int GraphicBarSetValue(int hWnd, int nValue) => Keep(K("GraphicBarValue", hWnd), nValue);
        public int GraphicBarGetValue(int hWnd, ref int nValue) { nValue = At<int>(Kept(K("GraphicBarValue", hWnd)), 0); return ERR_NOERROR; }

        // Waveform scroller
        public int WaveformScrollerSettingsSet(IntPtr hWnd, ref WSCROLLER_SETTINGS_DLL settings) => Keep(K("Scroller", hWnd), settings);
        public int WaveformScrollerSettingsGet(IntPtr hWnd, ref WSCROLLER_SETTINGS_DLL settings) { settings = At<WSCROLLER_SETTINGS_DLL>(Kept(K("Scroller", hWnd)), 0); return ERR_NOERROR; }
        public int WaveformScrollerSetDisplayDuration(IntPtr hWnd, int nDurationInMs) => Keep(K("ScrollerDuration", hWnd), nDurationInMs);
        public int WaveformScrollerGetDisplayDuration(IntPtr hWnd, ref int nDurationInMs) { nDurationInMs = At<int>(Kept(K("ScrollerDuration", hWnd)), 0); return ERR_NOERROR; }
        public int WaveformScrollerMouseWheelSensitivitySet(IntPtr hWnd, int nMsPerWheelMove, int nPixelsPerWheelMove, float fSampleRateMultiplier) => Keep(K("ScrollerWheel", hWnd), nMsPerWheelMove, nPixelsPerWheelMove, fSampleRateMultiplier);
        public int WaveformScrollerMouseWheelSensitivityGet(IntPtr hWnd, ref int nMsPerWheelMove, ref int nPixelsPerWheelMove, ref float fSampleRateMultiplier) { object[] v = Kept(K("ScrollerWheel", hWnd)); nMsPerWheelMove = At<int>(v, 0); nPixelsPerWheelMove = At<int>(v, 1); fSampleRateMultiplier = At<float>(v, 2); return ERR_NOERROR; }
        public int WaveformScrollerPlaybackOnScrollEnable(IntPtr hWnd, bool bEnable, short nScrollSensitivity) => Keep(K("ScrollerPlayback", hWnd), bEnable, nScrollSensitivity);
        public int WaveformScrollerPlaybackOnScrollInfoGet(IntPtr hWnd, ref bool bEnable, ref short nScrollSensitivity) { object[] v = Kept(K("ScrollerPlayback", hWnd)); bEnable = At<bool>(v, 0); nScrollSensitivity = At<short>(v, 1); return ERR_NOERROR; }

        // Effects
        public int FilterApplyRecorder(short nId, short nName, short nType, float fFrequency1, float fFrequency2, float fGain, float fTransitionTime) => Keep(K("Filter", nId), (int)nName, (int)nType, fFrequency1, fFrequency2, fGain, fTransitionTime);
        /// <summary>
        /// Filters are only recorded and never applied to the sound. Setting parameters before any
        /// Apply stores name and type as 0, and FilterResetRecorder drops the whole entry.
        /// </summary>
        public int FilterSetParametersRecorder(short nId, float fFrequency1, float fFrequency2, float fGain, float fTransitionTime) { object[] v = Kept(K("Filter", nId)); return Keep(K("Filter", nId), At<int>(v, 0), At<int>(v, 1), fFrequency1, fFrequency2, fGain, fTransitionTime); }
        public int FilterResetRecorder(short nId) { lock (m_kept) m_kept.Remove(K("Filter", nId)); return ERR_NOERROR; }
        public int FilterGetParametersRecorder(short nId, ref int nName, ref int nType, ref float fFrequency1, ref float fFrequency2, ref float fGain, ref float fTransitionTime)
        {
            object[] v = Kept(K("Filter", nId));
            nName = At<int>(v, 0); nType = At<int>(v, 1); fFrequency1 = At<float>(v, 2); fFrequency2 = At<float>(v, 3); fGain = At<float>(v, 4); fTransitionTime = At<float>(v, 5);
            return ERR_NOERROR;
        }
        /// <summary>
        /// The gain controller settings are only stored; the recorded level is not adjusted.
        /// </summary>
        public int SetAutomaticGainControllerSettings(short nId, short nTargetLevel, short nQuietLevel, short nAdjustmentRate, short nGain) => Keep(K("Agc", nId), nTargetLevel, nQuietLevel, nAdjustmentRate, nGain);
        public int GetAutomaticGainControllerSettings(short nId, ref short nTargetLevel, ref short nQuietLevel, ref short nAdjustmentRate, ref short nGain) { object[] v = Kept(K("Agc", nId)); nTargetLevel = At<short>(v, 0); nQuietLevel = At<short>(v, 1); nAdjustmentRate = At<short>(v, 2); nGain = At<short>(v, 3); return ERR_NOERROR; }
        public int RecorderEqualizerEnable(short nId, bool bEnable) => Keep(K("Equalizer", nId), bEnable);
        public int RecorderEqualizerIsEnabled(short nId, ref bool bEnabled) { bEnabled = At<bool>(Kept(K("Equalizer", nId)), 0); return ERR_NOERROR; }

        // Equalizer bands, by frequency: {bandwidth, gain}.
        SortedList<float, float[]> Bands(short nId)
        {
            object[] v = Kept(K("Bands", nId));
            if (v == null) Keep(K("Bands", nId), v = new object[] { new SortedList<float, float[]>() });
            return (SortedList<float, float[]>)v[0];
        }
        /// <summary>
        /// Bands are kept sorted by frequency, but no equalizer acts on the sound. Adding a
        /// frequency that is already present replaces its bandwidth and gain.
        /// </summary>
        public int RecorderEqualizerBandAdd(short nId, float fFrequency, float fBandwidth, float fGain) { lock (m_kept) Bands(nId)[fFrequency] = new[] { fBandwidth, fGain }; return ERR_NOERROR; }
        public int RecorderEqualizerBandSetParams(short nId, float fFrequency, float fBandwidth, float fGain) { lock (m_kept) return Bands(nId).ContainsKey(fFrequency) ? RecorderEqualizerBandAdd(nId, fFrequency, fBandwidth, fGain) : Err(ERR_INVALID_INDEX); }
        public int RecorderEqualizerBandSetGain(short nId, float fFrequency, float fGain) { lock (m_kept) return Bands(nId).TryGetValue(fFrequency, out float[] b) ? RecorderEqualizerBandAdd(nId, fFrequency, b[0], fGain) : Err(ERR_INVALID_INDEX); }
        public int RecorderEqualizerBandRemove(short nId, float fFrequency) { lock (m_kept) return Err(Bands(nId).Remove(fFrequency) ? ERR_NOERROR : ERR_INVALID_INDEX); }
        public int RecorderEqualizerReset(short nId) { lock (m_kept) Bands(nId).Clear(); return ERR_NOERROR; }
        public short RecorderEqualizerBandGetCount(short nId) { lock (m_kept) return (short)Bands(nId).Count; }
        public float RecorderEqualizerBandGetFrequency(short nId, int nIndex) { lock (m_kept) return nIndex >= 0 && nIndex < Bands(nId).Count ? Bands(nId).Keys[nIndex] : Err(ERR_INVALID_INDEX); }
        public int RecorderEqualizerBandGetParams(short nId, float fFrequency, ref float fBandwidth, ref float fGain)
        {
            float[] b;
            lock (m_kept) if (!Bands(nId).TryGetValue(fFrequency, out b)) return Err(ERR_INVALID_INDEX);
            fBandwidth = b[0];
            fGain = b[1];
            return ERR_NOERROR;
        }

        // Recording and the recorded sound
        public int SoundActivationSystemSet(short nId, short nMode, short nThreshold, int nDuration, string strLogFile) => Keep(K("Sas", nId), nMode, nThreshold, nDuration);
        /// <summary>
        /// The strLogFile given to SoundActivationSystemSet is dropped and no log is written. Mode,
        /// threshold and duration are only stored, and recording is not started or paused by sound
        /// level.
        /// </summary>
        public int SoundActivationSystemGet(short nId, ref short nMode, ref short nThreshold, ref int nDuration) { object[] v = Kept(K("Sas", nId)); nMode = At<short>(v, 0); nThreshold = At<short>(v, 1); nDuration = At<int>(v, 2); return ERR_NOERROR; }
        public int RecordedSoundDirectionEnable(short nId, bool bEnable) => Keep(K("DirectionEnabled", nId), bEnable);
        public int RecordedSoundDirectionIsEnabled(short nId, ref bool bEnabled) { bEnabled = At<bool>(Kept(K("DirectionEnabled", nId)), 0); return ERR_NOERROR; }
        public int RecordedSoundDirectionSet(short nId, short nDirection) => Keep(K("Direction", nId), (int)nDirection);
        public int RecordedSoundDirectionGet(short nId, ref int nDirection) { nDirection = At<int>(Kept(K("Direction", nId)), 0); return ERR_NOERROR; }
        /// <summary>
        /// Rate and tempo are only stored; the playback speed of the recorded sound is not changed.
        /// </summary>
        public int RecordedSoundPlaybackRateSet(short nId, float fRate) => Keep(K("Rate", nId), fRate);
        public int RecordedSoundPlaybackRateGet(short nId, ref float fRate) { fRate = At<float>(Kept(K("Rate", nId)), 0); return ERR_NOERROR; }
        public int RecordedSoundPlaybackTempoSet(short nId, float fTempo) => Keep(K("Tempo", nId), fTempo);
        public int RecordedSoundPlaybackTempoGet(short nId, ref float fTempo) { fTempo = At<float>(Kept(K("Tempo", nId)), 0); return ERR_NOERROR; }

        // Position markers, by unique id: {position, description}; "Markers" keeps their order.
        List<int> Markers(short nId)
        {
            object[] v = Kept(K("Markers", nId));
            if (v == null) Keep(K("Markers", nId), v = new object[] { new List<int>() });
            return (List<int>)v[0];
        }
        public int PositionMarkerAddOffline(short nId, int nUniqueId, string strDesc, int nPosInMs) { lock (m_kept) { Markers(nId).Remove(nUniqueId); Markers(nId).Add(nUniqueId); } return Keep(K("Marker", nId, nUniqueId), nPosInMs, strDesc); }
        /// <summary>
        /// The marker position is taken from the recorder's Clock elapsed milliseconds at the time
        /// of the call, or 0 when nId names no recorder.
        /// </summary>
        public int PositionMarkerAdd(short nId, int nUniqueId, string strDesc) => PositionMarkerAddOffline(nId, nUniqueId, strDesc, (int)(Rec(nId)?.Clock.ElapsedMilliseconds ?? 0));
        public int PositionMarkerRemove(short nId, int nUniqueId) { lock (m_kept) return Err(Markers(nId).Remove(nUniqueId) ? ERR_NOERROR : ERR_INVALID_INDEX); }
        public int PositionMarkerCountGet(short nId, ref short nCount) { lock (m_kept) nCount = (short)Markers(nId).Count; return ERR_NOERROR; }
        public int PositionMarkerUniqueIdGet(short nId, short nIndex, ref int nUniqueId) { lock (m_kept) { if (nIndex < 0 || nIndex >= Markers(nId).Count) return Err(ERR_INVALID_INDEX); nUniqueId = Markers(nId)[nIndex]; } return ERR_NOERROR; }
        public int PositionMarkerPosSet(short nId, int nUniqueId, int nPosInMs) { object[] v = Kept(K("Marker", nId, nUniqueId)); return v == null ? Err(ERR_INVALID_INDEX) : Keep(K("Marker", nId, nUniqueId), nPosInMs, v[1]); }
        public int PositionMarkerPosGet(short nId, int nUniqueId, ref int nPosInMs) { object[] v = Kept(K("Marker", nId, nUniqueId)); if (v == null) return Err(ERR_INVALID_INDEX); nPosInMs = (int)v[0]; return ERR_NOERROR; }
        public short PositionMarkerDescGet(short nId, int nUniqueId, char[] buffer, ref int nSize)
        {
            object[] v = Kept(K("Marker", nId, nUniqueId));
            if (v == null) return (short)Err(ERR_INVALID_INDEX);
            Text(buffer, nSize, (string)v[1]);
            nSize = Math.Min(((string)v[1]).Length, nSize - 1);
            return ERR_NOERROR;
        }

        // Waveform analyzer
        public int WaveformAnalyzerSetGeneralSettings(short nId, ref WANALYZER_GENERAL_SETTINGS_DLL settings) => Keep(K("WaGeneral", nId), settings);
        public int WaveformAnalyzerGetGeneralSettings(short nId, ref WANALYZER_GENERAL_SETTINGS_DLL settings) { settings = At<WANALYZER_GENERAL_SETTINGS_DLL>(Kept(K("WaGeneral", nId)), 0); return ERR_NOERROR; }
        public int WaveformAnalyzerSetScrollbarsSettings(short nId, ref WANALYZER_SCROLLBARS_SETTINGS_DLL settings) => Keep(K("WaScrollbars", nId), settings);
        public int WaveformAnalyzerGetScrollbarsSettings(short nId, ref WANALYZER_SCROLLBARS_SETTINGS_DLL settings) { settings = At<WANALYZER_SCROLLBARS_SETTINGS_DLL>(Kept(K("WaScrollbars", nId)), 0); return ERR_NOERROR; }
        public int WaveformAnalyzerSetWaveSettings(short nId, ref WANALYZER_WAVEFORM_SETTINGS_DLL settings) => Keep(K("WaWave", nId), settings);
        public int WaveformAnalyzerGetWaveSettings(short nId, ref WANALYZER_WAVEFORM_SETTINGS_DLL settings) { settings = At<WANALYZER_WAVEFORM_SETTINGS_DLL>(Kept(K("WaWave", nId)), 0); return ERR_NOERROR; }
        public int WaveformAnalyzerSetRulersSettings(short nId, ref WANALYZER_RULERS_SETTINGS_DLL settings, int hFont) => Keep(K("WaRulers", nId), settings);
        public int WaveformAnalyzerGetRulersSettings(short nId, ref WANALYZER_RULERS_SETTINGS_DLL settings, ref ADJ_LOGFONT_DLL font, char[] fontName, ref int nFontNameSize)
        {
            settings = At<WANALYZER_RULERS_SETTINGS_DLL>(Kept(K("WaRulers", nId)), 0);
            font = default(ADJ_LOGFONT_DLL);
            nFontNameSize = (int)Text(fontName, nFontNameSize, "");
            return ERR_NOERROR;
        }
        public int WaveformAnalyzerSetDisplayRange(short nId, int nStart, int nEnd) => Keep(K("WaRange", nId), nStart, nEnd);
        public int WaveformAnalyzerGetDisplayRange(short nId, ref int nStart, ref int nEnd) { object[] v = Kept(K("WaRange", nId)); nStart = At<int>(v, 0); nEnd = At<int>(v, 1); return ERR_NOERROR; }
        public int WaveformAnalyzerSetSelection(short nId, bool bSelected, int nStart, int nEnd) => Keep(K("WaSelection", nId), bSelected, nStart, nEnd);
        public int WaveformAnalyzerGetSelection(short nId, ref bool bSelected, ref int nStart, ref int nEnd) { object[] v = Kept(K("WaSelection", nId)); bSelected = At<bool>(v, 0); nStart = At<int>(v, 1); nEnd = At<int>(v, 2); return ERR_NOERROR; }
        public int WaveformAnalyzerViewModeSet(short nId, short nMode) => Keep(K("WaViewMode", nId), nMode);
        public int WaveformAnalyzerViewModeGet(short nId, ref short nMode) { nMode = At<short>(Kept(K("WaViewMode", nId)), 0); return ERR_NOERROR; }

        // Waveform analyzer graphic items: an Add returns a new unique id (from 1) and keeps name, description, position and settings.
        short AddItem(short nId, string strName, string strDesc, int nStart, int nEnd, string strKind, object settings)
        {
            short nItem = ++m_nLastItem;
            Keep(K("ItemName", nId, nItem), strName);
            Keep(K("ItemDesc", nId, nItem), strDesc);
            Keep(K("ItemPos", nId, nItem), nStart, nEnd);
            Keep(K(strKind, nId, nItem), settings);
            return nItem;
        }
        public short WaveformAnalyzerGraphicItemVerticalLineAddEx(short nId, string strName, string strDesc, int nPos, ref WANALYZER_VERTICAL_LINE_DLL settings) => AddItem(nId, strName, strDesc, nPos, nPos, "VLine", settings);
        public short WaveformAnalyzerGraphicItemHorizontalLineAddEx(short nId, string strName, string strDesc, int nStart, int nEnd, ref WANALYZER_HORIZONTAL_LINE_DLL settings) => AddItem(nId, strName, strDesc, nStart, nEnd, "HLine", settings);
        public short WaveformAnalyzerGraphicItemWaveRangeAddEx(short nId, string strName, string strDesc, int nStart, int nEnd, ref WANALYZER_WAVE_RANGE_DLL settings) => AddItem(nId, strName, strDesc, nStart, nEnd, "WaveRange", settings);
        public int WaveformAnalyzerGraphicItemVerticalLineSetParamsEx(short nId, short nItem, ref WANALYZER_VERTICAL_LINE_DLL settings) => Keep(K("VLine", nId, nItem), settings);
        public int WaveformAnalyzerGraphicItemVerticalLineGetParamsEx(short nId, short nItem, ref WANALYZER_VERTICAL_LINE_DLL settings) { settings = At<WANALYZER_VERTICAL_LINE_DLL>(Kept(K("VLine", nId, nItem)), 0); return ERR_NOERROR; }
        public int WaveformAnalyzerGraphicItemHorizontalLineSetParamsEx(short nId, short nItem, ref WANALYZER_HORIZONTAL_LINE_DLL settings) => Keep(K("HLine", nId, nItem), settings);
        public int WaveformAnalyzerGraphicItemHorizontalLineGetParamsEx(short nId, short nItem, ref WANALYZER_HORIZONTAL_LINE_DLL settings) { settings = At<WANALYZER_HORIZONTAL_LINE_DLL>(Kept(K("HLine", nId, nItem)), 0); return ERR_NOERROR; }
        public int WaveformAnalyzerGraphicItemWaveRangeSetParamsEx(short nId, short nItem, ref WANALYZER_WAVE_RANGE_DLL settings) => Keep(K("WaveRange", nId, nItem), settings);
        public int WaveformAnalyzerGraphicItemWaveRangeGetParamsEx(short nId, short nItem, ref WANALYZER_WAVE_RANGE_DLL settings) { settings = At<WANALYZER_WAVE_RANGE_DLL>(Kept(K("WaveRange", nId, nItem)), 0); return ERR_NOERROR; }
        public int WaveformAnalyzerGraphicItemSetName(short nId, short nItem, string strName) => Keep(K("ItemName", nId, nItem), strName);
        public short WaveformAnalyzerGraphicItemGetName(short nId, short nItem, char[] buffer, ref int nSize) => ItemText(K("ItemName", nId, nItem), buffer, ref nSize);
        public int WaveformAnalyzerGraphicItemSetDescription(short nId, short nItem, string strDesc) => Keep(K("ItemDesc", nId, nItem), strDesc);
        public short WaveformAnalyzerGraphicItemGetDescription(short nId, short nItem, char[] buffer, ref int nSize) => ItemText(K("ItemDesc", nId, nItem), buffer, ref nSize);
        short ItemText(string strKey, char[] buffer, ref int nSize)
        {
            string strText = At<string>(Kept(strKey), 0) ?? "";
            Text(buffer, nSize, strText);
            nSize = Math.Min(strText.Length, nSize - 1);
            return ERR_NOERROR;
        }
        public int WaveformAnalyzerGraphicItemPositionSet(short nId, short nItem, int nStart, int nEnd) => Keep(K("ItemPos", nId, nItem), nStart, nEnd);
        public int WaveformAnalyzerGraphicItemPositionGet(short nId, short nItem, ref int nStart, ref int nEnd) { object[] v = Kept(K("ItemPos", nId, nItem)); nStart = At<int>(v, 0); nEnd = At<int>(v, 1); return ERR_NOERROR; }
        public int WaveformAnalyzerGraphicItemVertPositionSet(short nId, short nItem, int nPos) => Keep(K("ItemVertPos", nId, nItem), nPos);
        public int WaveformAnalyzerGraphicItemVertPositionGet(short nId, short nItem, ref int nPos) { nPos = At<int>(Kept(K("ItemVertPos", nId, nItem)), 0); return ERR_NOERROR; }
        public int WaveformAnalyzerGraphicItemBuddyPictureSetParams(short nId, short nItem, ref WANALYZER_BUDDY_PICTURE_DLL settings) => Keep(K("BuddyPicture", nId, nItem), settings);
        /// <summary>
        /// The picture file is not opened. Likewise, the bitmap handle and memory data in the next
        /// two calls are ignored: only the settings are stored, so GetParams returns them but no
        /// picture is drawn.
        /// </summary>
        public int WaveformAnalyzerGraphicItemBuddyPictureSet(short nId, short nItem, string strPathname, ref WANALYZER_BUDDY_PICTURE_DLL settings) => Keep(K("BuddyPicture", nId, nItem), settings);
        public int WaveformAnalyzerGraphicItemBuddyPictureSetFromHandle(short nId, short nItem, int hBitmap, ref WANALYZER_BUDDY_PICTURE_DLL settings) => Keep(K("BuddyPicture", nId, nItem), settings);
        public int WaveformAnalyzerGraphicItemBuddyPictureSetFromMemory(short nId, short nItem, byte[] data, int nSize, ref WANALYZER_BUDDY_PICTURE_DLL settings) => Keep(K("BuddyPicture", nId, nItem), settings);
        public int WaveformAnalyzerGraphicItemBuddyPictureGetParams(short nId, short nItem, ref WANALYZER_BUDDY_PICTURE_DLL settings) { settings = At<WANALYZER_BUDDY_PICTURE_DLL>(Kept(K("BuddyPicture", nId, nItem)), 0); return ERR_NOERROR; }
        public int WaveformAnalyzerGraphicItemBuddyTextSetParams(short nId, short nItem, ref WANALYZER_BUDDY_TEXT_DLL settings) => Keep(K("BuddyText", nId, nItem), settings);
        public int WaveformAnalyzerGraphicItemBuddyTextGetParams(short nId, short nItem, ref WANALYZER_BUDDY_TEXT_DLL settings) { settings = At<WANALYZER_BUDDY_TEXT_DLL>(Kept(K("BuddyText", nId, nItem)), 0); return ERR_NOERROR; }
        public int WaveformAnalyzerGraphicItemBuddyTextSet(short nId, short nItem, string strText, ref WANALYZER_BUDDY_TEXT_DLL settings, ref ADJ_LOGFONT_DLL font, string strFontName)
        {
            Keep(K("BuddyText", nId, nItem), settings);
            return Keep(K("BuddyTextFont", nId, nItem), strText, font, strFontName);
        }
        public int WaveformAnalyzerGraphicItemBuddyTextGet(short nId, short nItem, char[] text, ref int nTextSize, ref ADJ_LOGFONT_DLL font, char[] fontName, ref int nFontNameSize)
        {
            object[] v = Kept(K("BuddyTextFont", nId, nItem));
            ItemText(K("BuddyTextFont", nId, nItem), text, ref nTextSize);
            font = At<ADJ_LOGFONT_DLL>(v, 1);
            string strFontName = At<string>(v, 2) ?? "";
            Text(fontName, nFontNameSize, strFontName);
            nFontNameSize = Math.Min(strFontName.Length, nFontNameSize - 1);
            return ERR_NOERROR;
        }
    }
}
