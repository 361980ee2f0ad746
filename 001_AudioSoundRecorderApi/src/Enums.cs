/*
 * Declares the integer-backed enumerations that the recorder API exchanges with its engine and
 * stores in its settings structs. Where members have explicit values, the numbers are the ones
 * passed as plain integers: WASAPIMan casts a device type or channel mode to short, and casts the
 * engine's result back to enumErrorCodes. Members without values are numbered by position from 0.
 * Many types declare no members at all, so fields of those types carry only raw numbers.
 */
namespace AudioSoundRecorderApi
{
    // Error codes returned by the engine: 0 is the only success value, every error is negative.
    public enum enumErrorCodes
    {
        /// <summary>
        /// Callers compare against ERR_NOERROR. Any other number is a failure, including one with
        /// no member here; it still converts, keeps its value and prints as digits.
        /// </summary>
        ERR_NOERROR = 0,
        DriverListIsEmpty = -1,
        ERR_ALREADY_INITIALIZED = -2,
        ERR_INVALID_FORMAT = -3,
        ERR_INVALID_WINDOW = -4,
        ERR_INVALID_INDEX = -5,
    }

    // Values are the engine's format ids (hard-coded ids in Encode*.cs: WMA 3, OGG 4, PAF 10,
    // SVX 11, NIST 12, VOC 14, W64 15, PVF 16, RAW 18, MP2 20, OPUS 21).
    public enum enumEncodingFormats
    {
        /// <summary>
        /// The numbers listed above are missing because those formats have no member here. Casting
        /// one of them, for example 3, gives a value with no name. The gaps also rule out using
        /// these values as array indices.
        /// </summary>
        ENCODING_FORMAT_WAV = 1,
        ENCODING_FORMAT_MP3 = 2,
        ENCODING_FORMAT_AIFF = 5,
        ENCODING_FORMAT_AU = 6,
        ENCODING_FORMAT_CAF = 7,
        ENCODING_FORMAT_FLAC = 8,
        ENCODING_FORMAT_IRCAM = 9,
        ENCODING_FORMAT_AAC = 13,
        ENCODING_FORMAT_AACPLUS = 17,
    }

    // Feedback 0 (the VU meter) needs no window, like the spectrum.
    public enum enumFeedbacks
    {
        FBK_VUMETER = 0,
        FBK_SPECTRUM = 1,
        FBK_OSCILLOSCOPE = 2,
        FBK_SPECTR_ENH = 3,
    }

    public enum enumDriverTypes
    {
        /// <summary>
        /// DirectSound is 0, so a zeroed field of this type already selects it.
        /// </summary>
        DirectSound = 0,
        WASAPI = 1,
        ASIO = 2,
    }

    public enum enumRecorderStates
    {
        /// <summary>
        /// Listening is the only member and it is 1, so default(enumRecorderStates) is 0, a value
        /// with no name.
        /// </summary>
        Listening = 1,
    }

    public enum enumVolumeScales
    {
        /// <summary>
        /// As with enumRecorderStates, 0 has no name here, so a zeroed field is not
        /// LogarithmicDecibel.
        /// </summary>
        LogarithmicDecibel = 1,
    }

    public enum enumWasapiDeviceTypes
    {
        /// <summary>
        /// WASAPIMan passes these as short, so Capture reaches the engine as 1 and Loopback as 2.
        /// No member is 0.
        /// </summary>
        Capture = 1,
        Loopback = 2,
    }

    public enum enumCoreAudioDataFlows
    {
        /// <summary>
        /// These match the numbers of enumWasapiDeviceTypes, so a cast between the two maps Capture
        /// to Capture and Loopback to Loopback.
        /// </summary>
        Capture = 1,
        Loopback = 2,
    }

    public enum enumCoreAudioRoles
    {
        Multimedia = 1,
    }

    public enum enumWasapiChannelModes
    {
        /// <summary>
        /// Stereo is 0 and is also the default value; DeviceStartShared sends it as short 0.
        /// </summary>
        Stereo = 0,
    }

    public enum enumAsioChannelModes
    {
        Stereo = 0,
    }

