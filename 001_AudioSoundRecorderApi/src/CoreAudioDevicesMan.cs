/*
 * Wraps the engine's Core Audio calls for endpoints, their channels, parts and jacks, the session
 * volume and the peak meters. Each method forwards its arguments to the parent recorder's DJ
 * object, narrowing enum arguments to short, or to int for the state mask. The numeric result is
 * cast to enumErrorCodes and stored in the parent's shared m_errorLast, and most methods also
 * return it. Results come back through ref parameters, and string getters return text instead.
 * Init must have set the parent before any other call, because every method dereferences it.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// Core Audio endpoints; indexes are per data flow and match the WASAPI device indexes.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("8FA6D0A4-C446-4B32-99CD-F50F603B0FC2"), ProgId("AudioSoundRecorderApi.CoreAudioDevicesMan.4")]
    public class CoreAudioDevicesMan : ICoreAudioDevicesMan
    {
        // pointer to main parent object aka "this"
        private AudioSoundRecorderApiObj m_recorder = null;

        // Construction
        public CoreAudioDevicesMan()
        {
        }

        // init
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            // save the parameter
            m_recorder = sender;
        }

        /// <summary>
        /// Fills nChannelsCount for one capture part of the device. nPartId is sent as its short
        /// value, so the enum members must carry the engine's part codes.
        /// </summary>
        public enumErrorCodes CapturePartChannelCountGet(int nDeviceIndex, enumCoreAudioCaptureParts nPartId, ref short nChannelsCount)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioCapturePartChannelCountGet(nDeviceIndex, (short)nPartId, ref nChannelsCount);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Passes all four ref floats straight through, so whatever the engine writes lands in the
        /// caller's variables: the channel's level, its dB range and its step size.
        /// </summary>
        public enumErrorCodes CapturePartChannelVolumeGet(int nDeviceIndex, enumCoreAudioCaptureParts nPartId, short nChannel, ref float fLevelIndB, ref float fRangeMinIndB, ref float fRangeMaxIndB, ref float fSteppingIndB)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioCapturePartChannelVolumeGet(nDeviceIndex, (short)nPartId, nChannel, ref fLevelIndB, ref fRangeMinIndB, ref fRangeMaxIndB, ref fSteppingIndB);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Sets one capture-part channel to a level given in dB. The outcome is reported only
        /// through the returned and stored error code.
        /// </summary>
        public enumErrorCodes CapturePartChannelVolumeSet(int nDeviceIndex, enumCoreAudioCaptureParts nPartId, short nChannel, float fLevelIndB)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioCapturePartChannelVolumeSet(nDeviceIndex, (short)nPartId, nChannel, fLevelIndB);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Unlike the part methods, this takes a data flow first, because device indexes are
        /// counted per flow, and the same number can name different devices for render and capture.
        /// </summary>
        public enumErrorCodes ChannelCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref short nChannelsCount)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioChannelCountGet((short)nDataFlow, nDeviceIndex, ref nChannelsCount);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// nScaleType only chooses the scale in which fVolumeLevel is expressed. Any conversion
        /// between scales is done by the engine, not here.
        /// </summary>
        public enumErrorCodes ChannelVolumeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, short nChannel, enumVolumeScales nScaleType, ref float fVolumeLevel)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioChannelVolumeGet((short)nDataFlow, nDeviceIndex, nChannel, (short)nScaleType, ref fVolumeLevel);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Writes the channel level in the chosen scale. The caller must use the same scale
        /// convention as the matching getter.
        /// </summary>
        public enumErrorCodes ChannelVolumeSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, short nChannel, enumVolumeScales nScaleType, float fVolumeLevel)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioChannelVolumeSet((short)nDataFlow, nDeviceIndex, nChannel, (short)nScaleType, fVolumeLevel);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Fills nDevicesCount for a single data flow. The device indexes used by the other methods
        /// for that flow are counted in the same enumeration.
        /// </summary>
        public enumErrorCodes CountGet(enumCoreAudioDataFlows nDataFlow, ref short nDevicesCount)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioCountGet((short)nDataFlow, ref nDevicesCount);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Returns, through nDeviceIndex, the default device for one role within one data flow.
        /// </summary>
        public enumErrorCodes DefaultGet(enumCoreAudioDataFlows nDataFlow, enumCoreAudioRoles nRole, ref int nDeviceIndex)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioDefaultGet((short)nDataFlow, (short)nRole, ref nDeviceIndex);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Makes nDeviceIndex the default for the given role and flow. The other roles are not
        /// touched by this call.
        /// </summary>
        public enumErrorCodes DefaultSet(enumCoreAudioDataFlows nDataFlow, enumCoreAudioRoles nRole, int nDeviceIndex)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioDefaultSet((short)nDataFlow, (short)nRole, nDeviceIndex);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// The engine writes up to 1024 chars into the buffer. On success, trailing NULs and then
        /// surrounding whitespace are removed. For example, " Speakers\0\0…" becomes "Speakers". On
        /// any nonzero code the error is stored and "" is returned.
        /// </summary>
        public string DescGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, enumCoreAudioDeviceNames nTypeOfName)
        {
            char[] tChars = new char[1024];
            uint nErrorCode = m_recorder.DJ.CoreAudioDescGetDotNet((short)nDataFlow, nDeviceIndex, (short)nTypeOfName, tChars, 1024);
            if (0 == nErrorCode)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string(tChars).TrimEnd('\0').Trim();
            }

            m_recorder.m_errorLast = (enumErrorCodes)nErrorCode;
            return "";
        }

        /// <summary>
        /// Returns nothing, so the caller can learn the outcome only from the parent's m_errorLast.
        /// strOptionalParams goes to the engine unchanged.
        /// </summary>
        public void DisplaySoundApplet(string strOptionalParams)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioDisplaySoundApplet(strOptionalParams);
        }

        /// <summary>
        /// The state mask is cast to int rather than short, so flag values above the short range
        /// reach the engine intact.
        /// </summary>
        public enumErrorCodes Enum(enumCoreAudioDeviceStates nStateMask)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioEnum((int)nStateMask);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Like DisplaySoundApplet, this records its result only in m_errorLast.
        /// </summary>
        public void Free()
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioFree();
        }

        /// <summary>
        /// Fills nJacksCount for the device. A jack index passed to JackDescriptorGet refers to a
        /// jack within this count.
        /// </summary>
        public enumErrorCodes JackCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref short nJacksCount)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioJackCountGet((short)nDataFlow, nDeviceIndex, ref nJacksCount);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Kept out of COM by ComVisible(false). Callers that need the jack data use the overload
        /// that takes KSJACK_DESCRIPTION_DLL.
        /// </summary>
        [ComVisible(false)]
        public enumErrorCodes JackDescriptorGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, short nJackIndex, ref KSJACK_DESCRIPTION desc)
        {
            // KSJACK_DESCRIPTION carries no field of its own, so nothing is copied back
            AdjMmsEngWrapper.KSJACK_DESCRIPTION_DLL descDll = new AdjMmsEngWrapper.KSJACK_DESCRIPTION_DLL();
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioJackDescriptorGet((short)nDataFlow, nDeviceIndex, nJackIndex, ref descDll);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// The struct is passed by ref to the engine, so the caller's own KSJACK_DESCRIPTION_DLL is
        /// filled in place.
        /// </summary>
        public enumErrorCodes JackDescriptorGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, short nJackIndex, ref AdjMmsEngWrapper.KSJACK_DESCRIPTION_DLL desc)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioJackDescriptorGet((short)nDataFlow, nDeviceIndex, nJackIndex, ref desc);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Returns the master level in the requested scale, together with the dB minimum, maximum
        /// and increment, in a single call.
        /// </summary>
        public enumErrorCodes MasterVolumeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, enumVolumeScales nScaleType, ref float fVolumeLevel, ref float fLevelMinIndB, ref float fLevelMaxIndB, ref float fVolumeIncrementIndB)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioMasterVolumeGet((short)nDataFlow, nDeviceIndex, (short)nScaleType, ref fVolumeLevel, ref fLevelMinIndB, ref fLevelMaxIndB, ref fVolumeIncrementIndB);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Sets the master level. fVolumeLevel is read in the scale given by nScaleType.
        /// </summary>
        public enumErrorCodes MasterVolumeSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, enumVolumeScales nScaleType, float fVolumeLevel)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioMasterVolumeSet((short)nDataFlow, nDeviceIndex, (short)nScaleType, fVolumeLevel);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Reads the endpoint's mute flag for the given flow into bMute.
        /// </summary>
        public enumErrorCodes MuteGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref bool bMute)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioMuteGet((short)nDataFlow, nDeviceIndex, ref bMute);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Mutes or unmutes the whole endpoint for the given flow.
        /// </summary>
        public enumErrorCodes MuteSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, bool bMute)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioMuteSet((short)nDataFlow, nDeviceIndex, bMute);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// The render-side counterpart of CapturePartChannelCountGet. It takes
        /// enumCoreAudioRenderParts and has no data-flow argument.
        /// </summary>
        public enumErrorCodes RenderPartChannelCountGet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, ref short nChannelsCount)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioRenderPartChannelCountGet(nDeviceIndex, (short)nPartId, ref nChannelsCount);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Has the same ref-passing shape as the capture version: the level, range and step, all in
        /// dB, are written directly into the caller's floats.
        /// </summary>
        public enumErrorCodes RenderPartChannelVolumeGet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, short nChannel, ref float fLevelIndB, ref float fRangeMinIndB, ref float fRangeMaxIndB, ref float fSteppingIndB)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioRenderPartChannelVolumeGet(nDeviceIndex, (short)nPartId, nChannel, ref fLevelIndB, ref fRangeMinIndB, ref fRangeMaxIndB, ref fSteppingIndB);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Sets one render-part channel level in dB.
        /// </summary>
        public enumErrorCodes RenderPartChannelVolumeSet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, short nChannel, float fLevelIndB)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioRenderPartChannelVolumeSet(nDeviceIndex, (short)nPartId, nChannel, fLevelIndB);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Render parts expose a mute flag through this pair. The capture-part methods shown here
        /// have no mute counterpart.
        /// </summary>
        public enumErrorCodes RenderPartMuteGet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, ref bool bMute)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioRenderPartMuteGet(nDeviceIndex, (short)nPartId, ref bMute);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Sets the render part's mute flag and stores the engine's result code.
        /// </summary>
        public enumErrorCodes RenderPartMuteSet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, bool bMute)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioRenderPartMuteSet(nDeviceIndex, (short)nPartId, bMute);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// An enum cannot be passed by ref as an int, so the value is copied into an int, sent both
        /// in and out, and cast back. State values the enum does not name still arrive as their raw
        /// numbers.
        /// </summary>
        public enumErrorCodes StatusGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref enumCoreAudioDeviceStates nStatus)
        {
            int nValue = (int)nStatus;
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioStatusGet((short)nDataFlow, nDeviceIndex, ref nValue);
            nStatus = (enumCoreAudioDeviceStates)nValue;

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Uses the same int round-trip as StatusGet. This is the only method in the class that
        /// takes the device index as a short.
        /// </summary>
        public enumErrorCodes TypeGet(enumCoreAudioDataFlows nDataFlow, short nDeviceIndex, ref enumCoreAudioDeviceTypes nDeviceType)
        {
            int nValue = (int)nDeviceType;
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioTypeGet((short)nDataFlow, nDeviceIndex, ref nValue);
            nDeviceType = (enumCoreAudioDeviceTypes)nValue;

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Reads the current peak of one channel. Repeated calls give momentary values, not an
        /// accumulated maximum.
        /// </summary>
        public enumErrorCodes VuMeterChannelPeakValueGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, short nChannel, ref float fPeakValue)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioVuMeterChannelPeakValueGet((short)nDataFlow, nDeviceIndex, nChannel, ref fPeakValue);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Turns peak notifications on or off engine-wide; no device or flow is given.
        /// </summary>
        public enumErrorCodes VuMeterEnableNotifications(bool bEnable)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioVuMeterEnableNotifications(bEnable);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Reads the peak of the whole endpoint rather than of a single channel.
        /// </summary>
        public enumErrorCodes VuMeterMasterPeakValueGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref float fPeakValue)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioVuMeterMasterPeakValueGet((short)nDataFlow, nDeviceIndex, ref fPeakValue);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Uses the same 1024-char buffer, trimming and "" on failure as DescGet, but returns the
        /// device's GUID text.
        /// </summary>
        public string GuidGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex)
        {
            char[] tChars = new char[1024];
            uint nErrorCode = m_recorder.DJ.CoreAudioGuidGetDotNet((short)nDataFlow, nDeviceIndex, tChars, 1024);
            if (0 == nErrorCode)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string(tChars).TrimEnd('\0').Trim();
            }

            m_recorder.m_errorLast = (enumErrorCodes)nErrorCode;
            return "";
        }

        /// <summary>
        /// The session methods take no device or flow. They act on the audio session as the engine
        /// defines it.
        /// </summary>
        public enumErrorCodes SessionVolumeGet(ref float fVolumeLevel)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioSessionVolumeGet(ref fVolumeLevel);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Sets the session level from a float. No scale argument is given, unlike the endpoint
        /// methods.
        /// </summary>
        public enumErrorCodes SessionVolumeSet(float fVolumeLevel)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioSessionVolumeSet(fVolumeLevel);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Reads the session mute flag into bMute.
        /// </summary>
        public enumErrorCodes SessionMuteGet(ref bool bMute)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioSessionMuteGet(ref bMute);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Mutes or unmutes the session.
        /// </summary>
        public enumErrorCodes SessionMuteSet(bool bMute)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioSessionMuteSet(bMute);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Fills nCount with the number of parts of the device. It takes int ref, unlike the short
        /// counts used elsewhere.
        /// </summary>
        public enumErrorCodes PartsCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref int nCount)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioPartsCountGet((short)nDataFlow, nDeviceIndex, ref nCount);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Returns the name of the part at nPartIndex through the same buffer-and-trim path as
        /// DescGet.
        /// </summary>
        public string PartsNameGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex)
        {
            char[] tChars = new char[1024];
            uint nErrorCode = m_recorder.DJ.CoreAudioPartsNameGetDotNet((short)nDataFlow, nDeviceIndex, nPartIndex, tChars, 1024);
            if (0 == nErrorCode)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string(tChars).TrimEnd('\0').Trim();
            }

            m_recorder.m_errorLast = (enumErrorCodes)nErrorCode;
            return "";
        }

        /// <summary>
        /// Fills nCount with the channel count of one part, addressed by its index and not by a
        /// part enum.
        /// </summary>
        public enumErrorCodes PartsChannelsCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, ref int nCount)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioPartsChannelsCountGet((short)nDataFlow, nDeviceIndex, nPartIndex, ref nCount);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Returns only the dB range and increment of the part, without the current level.
        /// </summary>
        public enumErrorCodes PartsVolumeRangeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, ref float fLevelMinIndB, ref float fLevelMaxIndB, ref float fVolumeIncrementIndB)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioPartsVolumeRangeGet((short)nDataFlow, nDeviceIndex, nPartIndex, ref fLevelMinIndB, ref fLevelMaxIndB, ref fVolumeIncrementIndB);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Here the channel is an int, while the endpoint and part-id methods take a short channel.
        /// </summary>
        public enumErrorCodes PartsVolumeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, enumVolumeScales nScaleType, int nChannel, ref float fVolumeLevel)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioPartsVolumeGet((short)nDataFlow, nDeviceIndex, nPartIndex, (short)nScaleType, nChannel, ref fVolumeLevel);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Writes the part's level for one channel in the given scale.
        /// </summary>
        public enumErrorCodes PartsVolumeSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, enumVolumeScales nScaleType, int nChannel, float fVolumeLevel)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioPartsVolumeSet((short)nDataFlow, nDeviceIndex, nPartIndex, (short)nScaleType, nChannel, fVolumeLevel);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// bHasMute reports whether the part supports muting at all. bMute is the current state and
        /// is meaningful only when bHasMute is true.
        /// </summary>
        public enumErrorCodes PartsMuteGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, ref bool bHasMute, ref bool bMute)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioPartsMuteGet((short)nDataFlow, nDeviceIndex, nPartIndex, ref bHasMute, ref bMute);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Sets the part's mute flag and stores the result in m_errorLast.
        /// </summary>
        public enumErrorCodes PartsMuteSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, bool bMute)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CoreAudioPartsMuteSet((short)nDataFlow, nDeviceIndex, nPartIndex, bMute);

            return m_recorder.m_errorLast;
        }
    }
}
