/*
 * Declares the COM-visible contract for listing audio endpoint devices and reading or changing
 * their volume, mute, channels, jacks, parts and peak meters. Most calls pick a device by a
 * data-flow value plus an integer index, return an enumErrorCodes status, and hand results back
 * through ref parameters. Name, part-name and GUID lookups return a string instead. Capture and
 * render parts each have their own method group keyed by a part enum. The Parts* group addresses
 * parts by data flow and an integer part index.
 */
using System.Runtime.InteropServices;


namespace AudioSoundRecorderApi
{
    /// <summary>
    /// COM clients bind to this fixed interface GUID, and early-bound callers also depend on the
    /// order of the members below, so changing either breaks existing clients.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("39E36821-00A6-4E59-A80B-D11241327A49")]
    public
    interface    ICoreAudioDevicesMan
    {
        /// <summary>
        /// Capture-part calls take a device index and a capture part enum with no data-flow
        /// argument; the render-part group further down follows the same pattern with its own enum.
        /// </summary>
        enumErrorCodes CapturePartChannelCountGet(int nDeviceIndex, enumCoreAudioCaptureParts nPartId, ref short nChannelsCount);
        /// <summary>
        /// The getter returns four dB values through ref: the current level, the minimum, the
        /// maximum and the step. The setter takes only a dB level, so the getter is where a caller
        /// learns the valid range.
        /// </summary>
        enumErrorCodes CapturePartChannelVolumeGet(int nDeviceIndex, enumCoreAudioCaptureParts nPartId, short nChannel, ref float fLevelIndB, ref float fRangeMinIndB, ref float fRangeMaxIndB, ref float fSteppingIndB);
        enumErrorCodes CapturePartChannelVolumeSet(int nDeviceIndex, enumCoreAudioCaptureParts nPartId, short nChannel, float fLevelIndB);
        enumErrorCodes ChannelCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref short nChannelsCount);
        /// <summary>
        /// A scale selector lets the same float be read or written in whichever enumVolumeScales
        /// unit the caller picks.
        /// </summary>
        enumErrorCodes ChannelVolumeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, short nChannel, enumVolumeScales nScaleType, ref float fVolumeLevel);
        enumErrorCodes ChannelVolumeSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, short nChannel, enumVolumeScales nScaleType, float fVolumeLevel);
        enumErrorCodes CountGet(enumCoreAudioDataFlows nDataFlow, ref short nDevicesCount);
        /// <summary>
        /// The getter writes into nDeviceIndex the same index that the other device methods accept.
        /// </summary>
        enumErrorCodes DefaultGet(enumCoreAudioDataFlows nDataFlow, enumCoreAudioRoles nRole, ref int nDeviceIndex);
        enumErrorCodes DefaultSet(enumCoreAudioDataFlows nDataFlow, enumCoreAudioRoles nRole, int nDeviceIndex);
        /// <summary>
        /// Returns the requested kind of name as a string, so this call cannot report a failure
        /// through enumErrorCodes.
        /// </summary>
        string         DescGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, enumCoreAudioDeviceNames nTypeOfName);
        void           DisplaySoundApplet(string strOptionalParams);
        enumErrorCodes Enum(enumCoreAudioDeviceStates nStateMask);
        void           Free();
        enumErrorCodes JackCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref short nJacksCount);
        /// <summary>
        /// COM clients cannot see this overload, which fills the managed KSJACK_DESCRIPTION. COM
        /// callers reach only the overload below, which fills the wrapper's KSJACK_DESCRIPTION_DLL
        /// type.
        /// </summary>
        [ComVisible    (false)]
        enumErrorCodes JackDescriptorGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, short nJackIndex, ref KSJACK_DESCRIPTION desc);
        enumErrorCodes JackDescriptorGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, short nJackIndex, ref AdjMmsEngWrapper.KSJACK_DESCRIPTION_DLL desc);
        /// <summary>
        /// One call gives the level in the chosen scale and also the device's dB floor, ceiling and
        /// increment.
        /// </summary>
        enumErrorCodes MasterVolumeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, enumVolumeScales nScaleType, ref float fVolumeLevel, ref float fLevelMinIndB, ref float fLevelMaxIndB, ref float fVolumeIncrementIndB);
        enumErrorCodes MasterVolumeSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, enumVolumeScales nScaleType, float fVolumeLevel);
        enumErrorCodes MuteGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref bool bMute);
        enumErrorCodes MuteSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, bool bMute);
        enumErrorCodes RenderPartChannelCountGet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, ref short nChannelsCount);
        enumErrorCodes RenderPartChannelVolumeGet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, short nChannel, ref float fLevelIndB, ref float fRangeMinIndB, ref float fRangeMaxIndB, ref float fSteppingIndB);
        enumErrorCodes RenderPartChannelVolumeSet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, short nChannel, float fLevelIndB);
        enumErrorCodes RenderPartMuteGet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, ref bool bMute);
        enumErrorCodes RenderPartMuteSet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, bool bMute);
        enumErrorCodes StatusGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref enumCoreAudioDeviceStates nStatus);
        enumErrorCodes TypeGet(enumCoreAudioDataFlows nDataFlow, short nDeviceIndex, ref enumCoreAudioDeviceTypes nDeviceType);
        enumErrorCodes VuMeterChannelPeakValueGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, short nChannel, ref float fPeakValue);
        /// <summary>
        /// Notifications are switched on or off for all devices at once, since this method takes no
        /// device argument.
        /// </summary>
        enumErrorCodes VuMeterEnableNotifications(bool bEnable);
        enumErrorCodes VuMeterMasterPeakValueGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref float fPeakValue);
        string GuidGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex);

        /// <summary>
        /// The session group takes no data flow or device index.
        /// </summary>
        enumErrorCodes SessionVolumeGet(ref float fVolumeLevel);
        enumErrorCodes SessionVolumeSet(float fVolumeLevel);
        enumErrorCodes SessionMuteGet(ref bool bMute);
        enumErrorCodes SessionMuteSet(bool bMute);
        enumErrorCodes PartsCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref int nCount);
        string PartsNameGet (enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex);
        enumErrorCodes PartsChannelsCountGet (enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, ref int nCount);
        enumErrorCodes PartsVolumeRangeGet (enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, ref float fLevelMinIndB, ref float fLevelMaxIndB, ref float fVolumeIncrementIndB);
        enumErrorCodes PartsVolumeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, enumVolumeScales nScaleType, int nChannel, ref float fVolumeLevel);
        enumErrorCodes PartsVolumeSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, enumVolumeScales nScaleType, int nChannel, float fVolumeLevel);
        /// <summary>
        /// Returns two flags through ref: whether the part has a mute control at all, and its
        /// current mute state.
        /// </summary>
        enumErrorCodes PartsMuteGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, ref bool bHasMute, ref bool bMute);
        enumErrorCodes PartsMuteSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, bool bMute);
    }
}