    public enum enumResampleModes
    {
        /// <summary>
        /// With no explicit values, RESAMPLE_MODE_NATIVE_FORMAT is 0 and
        /// RESAMPLE_MODE_CUSTOM_FORMAT is 1.
        /// </summary>
        RESAMPLE_MODE_NATIVE_FORMAT,
        RESAMPLE_MODE_CUSTOM_FORMAT,
    }

    public enum enumEventTypesRec
    {
        /// <summary>
        /// Positions set the numbers: EVENT_TYPE_RECORDER is 0, EVENT_TYPE_REC_SOUND_DONE is 1, and
        /// so on up to EVENT_TYPE_REC_DOWNLOADER at 26. Inserting or reordering a member renumbers
        /// every member after it.
        /// </summary>
        EVENT_TYPE_RECORDER,
        EVENT_TYPE_REC_SOUND_DONE,
        EVENT_TYPE_REC_SOUND_STATUS_CHANGED,
        EVENT_TYPE_REC_WAVE_SEL_CHANGED,
        EVENT_TYPE_REC_WAVE_RANGE_CHANGED,
        EVENT_TYPE_REC_WAVE_WIDTH_CHANGED,
        EVENT_TYPE_REC_WAVE_MOUSE,
        EVENT_TYPE_REC_WAVE_VERT_LINE_MOVED,
        EVENT_TYPE_REC_WAVE_VERT_LINE_REACHED,
        EVENT_TYPE_REC_WAVE_PAINT_DONE,
        EVENT_TYPE_REC_WAVE_SCROLL_MOUSE,
        EVENT_TYPE_REC_WAVE_SCROLL_MANUAL,
        EVENT_TYPE_REC_WAVE_HORZ_LINE_MOVED,
        EVENT_TYPE_REC_WAVE_HORZ_LINE_REACHED,
        EVENT_TYPE_REC_WAVE_HORZ_LINE_LEAVED,
        EVENT_TYPE_REC_WAVE_RANGE_REACHED,
        EVENT_TYPE_REC_WAVE_RANGE_LEAVED,
        EVENT_TYPE_REC_WAVE_ITEM_CLICK,
        EVENT_TYPE_REC_WAVE_ITEM_DBL_CLICK,
        EVENT_TYPE_REC_VU_METER,
        EVENT_TYPE_REC_COREAUDIO,
        EVENT_TYPE_REC_WAVE_SPECTRAL_START,
        EVENT_TYPE_REC_WAVE_SPECTRAL_DONE,
        EVENT_TYPE_REC_DEVICE_CHANGE,
        EVENT_TYPE_REC_ZIP_PERC,
        EVENT_TYPE_REC_WAVEFORM_VALUE,
        EVENT_TYPE_REC_DOWNLOADER,
    }

    public enum enumCommonDialogInfo
    {
        /// <summary>
        /// These run 0 to 5 in the order written.
        /// </summary>
        COMMON_DLG_FULLPATHNAME,
        COMMON_DLG_PATH,
        COMMON_DLG_FILENAME,
        COMMON_DLG_FILENAME_NOEXT,
        COMMON_DLG_EXT,
        COMMON_DLG_FILTER_INDEX,
    }

    public enum enumAcmEncodeModes
    {
        /// <summary>
        /// ACM_ENCODE_USE_CODEC_INDEX is 0 and ACM_ENCODE_USE_WAV_FORMAT is 1.
        /// </summary>
        ACM_ENCODE_USE_CODEC_INDEX,
        ACM_ENCODE_USE_WAV_FORMAT,
    }

