// Part of the native sound engine stand-in (AdjMmsEngWrapper.djWrapper, not rebuilt): the Core Audio, custom DSP and downloader members behind 001's CoreAudioDevicesMan, CustomDSPs and DownloaderRec.
using System;
using System.Collections.Generic;

namespace AdjMmsEngWrapper
{
    public partial class djWrapper
    {
        // Core Audio: the WASAPI endpoints (data flow 1 capture, 2 loopback; index 0), stereo, without topology parts
        // or jacks. What a Set was given is kept per flow/device/channel (-1 = master) so its Get answers it.
        readonly Dictionary<string, float> m_coreAudioVolumes = new Dictionary<string, float>();
        readonly Dictionary<string, bool> m_coreAudioMutes = new Dictionary<string, bool>();
        float m_fSessionVolume;
        bool m_bSessionMute;

        static string Key(short nDataFlow, int nDeviceIndex, int nChannel) => nDataFlow + "/" + nDeviceIndex + "/" + nChannel;
        static bool IsStereoChannel(short nChannel) => nChannel == 0 || nChannel == 1;

        public int CoreAudioDefaultSet(short nDataFlow, short nRole, int nDeviceIndex) => Err(IsWasapi(nDeviceIndex, nDataFlow) ? ERR_NOERROR : ERR_INVALID_INDEX);  // the only device is the default already
        public int CoreAudioDisplaySoundApplet(string strOptionalParams) => Err(ERR_NOERROR);  // no sound applet in the stand-in
        /// <summary>
        /// In this stub nStateMask is ignored and the endpoint list never changes, whereas Windows'
        /// endpoint enumeration returns only the devices in the asked states.
        /// </summary>
        public int CoreAudioEnum(int nStateMask) => Err(ERR_NOERROR);                          // the device list is fixed

        public int CoreAudioFree()
        {
            m_coreAudioVolumes.Clear();
            m_coreAudioMutes.Clear();
            return Err(ERR_NOERROR);
        }