    // Encoders: only the default mode of each is named
    public enum enumWavEncodeModes { WAV_ENCODE_PCM_S16 }
    /// <summary>
    /// Each of these one-member types gives its member the value 0, which is also what a new or
    /// zeroed field of the type holds.
    /// </summary>
    public enum enumAIFFEncodeModes { AIFF_ENCODE_PCM_S16 }
    public enum enumAUEncodeModes { AU_ENCODE_PCM_S16 }
    public enum enumCAFEncodeModes { CAF_ENCODE_PCM_S16 }
    public enum enumFLACEncodeModes { FLAC_ENCODE_PCM_S16 }
    public enum enumIRCAMEncodeModes { IRCAM_ENCODE_PCM_S16 }
    public enum enumNISTEncodeModes { NIST_ENCODE_PCM_S16 }
    public enum enumPAFEncodeModes { PAF_ENCODE_PCM_S16 }
    public enum enumPVFEncodeModes { PVF_ENCODE_PCM_S16 }
    public enum enumRAWEncodeModes { RAW_ENCODE_PCM_S16 }
    public enum enumSVXEncodeModes { SVX_ENCODE_PCM_S16 }
    public enum enumVOCEncodeModes { VOC_ENCODE_PCM_S16 }
    public enum enumAacEncodeModes { AAC_ENCODE_VBR_QUALITY }
    public enum enumAacPlusEncodeModes { AACPLUS_ENCODE_MPEG4_HE }
    public enum enumMp2EncodeModes { MP2_ENCODE_CBR }
    public enum enumMp3EncodeModes { MP3_ENCODE_PRESETS }
    public enum enumMp3EncodePresets { MP3_PRESET_STANDARD }
    public enum enumOggEncodeModes { OGG_ENCODE_QUALITY }
    public enum enumWmaEncodeModes { WMA_ENCODE_VBR_QUALITY }
    /// <summary>
    /// These three declare no members; a variable of one of them still holds any int cast into it,
    /// and 0 by default.
    /// </summary>
    public enum enumW64EncodeModes { }
    public enum enumOpusEncodeModes { }
    public enum enumOpusDownmixModes { }

    /// <summary>
    /// The settings structs use several of these member-less types, so those fields carry plain
    /// numbers with no names to check them against.
    /// </summary>
    public enum enumAnalyzerResolutions { }
    public enum enumBassModules { }
    public enum enumBassPluginStreamCreateFuncs { }
    public enum enumBitmapModes { }
    public enum enumBuddyAlignment { }
    public enum enumCdActions { }
    public enum enumCdCoverSizes { }
    public enum enumCdIdCodes { }
    public enum enumCdStatus { }
    public enum enumCddbAlbumInfo { }
    public enum enumComponentTypes { }
    public enum enumCoreAudioCaptureParts { }
    public enum enumCoreAudioDeviceNames { }
    public enum enumCoreAudioDeviceStates { }
    public enum enumCoreAudioDeviceTypes { }
    public enum enumCoreAudioRenderParts { }
    public enum enumDspExternalFunctions { }
    public enum enumEqualizerPresets { }
    public enum enumFilterNames { }
    public enum enumFilterTypes { }
    public enum enumGraphicBarOrientations { }
    public enum enumGraphicBarShapes { }
    public enum enumGraphicFormats { }
    public enum enumGraphicItemMaskValues { }
    public enum enumGraphicItemType { }
    public enum enumHorizontalLineChannel { }
    public enum enumInputChannelTypes { }
    public enum enumLineCaps { }
    public enum enumLineDashCaps { }
    public enum enumOscillType { }
    public enum enumPlaybackStatus { }
    public enum enumRecordingModes { }
    public enum enumScaleUnits { }
    public enum enumScrollbarWaveVisibleRangeType { }
    public enum enumSoundActivationSystemModes { }
    public enum enumSoundDirections { }
    public enum enumSpectrumEnhTypes { }
    public enum enumSpectrumEnhWindowTypes { }
    public enum enumTagTypes { }
    public enum enumTrackerCursorModes { }
    public enum enumTranspGlassType { }
    public enum enumVuBandsMode { }
    public enum enumWaveAnalyzerRectangles { }
    public enum enumWaveAnalyzerViewModes { }
    public enum enumWaveScrollbarType { }
    public enum enumWaveScrollerAutoUpdate { }
    public enum enumWaveSnapshotViewMode { }
    public enum enumWaveformChannels { }
    public enum enumWaveformLineDashStyles { }
    public enum enumWaveformSelectionMode { }
    public enum enumWaveformStereoModes { }
    public enum enumWaveformTypes { }
    public enum enumZipEncryptionTypes { }
}