        public int CoreAudioChannelCountGet(short nDataFlow, int nDeviceIndex, ref short nChannelsCount)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow)) return Err(ERR_INVALID_INDEX);
            nChannelsCount = 2;
            return Err(ERR_NOERROR);
        }

        public int CoreAudioChannelVolumeGet(short nDataFlow, int nDeviceIndex, short nChannel, short nScaleType, ref float fVolumeLevel)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow) || !IsStereoChannel(nChannel)) return Err(ERR_INVALID_INDEX);
            // nScaleType is ignored here. The level comes back exactly as it was set, and 0 before
            // any Set, rather than the device's current level as Windows reports it.
            m_coreAudioVolumes.TryGetValue(Key(nDataFlow, nDeviceIndex, nChannel), out fVolumeLevel);
            return Err(ERR_NOERROR);
        }

        public int CoreAudioChannelVolumeSet(short nDataFlow, int nDeviceIndex, short nChannel, short nScaleType, float fVolumeLevel)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow) || !IsStereoChannel(nChannel)) return Err(ERR_INVALID_INDEX);
            m_coreAudioVolumes[Key(nDataFlow, nDeviceIndex, nChannel)] = fVolumeLevel;
            return Err(ERR_NOERROR);
        }

        public int CoreAudioMasterVolumeGet(short nDataFlow, int nDeviceIndex, short nScaleType, ref float fVolumeLevel, ref float fLevelMinIndB, ref float fLevelMaxIndB, ref float fVolumeIncrementIndB)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow)) return Err(ERR_INVALID_INDEX);
            m_coreAudioVolumes.TryGetValue(Key(nDataFlow, nDeviceIndex, -1), out fVolumeLevel);
            // Windows reports an endpoint's real dB range and step; this stub gives 0 for the
            // minimum, the maximum and the increment.
            fLevelMinIndB = fLevelMaxIndB = fVolumeIncrementIndB = 0;
            return Err(ERR_NOERROR);
        }

        public int CoreAudioMasterVolumeSet(short nDataFlow, int nDeviceIndex, short nScaleType, float fVolumeLevel)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow)) return Err(ERR_INVALID_INDEX);
            m_coreAudioVolumes[Key(nDataFlow, nDeviceIndex, -1)] = fVolumeLevel;
            return Err(ERR_NOERROR);
        }

        public int CoreAudioMuteGet(short nDataFlow, int nDeviceIndex, ref bool bMute)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow)) return Err(ERR_INVALID_INDEX);
            m_coreAudioMutes.TryGetValue(Key(nDataFlow, nDeviceIndex, -1), out bMute);
            return Err(ERR_NOERROR);
        }

        public int CoreAudioMuteSet(short nDataFlow, int nDeviceIndex, bool bMute)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow)) return Err(ERR_INVALID_INDEX);
            m_coreAudioMutes[Key(nDataFlow, nDeviceIndex, -1)] = bMute;
            return Err(ERR_NOERROR);
        }

        // State 1 = active (as Windows' DEVICE_STATE_ACTIVE); type 0.
        public int CoreAudioStatusGet(short nDataFlow, int nDeviceIndex, ref int nStatus)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow)) return Err(ERR_INVALID_INDEX);
            nStatus = 1;
            return Err(ERR_NOERROR);
        }

        public int CoreAudioTypeGet(short nDataFlow, short nDeviceIndex, ref int nDeviceType)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow)) return Err(ERR_INVALID_INDEX);
            nDeviceType = 0;
            return Err(ERR_NOERROR);
        }

        /// <summary>
        /// Windows gives each endpoint its own id, but this stub builds one from index and data
        /// flow. For example, index 0 with flow 1 gives {00000000-0001-0000-0000-000000000000}.
        /// </summary>
        public uint CoreAudioGuidGetDotNet(short nDataFlow, int nDeviceIndex, char[] buffer, int nBufferSize)
            => IsWasapi(nDeviceIndex, nDataFlow) ? Text(buffer, nBufferSize, new Guid(nDeviceIndex, nDataFlow, 0, new byte[8]).ToString("B")) : (uint)Err(ERR_INVALID_INDEX);

        // Endpoint meters are not simulated: their peak is 0 and they send no notifications.
        public int CoreAudioVuMeterEnableNotifications(bool bEnable) => Err(ERR_NOERROR);

        public int CoreAudioVuMeterChannelPeakValueGet(short nDataFlow, int nDeviceIndex, short nChannel, ref float fPeakValue)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow) || !IsStereoChannel(nChannel)) return Err(ERR_INVALID_INDEX);
            fPeakValue = 0;
            return Err(ERR_NOERROR);
        }

        public int CoreAudioVuMeterMasterPeakValueGet(short nDataFlow, int nDeviceIndex, ref float fPeakValue)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow)) return Err(ERR_INVALID_INDEX);
            fPeakValue = 0;
            return Err(ERR_NOERROR);
        }

        // No jacks and no topology parts: counts are 0, any jack or part index is invalid.
        public int CoreAudioJackCountGet(short nDataFlow, int nDeviceIndex, ref short nJacksCount)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow)) return Err(ERR_INVALID_INDEX);
            nJacksCount = 0;
            return Err(ERR_NOERROR);
        }

        public int CoreAudioPartsCountGet(short nDataFlow, int nDeviceIndex, ref int nCount)
        {
            if (!IsWasapi(nDeviceIndex, nDataFlow)) return Err(ERR_INVALID_INDEX);
            nCount = 0;
            return Err(ERR_NOERROR);
        }

        public int CoreAudioJackDescriptorGet(short nDataFlow, int nDeviceIndex, short nJackIndex, ref KSJACK_DESCRIPTION_DLL desc) => Err(ERR_INVALID_INDEX);
        public uint CoreAudioPartsNameGetDotNet(short nDataFlow, int nDeviceIndex, int nPartIndex, char[] buffer, int nBufferSize) => (uint)Err(ERR_INVALID_INDEX);
        public int CoreAudioPartsChannelsCountGet(short nDataFlow, int nDeviceIndex, int nPartIndex, ref int nCount) => Err(ERR_INVALID_INDEX);
        public int CoreAudioPartsVolumeRangeGet(short nDataFlow, int nDeviceIndex, int nPartIndex, ref float fLevelMinIndB, ref float fLevelMaxIndB, ref float fVolumeIncrementIndB) => Err(ERR_INVALID_INDEX);
        public int CoreAudioPartsVolumeGet(short nDataFlow, int nDeviceIndex, int nPartIndex, short nScaleType, int nChannel, ref float fVolumeLevel) => Err(ERR_INVALID_INDEX);
        public int CoreAudioPartsVolumeSet(short nDataFlow, int nDeviceIndex, int nPartIndex, short nScaleType, int nChannel, float fVolumeLevel) => Err(ERR_INVALID_INDEX);
        public int CoreAudioPartsMuteGet(short nDataFlow, int nDeviceIndex, int nPartIndex, ref bool bHasMute, ref bool bMute) => Err(ERR_INVALID_INDEX);
        public int CoreAudioPartsMuteSet(short nDataFlow, int nDeviceIndex, int nPartIndex, bool bMute) => Err(ERR_INVALID_INDEX);
        public int CoreAudioCapturePartChannelCountGet(int nDeviceIndex, short nPartId, ref short nChannelsCount) => Err(ERR_INVALID_INDEX);
        public int CoreAudioCapturePartChannelVolumeGet(int nDeviceIndex, short nPartId, short nChannel, ref float fLevelIndB, ref float fRangeMinIndB, ref float fRangeMaxIndB, ref float fSteppingIndB) => Err(ERR_INVALID_INDEX);
        public int CoreAudioCapturePartChannelVolumeSet(int nDeviceIndex, short nPartId, short nChannel, float fLevelIndB) => Err(ERR_INVALID_INDEX);
        public int CoreAudioRenderPartChannelCountGet(int nDeviceIndex, short nPartId, ref short nChannelsCount) => Err(ERR_INVALID_INDEX);
        public int CoreAudioRenderPartChannelVolumeGet(int nDeviceIndex, short nPartId, short nChannel, ref float fLevelIndB, ref float fRangeMinIndB, ref float fRangeMaxIndB, ref float fSteppingIndB) => Err(ERR_INVALID_INDEX);
        public int CoreAudioRenderPartChannelVolumeSet(int nDeviceIndex, short nPartId, short nChannel, float fLevelIndB) => Err(ERR_INVALID_INDEX);
        public int CoreAudioRenderPartMuteGet(int nDeviceIndex, short nPartId, ref bool bMute) => Err(ERR_INVALID_INDEX);
        public int CoreAudioRenderPartMuteSet(int nDeviceIndex, short nPartId, bool bMute) => Err(ERR_INVALID_INDEX);

        // This process's audio session.
        public int CoreAudioSessionVolumeGet(ref float fVolumeLevel) { fVolumeLevel = m_fSessionVolume; return Err(ERR_NOERROR); }
        /// <summary>
        /// Session volume and mute are only stored here and are never read from or written to
        /// Windows. Before any Set, the volume reads 0 and mute reads false.
        /// </summary>
        public int CoreAudioSessionVolumeSet(float fVolumeLevel) { m_fSessionVolume = fVolumeLevel; return Err(ERR_NOERROR); }
        public int CoreAudioSessionMuteGet(ref bool bMute) { bMute = m_bSessionMute; return Err(ERR_NOERROR); }
        public int CoreAudioSessionMuteSet(bool bMute) { m_bSessionMute = bMute; return Err(ERR_NOERROR); }

        // Custom DSPs of a recorder: ids from 1 on, kept until freed; the effects themselves are not run.
        readonly HashSet<int> m_customDsps = new HashSet<int>();
        int m_nLastCustomDspId;

        int CustomDspAdd(short nRecorder)
        {
            if (Rec(nRecorder) == null) return Err(ERR_INVALID_INDEX);
            m_customDsps.Add(++m_nLastCustomDspId);
            Err(ERR_NOERROR);
            return m_nLastCustomDspId;
        }

        int CustomDspCheck(short nRecorder, int nIdDsp) => Err(Rec(nRecorder) != null && m_customDsps.Contains(nIdDsp) ? ERR_NOERROR : ERR_INVALID_INDEX);

        /// <summary>
        /// strPathname is not opened or checked, so any path gets a new id as long as the recorder
        /// exists. No DSP code is loaded.
        /// </summary>
        public int CustomDspExternalLoad(short nRecorder, string strPathname) => CustomDspAdd(nRecorder);
        public int CustomDspInternalLoad(short nRecorder) => CustomDspAdd(nRecorder);

        public int CustomDspFree(short nRecorder, int nIdDsp)
        {
            if (CustomDspCheck(nRecorder, nIdDsp) != ERR_NOERROR) return ERR_INVALID_INDEX;
            m_customDsps.Remove(nIdDsp);
            return ERR_NOERROR;
        }

        public int CustomDspEnable(short nRecorder, int nIdDsp, bool bEnable, int nUserData, int nPriority) => CustomDspCheck(nRecorder, nIdDsp);
        public int CustomDspExternalEditorGetInfo(short nRecorder, int nIdDsp, IntPtr pInfo) => CustomDspCheck(nRecorder, nIdDsp);
        public int CustomDspExternalEditorShow(short nRecorder, int nIdDsp, bool bShow, IntPtr hWndParent, int nLeft, int nTop) => CustomDspCheck(nRecorder, nIdDsp);
        public int CustomDspExternalGetParameters(short nRecorder, int nIdDsp, IntPtr pParameters) => CustomDspCheck(nRecorder, nIdDsp);
        public int CustomDspExternalSetParameters(short nRecorder, int nIdDsp, IntPtr pParameters) => CustomDspCheck(nRecorder, nIdDsp);
        public int CustomDspExternalSendCommand(short nRecorder, int nIdDsp, IntPtr hWndParent, string strCommand) => CustomDspCheck(nRecorder, nIdDsp);
        public int CustomDspExternalSetFunction(short nRecorder, int nIdDsp, short nFunctionType, string strFunctionName) => CustomDspCheck(nRecorder, nIdDsp);
        public int CustomDspInternalSetFunction(short nRecorder, int nIdDsp, IntPtr function) => CustomDspCheck(nRecorder, nIdDsp);
        public int CustomDspUseFloatSamples(short nRecorder, bool bUseFloatSamples) => Err(ERR_NOERROR);

        // Downloader (addressed by the control handle): sessions get ids from 1 on and keep their destination path
        // until stopped; nothing is transferred.
        readonly Dictionary<int, string> m_downloadSessions = new Dictionary<int, string>();
        int m_nLastDownloadSessionId;

        int DownloadSessionAdd(string strDestinationPath)
        {
            m_downloadSessions[++m_nLastDownloadSessionId] = strDestinationPath;
            Err(ERR_NOERROR);
            return m_nLastDownloadSessionId;
        }

        public int DownloaderCreate(IntPtr hWndCtrl, int nTimeoutConnectionInMs, int nTimeoutDataInMs) => Err(ERR_NOERROR);
        public int DownloaderSetTimeouts(IntPtr hWndCtrl, int nTimeoutConnectionInMs, int nTimeoutDataInMs) => Err(ERR_NOERROR);
        public int DownloaderEnableParallelDownload(IntPtr hWndCtrl, bool bEnableParallelDownload) => Err(ERR_NOERROR);
        public short DownloaderLastFileExceptionGet(IntPtr hWndCtrl) => 0;

        public int DownloaderDestroy(IntPtr hWndCtrl)
        {
            m_downloadSessions.Clear();
            return Err(ERR_NOERROR);
        }

        public int DownloaderSessionDataSizeGet(IntPtr hWndCtrl, string strURL, string strUsername, string strPassword, ref int nDataSize, ref int nSdkError, ref string strExtendedErrorMsg)
        {
            // No request is sent to strURL. Every URL reports size 0 and no error, and the
            // username and password are unused.
            nDataSize = 0;
            nSdkError = 0;
            strExtendedErrorMsg = "";
            return Err(ERR_NOERROR);
        }

        public int DownloaderSessionStartToFile(IntPtr hWndCtrl, string strURL, string strUsername, string strPassword, string strDestinationPath, bool bDisableCache) => DownloadSessionAdd(strDestinationPath);
        /// <summary>
        /// pBuffer is never written. The session only gets an id, with an empty path.
        /// </summary>
        public int DownloaderSessionStartToMemory(IntPtr hWndCtrl, string strURL, string strUsername, string strPassword, char[] pBuffer, int nBufferLength, bool bDisableCache) => DownloadSessionAdd("");
        public int DownloaderSessionStop(IntPtr hWndCtrl, int nSessionId) => Err(m_downloadSessions.Remove(nSessionId) ? ERR_NOERROR : ERR_INVALID_INDEX);

        public uint DownloaderSessionPathnameGetDotNet(IntPtr hWndCtrl, int nSessionId, char[] buffer, int nBufferSize)
            => m_downloadSessions.TryGetValue(nSessionId, out string strPath) ? Text(buffer, nBufferSize, strPath) : (uint)Err(ERR_INVALID_INDEX);
    }
}
