/*
 * Forwards most public calls to DJ, an AdjMmsEngWrapper.djWrapper chosen by pointer size in the
 * constructor, and exposes them to COM and .NET callers. The constructor builds the helper objects
 * and runs the library init. InitRecordingSystem must then run once to add a recorder, create the
 * feedbacks, initialise the display helpers and add a linked player; after that, m_nRecorderIndex
 * and the id m_nRecorderIndex+1000 address them. Most methods cast DJ's result to enumErrorCodes,
 * store it in m_errorLast and return it. Start methods share one sequence: CheckUnicodePathname,
 * SendRecordingParameters pushing the EncodeFormats settings, closing the player's sound, then a
 * native or custom resample start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using AdjMmsEngWrapper;


namespace AudioSoundRecorderApi
{
	/// <summary>
	/// ClassInterfaceType.None means COM clients get no class interface generated from these public
	/// members. They use IAudioSoundRecorderApiObj for calls and the ICOMComponentEvents source
	/// interface for events. The Guid and ProgId are what registered clients use to create the
	/// object, so changing either breaks existing registrations.
	/// </summary>
	[Guid("3EE48237-5DEB-4892-8BDB-48A3DBBB8AEF")]
    [ProgId("AudioSoundRecorderApi.AudioSoundRecorderApiObj.4")]
	[ComSourceInterfaces(typeof(ICOMComponentEvents))]
	[ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    
    public class AudioSoundRecorderApiObj: IAudioSoundRecorderApiObj
    {
        [DllImport("User32.Dll")]
        internal static extern IntPtr PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// IsWindow returns zero when the handle names no existing window. CreateFeedback and
        /// CreateFeedbackEx call it so that a closed or stale handle is refused with
        /// ERR_INVALID_WINDOW before it is passed to DJ.
        /// </summary>
        [DllImport("user32.Dll")]
        internal static extern int IsWindow(IntPtr hwnd);

        [DllImport("kernel32.dll")]
        private static extern uint SleepEx(uint dwMilliseconds, bool bAlertable);

        /// <summary>
        /// GetShortPathName fills the StringBuilder with the short (8.3) form of a path that
        /// exists, and only CheckUnicodePathname calls it. With CharSet.Auto the wide-character
        /// export is used on current Windows, so the input path keeps its non-ASCII characters on
        /// the way in.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        internal static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string path, [MarshalAs(UnmanagedType.LPTStr)] System.Text.StringBuilder shortPath, int shortPathLength);


        // COM events section
        public event CallbackSoundPlaybackDone OnSoundPlaybackDone;

        /// <summary>
        /// The event fields reach DJ only through COMEventsEnable or COMEventEnable, which pass the
        /// delegate stored at that moment. Delegates are immutable, so subscribing after that call
        /// produces a new delegate that DJ never sees until the enable call is repeated. An event
        /// with no subscribers is null at that moment and is passed as null.
        /// </summary>
        public event CallbackSoundPlaybackStatusChanged OnSoundPlaybackStatusChanged;

        public event CallbackWaveformAnalyzerSelection OnWaveformAnalyzerSelection;

        public event CallbackWaveformAnalyzerRange OnWaveformAnalyzerRange;

        public event CallbackWaveformAnalyzerWidth OnWaveformAnalyzerWidth;

        public event CallbackWaveformAnalyzerMouseNotif OnWaveformAnalyzerMouseNotif;

        public event CallbackWaveformAnalyzerLineMoved OnWaveformAnalyzerLineMoved;

        public event CallbackWaveformAnalyzerLineReached OnWaveformAnalyzerLineReached;

        public event CallbackWaveformAnalyzerPaintDone OnWaveformAnalyzerPaintDone;

        public event CallbackWaveformScrollerMouseNotif OnWaveformScrollerMouseNotif;

        public event CallbackWaveformScrollerManualScroll OnWaveformScrollerManualScroll;

        public event CallbackWaveformAnalyzerHorzLineMoved OnWaveformAnalyzerHorzLineMoved;

        public event CallbackWaveformAnalyzerHorzLineReached OnWaveformAnalyzerHorzLineReached;

        public event CallbackWaveformAnalyzerHorzLineLeaved OnWaveformAnalyzerHorzLineLeaved;

        public event CallbackWaveformAnalyzerWaveRangeReached OnWaveformAnalyzerWaveRangeReached;

        public event CallbackWaveformAnalyzerWaveRangeLeaved OnWaveformAnalyzerWaveRangeLeaved;

        public event CallbackWaveformAnalyzerGraphicItemClick OnWaveformAnalyzerGraphicItemClick;

        public event CallbackWaveformAnalyzerGraphicItemDblClick OnWaveformAnalyzerGraphicItemDblClick;

        public event CallbackVuMeterValueChange OnVuMeterValueChange;

        public event CallbackWaveformValueChange OnWaveformValueChange;

        public event CallbackForRecorderEvents OnRecorderEvents;

        public event CallbackForCoreAudioEvents OnCoreAudioEvents;

        public event CallbackWaveAnalyzerSpectralViewStart OnWaveAnalyzerSpectralViewStart;

        public event CallbackWaveAnalyzerSpectralViewDone OnWaveAnalyzerSpectralViewDone;

        public event CallbackDeviceChange OnDeviceChange;

        public event CallbackZipOperationPerc OnZipOperationPerc;

        public event CallbackForDownloaderEvents OnDownloaderEvents;
        

        // VU Meter interface
        [EditorBrowsable( EditorBrowsableState.Never )]
        public VUMeter DisplayVUMeterGet()
        {
            // Each ...Get method returns the helper created in the constructor, the same instance
            // the matching public field holds. EditorBrowsableState.Never only hides the method
            // from editor completion lists; it stays public and callable.
            return DisplayVUMeter;
        }

        // Spectrum interface
        [EditorBrowsable( EditorBrowsableState.Never )]
        public Spectrum DisplaySpectrumGet()
        {
            return DisplaySpectrum;
        }
        /// <summary>
        /// Each helper field sits one section below its getter, so this one belongs to
        /// DisplayVUMeterGet above. All of these fields are assigned once in the constructor and
        /// nowhere else in this class.
        /// </summary>
        public VUMeter DisplayVUMeter;

        // Oscilloscope interface
        [EditorBrowsable( EditorBrowsableState.Never )]
        public Oscilloscope DisplayOscilloscopeGet()
        {
            return DisplayOscilloscope;
        }
        public Spectrum DisplaySpectrum;

        // Waveform object
        [EditorBrowsable( EditorBrowsableState.Never )]
        public Waveform DisplayWaveformGet()
        {
            return DisplayWaveform;
        }
        public Oscilloscope DisplayOscilloscope;

        // Recorded sound object
        [EditorBrowsable( EditorBrowsableState.Never )]
        public RecordedSoundMan RecordedSoundGet()
        {
            return RecordedSound;
        }
        public Waveform DisplayWaveform;

        // Waveform analyzer object
        [EditorBrowsable( EditorBrowsableState.Never )]
        public WaveformAnalyzer DisplayWaveformAnalyzerGet()
        {
            return DisplayWaveformAnalyzer;
        }
        public RecordedSoundMan RecordedSound;

        // Graphical bars manager
        [EditorBrowsable( EditorBrowsableState.Never )]
        public GraphicBarsMan GraphicBarsManagerGet()
        {
            return GraphicBarsManager;
        }
        public WaveformAnalyzer DisplayWaveformAnalyzer;

        // Custom DSP managenment object
        [EditorBrowsable( EditorBrowsableState.Never )]
        public CustomDSPs CustomDSPGet()
        {
            return CustomDSP;
        }
        public GraphicBarsMan GraphicBarsManager;

        // Encode formats object
        [EditorBrowsable( EditorBrowsableState.Never )]
        public EncodeFormatsMan EncodeFormatsGet()
        {
            return EncodeFormats;
        }
        public CustomDSPs CustomDSP;

        // ASIO object
        [EditorBrowsable( EditorBrowsableState.Never )]
        public ASIOMan ASIOGet()
        {
            return ASIO;
        }
        public EncodeFormatsMan EncodeFormats;

        // Core audio object
        [EditorBrowsable( EditorBrowsableState.Never )]
        public CoreAudioDevicesMan CoreAudioDevicesGet()
        {
            return CoreAudioDevices;
        }
        public ASIOMan ASIO;

        // Wasapi object
        [EditorBrowsable( EditorBrowsableState.Never )]
        public WASAPIMan WASAPIGet()
        {
            return WASAPI;
        }
        public CoreAudioDevicesMan CoreAudioDevices;

        // Waveform Scroller object
        [EditorBrowsable( EditorBrowsableState.Never )]
        public WaveformScroller DisplayWaveformScrollerGet()
        {
            return DisplayWaveformScroller;
        }
        public WASAPIMan WASAPI;

        // Spectrum2 interface
        [EditorBrowsable( EditorBrowsableState.Never )]
        public SpectrumEnh DisplaySpectrumEnhGet()
        {
            return DisplaySpectrumEnh;
        }
        public WaveformScroller DisplayWaveformScroller;

        // Zip object
        [EditorBrowsable( EditorBrowsableState.Never )]
        public ZipMan ZIPGet()
        {
            return ZIP;
        }
        public SpectrumEnh DisplaySpectrumEnh;

        // Downloader object
        [EditorBrowsable( EditorBrowsableState.Never )]
        public DownloaderRec DownloaderGet()
        {
            return Downloader;
        }
        public ZipMan ZIP;
        /// <summary>
        /// ZIP and Downloader, like ASIO, CoreAudioDevices, WASAPI, DisplayWaveformScroller and
        /// DisplaySpectrumEnh, receive Init(this) in the constructor. The display, recorded sound,
        /// graphic bars, DSP and encode helpers wait for InitRecordingSystem, which calls their
        /// Init after CreateFeedback.
        /// </summary>
        public DownloaderRec Downloader;

        
        // Constructor & Destructor
        public AudioSoundRecorderApiObj()
        {
            // Create and assign the engine wrapper object
			if (IntPtr.Size == 8)
				DJ = new DJx64();
			else
				DJ = new DJx86();

            // Create all registered objects
            m_bInitialized = false;
            // -1 means no recorder or player yet, and InitRecordingSystem replaces both with the
            // indexes DJ returns. Until then, methods that pass the index send -1, and those that
            // add 1000 send 999.
            m_nRecorderIndex = -1;
            m_nPlayerIndex = -1;
            m_errorLast = enumErrorCodes.ERR_NOERROR;

            // Default values
            m_bDiscardSilence = false;
            // InitRecordingSystem pushes these four silence settings to the recorder right after
            // AddRecorder succeeds. No code in this class changes them afterwards, so the recorder
            // receives a threshold of 0 and a minimum length of 10.
            m_nSilenceThreshold = 0;
            m_nSilenceMinLength = 10;
            m_strDiscardSilenceLogFile = "";
            // Only SendRecordingParameters reads this flag, turning it into bCddbAddTagOnCdRipping
            // 1 or 0; the public CddbAddTagOnCdRipping property is what changes it.
            m_bCddbAddTagOnCdRipping = false;

            // Create external objects class
            DisplayVUMeter = new VUMeter();
            // Every helper exists before the library init calls below, so the getters never return
            // null, even when InitRecordingSystem has not run or has failed.
            DisplaySpectrum = new Spectrum();
            DisplayOscilloscope = new Oscilloscope();
            DisplayWaveform = new Waveform();
            RecordedSound = new RecordedSoundMan();
            DisplayWaveformAnalyzer = new WaveformAnalyzer();
            GraphicBarsManager = new GraphicBarsMan();
            CustomDSP = new CustomDSPs();
            EncodeFormats = new EncodeFormatsMan();
            ASIO = new ASIOMan();
            CoreAudioDevices = new CoreAudioDevicesMan();
            WASAPI = new WASAPIMan();
            DisplayWaveformScroller = new WaveformScroller();
            DisplaySpectrumEnh = new SpectrumEnh();
            ZIP = new ZipMan();
            Downloader = new DownloaderRec();

            // Init the library
            DJ.GetInitInfo( 0, "asrecnetapi" );
            // ResetEngine repeats this init with the same literal path list but a different first
            // string passed to GetInitInfo. These calls run on construction, whereas the recorder
            // and player are added only by InitRecordingSystem.
            string strPaths = "rum.st;Trum.st;";
            DJ.RecorderDotNetInit(strPaths);
            // Internal encoders start enabled; the public EnableInternalEncoders method can switch
            // them later.
            DJ.EnableInternalEncoders( true );

            // Init external objects classes
            ASIO.Init( this );
            // These helpers receive this object while m_nRecorderIndex and m_nPlayerIndex are
            // still -1 and m_bInitialized is false, unlike the helpers initialised inside
            // InitRecordingSystem.
            CoreAudioDevices.Init( this );
            WASAPI.Init( this );
            DisplayWaveformScroller.Init( this );
            DisplaySpectrumEnh.Init( this );
            ZIP.Init( this );
            Downloader.Init( this );
        }

        /// <summary>
        /// Teardown runs only when m_bInitialized is true, and the flag is cleared first. A second
        /// Dispose, or one on an object whose InitRecordingSystem never finished, therefore does
        /// nothing. The steps run as: clock, graphic bars on m_hCtrlHandle, players, recorder,
        /// DotNetExit. m_nRecorderIndex and m_nPlayerIndex keep their old values afterwards.
        /// </summary>
        public void Dispose()
        {
            if( m_bInitialized )
            {
                m_bInitialized = false;
                DJ.StopRealTimeClock();

                DJ.GraphicBarsDestroyFromCtrl( m_hCtrlHandle );
                DJ.RemoveAllocatedPlayers( m_nPlayerIndex, 1 );
                DJ.RemoveRecorder( m_nRecorderIndex );
                DJ.DotNetExit();
                m_errorLast = enumErrorCodes.ERR_NOERROR;
            }
        }

        // Returns the window handle
        public System.IntPtr Handle
        {
            // Returns m_hCtrlHandle, which stays IntPtr.Zero until InitRecordingSystem passes it
            // by ref to RequestUniqueIdInPlaceOfHwndCtrl. From then on Handle returns the value
            // written there rather than a window handle. CallbackForDownloaderEventsSet passes
            // this property to DJ.
            get
            {
                return m_hCtrlHandle;
            }
        }


        // Internal members
        private bool m_bInitialized;
        internal IntPtr m_hCtrlHandle = IntPtr.Zero;
        /// <summary>
        /// Short indexes returned by AddPlayerForRecorder and AddRecorder. Each stays -1 until
        /// InitRecordingSystem gets past the matching step, and Dispose passes both back to DJ's
        /// removal calls.
        /// </summary>
        internal short m_nPlayerIndex;
        internal short m_nRecorderIndex;
        /// <summary>
        /// Written by most public methods and by SetLastErrorCallback, and read through LastError.
        /// Methods that return a string, count or level instead of a code signal failure only here,
        /// so callers should check LastError after an empty string or a negative value.
        /// </summary>
        internal enumErrorCodes m_errorLast;
		/// <summary>
		/// The constructor assigns this once, to a DJx64 or a DJx86 depending on IntPtr.Size.
		/// Because the field is typed as djWrapper, every call below is the same for 32-bit and
		/// 64-bit processes.
		/// </summary>
		internal AdjMmsEngWrapper.djWrapper DJ;
		
		// Internal callback used to report the last error
        private CallbackSetLastError addrCallbackSetLastError = new CallbackSetLastError( SetLastErrorCallback );

		// Discard silence
        internal bool m_bDiscardSilence;
        internal short m_nSilenceThreshold;
        internal int m_nSilenceMinLength;
        internal string m_strDiscardSilenceLogFile;

        // CD Editing
        internal bool m_bCddbAddTagOnCdRipping;

        // Other objects globals
        internal static AudioSoundRecorderApiObj g_this;

        // Private members
        private string g_strCommonDialogOpenFullPathname;
        /// <summary>
        /// These strings hold the parts of the last path picked in each dialog. They stay null
        /// until the first dialog that is not cancelled, so CommonDialogGetInfoFromLastOpen and
        /// ...Save return null before then. Open and Save keep separate sets, and each stored path
        /// becomes the default folder when the next dialog of that kind gets an empty initial
        /// directory.
        /// </summary>
        private string g_strCommonDialogOpenPath;
        private string g_strCommonDialogOpenFilename;
        private string g_strCommonDialogOpenFilenameNoExt;
        private string g_strCommonDialogOpenExt;
        private string g_strCommonDialogOpenFilterIndex;
        private string g_strCommonDialogSaveFullPathname;
        private string g_strCommonDialogSavePath;
        private string g_strCommonDialogSaveFilename;
        private string g_strCommonDialogSaveFilenameNoExt;
        private string g_strCommonDialogSaveExt;
        private string g_strCommonDialogSaveFilterIndex;

        #region "Properties"

        // Returns the last error code
        [Browsable(false)]
        public enumErrorCodes LastError
        {
            get
            {
                // Returns whatever was stored last: the code of the most recent call that wrote
                // m_errorLast, or a value set since by SetLastErrorCallback. Reading does not
                // reset it.
                return m_errorLast;
            }
        }
        
        // Returns the current player status
        [Browsable(false)]
        public enumRecorderStates Status
        {
            get
            {
                // DJ's raw status for m_nRecorderIndex is cast straight to enumRecorderStates,
                // with no sign check and without touching m_errorLast. Before InitRecordingSystem
                // the index passed is -1.
                return ( enumRecorderStates )DJ.GetRecorderStatus( m_nRecorderIndex );
            }
        }
        
        [Category("Behaviour")]
        [Description("Automatically adds tag information to the file generated by a CD ripping session")]
        [DefaultValue(false)]
        public bool CddbAddTagOnCdRipping
        {
            get
            {
                return m_bCddbAddTagOnCdRipping;
            }
            set
            {
                // Only the field changes here. SendRecordingParameters copies it into the
                // parameter block, so a new value applies from the next call that sends parameters
                // (a Start, a rip, or SwitchOutputFileEx with reset).
                m_bCddbAddTagOnCdRipping = value;
            }
        }
        #endregion

		// Displays the about box dialog
        public void AboutBox()
        {
            // ShowDialog is modal, so AboutBox returns only after the user closes the form.
            AboutBoxForm dlg = new AboutBoxForm();
            dlg.ShowDialog();
        }

        // Initializes the recording system
        public enumErrorCodes InitRecordingSystem()
        {
            // Order matters here. Devices come first, then the recorder and its index, then the
            // feedbacks before the display helpers' Init, then the player and its link, then the
            // error callback and m_bInitialized. Every early return leaves m_bInitialized false,
            // so Dispose does nothing and the next call runs the sequence again from the top.
            m_errorLast = enumErrorCodes.ERR_NOERROR;

            // Initialized already?
            if( m_bInitialized )
            {
                // A second call changes no state; ResetControl clears the flag first to get past
                // this check.
                m_errorLast = enumErrorCodes.ERR_ALREADY_INITIALIZED;
                return m_errorLast;
            }

            // Initialize input and output devices
            DJ.InitOutputsEx( 0, 0, 500 );
            DJ.InitInputsEx( 0 );

            // Enable wave analyzer settings
            DJ.WaveformAnalyzerEnableSettings2();

            // Add a recorder
            short nIndex = DJ.AddRecorder( m_hCtrlHandle, -1 );
            // AddRecorder returns the new index or a negative error code, and a negative code is
            // cast to enumErrorCodes, stored and returned. It receives m_hCtrlHandle, which is
            // still IntPtr.Zero unless other code in the assembly set it, because the unique id is
            // only requested further down.
            if( nIndex < 0 )
            {
                m_errorLast = ( enumErrorCodes )nIndex;
                return m_errorLast;
            }
            // From here the recorder is also addressed by the id m_nRecorderIndex+1000, computed
            // in int and then cast to short: index 0 gives 1000, index 5 gives 1005. Feedback,
            // output and most callback calls use that id, while recorder-specific calls use the
            // plain index.
            m_nRecorderIndex = nIndex;

            // Avoid creating threads in SYNC mode
            DJ.RecorderDisableSecondaryThreads( m_nRecorderIndex, true );

			// After this call, we will always address the recording system
			// using a unique identifier instead of a HWND to the parent window
			DJ.RequestUniqueIdInPlaceOfHwndCtrl(  (short)(m_nRecorderIndex+1000), ref m_hCtrlHandle );

            // Default values
            DJ.SetRecorderDiscardSilence( m_nRecorderIndex, m_bDiscardSilence );
            // The constructor's discard-silence fields reach the recorder right after it exists.
            // UseThreadsInSyncMode can later change the secondary-threads setting made just above
            // by passing the negated flag.
            DJ.SetRecorderDiscardSilenceLogFile( m_nRecorderIndex, m_strDiscardSilenceLogFile );
            DJ.SetRecorderSilenceThreshold( m_nRecorderIndex, m_nSilenceThreshold );
            DJ.SetRecorderSilenceMinLength( m_nRecorderIndex, m_nSilenceMinLength );

            // Create the playback monitors associated to the recorder
            DJ.CreateFeedback(  (short)(m_nRecorderIndex+1000), -1, IntPtr.Zero );

            // Init internal objects, dependent on the windows (they will be visible after
            // CreateFeedback calls)
            DisplayVUMeter.Init( this );
            // The display helpers start after CreateFeedback but before the player is added, so
            // their Init sees m_nPlayerIndex still -1.
            DisplaySpectrum.Init( this );
            DisplayOscilloscope.Init( this );
            DisplayWaveform.Init( this );
            RecordedSound.Init( this );
            DisplayWaveformAnalyzer.Init( this );
            GraphicBarsManager.Init( this );
            CustomDSP.Init( this );
            EncodeFormats.Init( this );

            // Add a player and links it with the recorder
            nIndex = DJ.AddPlayerForRecorder( m_hCtrlHandle, m_nRecorderIndex );
            // Same negative-is-error rule as AddRecorder. An early return here comes after
            // m_nRecorderIndex has been set, with m_bInitialized still false.
            if( nIndex < 0 )
            {
                m_errorLast = ( enumErrorCodes )nIndex;
                return m_errorLast;
            }
            m_nPlayerIndex = nIndex;
            // g_this is assigned before the error callback is registered because
            // SetLastErrorCallback is static and writes through g_this; registering earlier would
            // let a callback arrive while g_this is null. With several instances, g_this is the
            // last one initialised, so every error callback lands in that instance's m_errorLast.
            DJ.LinkRecorderToPlayer( m_nRecorderIndex, m_nPlayerIndex );

            // Global object instance
            g_this = this;
 
           // Set callbacks only usable internally
            DJ.CallbackSetLastErrorSet(  (short)(m_nRecorderIndex+1000), addrCallbackSetLastError );

            // Enumerate ACM formats
            DJ.EnumInputFormats();

            // Explicitely create event callback manager
            DJ.CallbackManagerCreate( m_hCtrlHandle );

            // We're done
            m_bInitialized = true;
            // Returns the literal success code rather than m_errorLast, because
            // SetLastErrorCallback may have changed m_errorLast during the calls above.
            return enumErrorCodes.ERR_NOERROR;
        }

		// Returns the number of input devices available in the system
        public Int16 GetInputDevicesCount()
        {
            // The count is passed through and m_errorLast is not touched, so LastError still
            // reflects the previous call.
            return DJ.GetInputDevicesCount();

        }
		
		// Give the description of an audio input device, given its index starting at 0
        public string GetInputDeviceDesc( Int16 nInputDevice )
        {
            // Get the description string
            char[] tChars = new char[1024];
            // A 0 from the ...DotNet call means success, and any other value is treated as an
            // error code. 1024 is the buffer length in characters given to DJ.
            uint nErrorCode = DJ.GetInputDeviceDescDotNet( nInputDevice, tChars, 1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // The native call fills a fixed 1024-char buffer. The string is built from all
                // 1024 chars, so the unused NUL tail is cut off with TrimEnd (Trim() alone keeps NULs).
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                // An empty result can mean either a failure or an empty description; LastError
                // tells the two apart.
                return "";
            }
        }
		
		// Returns the number of channels available in an audio input device, as a result of a query.
        public Int16 GetInputDeviceChannelsCount( Int16 nInputDevice )
        {
            Int16 nChannels;

            nChannels = DJ.GetInputDeviceChannelsCount( nInputDevice );
            // Non-negative results are channel counts, 0 included, so a stereo device returns 2
            // and clears LastError. A negative result is stored as the error code and also
            // returned, so callers must test for < 0.
            if( nChannels >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nChannels;
            }        

            // Failure
            m_errorLast = (enumErrorCodes)nChannels;
            // Casting the stored code back to Int16 returns the same negative value DJ produced.
            return (Int16)m_errorLast;
        }

        // Returns the description for an input device channel
        public string GetInputDeviceChannelDesc( Int16 nInputDevice, Int16 nInputChannel )
        {
            // Get the description string
            char[] tChars = new char[1024];
            // The channel index travels with the device index. Failure handling, the empty-string
            // return and the trimming all match GetInputDeviceDesc.
            uint nErrorCode = DJ.GetInputDeviceChannelDescDotNet( nInputDevice,
                                                            nInputChannel,
                                                            tChars,
                                                            1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Returns the current input channel for an audio recording device
        public Int16 GetInputDeviceChannelDefault( Int16 nInputDevice )
        {
            Int16 nInputChannel;

            nInputChannel = DJ.GetInputDeviceChannelDefault( nInputDevice );
            // Same split as GetInputDeviceChannelsCount: 0 and above is the default channel index,
            // and anything below 0 is an error code returned as is.
            if( nInputChannel >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nInputChannel;
            }

            // Failure
            m_errorLast = (enumErrorCodes)nInputChannel;
            return (Int16)m_errorLast;
        }

        // Sets the current input channel for an audio recording device
        public enumErrorCodes SetInputDeviceChannelDefault( Int16 nInputDevice, Int16 nInputChannel )
        {
            // The code is stored and returned unchanged. StartFromDirectSoundDevice and
            // StartSplitFromDirectSoundDevice make this same call and abort the start when it
            // fails.
            m_errorLast = (enumErrorCodes)DJ.SetInputDeviceChannelDefault(
                                                                nInputDevice,
                                                                nInputChannel );
            return m_errorLast;
        }

        // Gets the volume of an opened channel
        public Int16 GetInputDeviceChannelVolume( Int16 nInputDevice, Int16 nInputChannel )
        {
            Int16 nChannelVolume;

            nChannelVolume = DJ.GetInputDeviceChannelLevel( nInputDevice, nInputChannel );
            // A level of 0 is a valid reading and clears LastError; only negative values are
            // errors, and they are returned unchanged.
            if( nChannelVolume >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nChannelVolume;
            }

            // Failure
            m_errorLast = (enumErrorCodes)nChannelVolume;
            return (Int16)m_errorLast;
        }
        
        // Changes the volume of an opened channel
        public enumErrorCodes SetInputDeviceChannelVolume( Int16 nInputDevice, Int16 nInputChannel, Int16 nVolume )
        {
            // nVolume is passed to SetInputDeviceChannelLevel without any range check here, and
            // whatever code DJ returns is stored and returned.
            m_errorLast = (enumErrorCodes)DJ.SetInputDeviceChannelLevel( nInputDevice, nInputChannel, nVolume );
            return m_errorLast;
        }
	
        // Return the number of CD/DVD drives available in the system
        public Int16 GetCdDriveCount()
        {
            // Like GetInputDevicesCount, this passes the count through and leaves m_errorLast as
            // it was.
            return DJ.GetCdDrivesCount();

        }
		
        // Returns the description for a CD/DVD drive
        public string GetCdDriveDesc( int nCdDriveIndex )
        {
            // Get the description string
            char[] tChars = new char[1024];
            // The int index is narrowed to Int16, as in every CD method in this class. Values
            // above 32767 wrap, so 32768 arrives as -32768.
            uint nErrorCode = DJ.GetCdDriveDescDotNet( (Int16)nCdDriveIndex, tChars, 1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Returns the letter associated to a drive
        public string GetCdDriveLetter( int nCdDriveIndex )
        {
            // Get the letter string
            char[] tChars = new char[1024];
            // The drive letter comes back in the same 1024-character buffer and is trimmed like a
            // description. On failure the method returns "" and stores the code.
            uint nErrorCode = DJ.GetCdDriveLetterDotNet( (Int16)nCdDriveIndex, tChars, 1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }
        
        // Returns the number of tracks on a CD inserted on a drive
        public Int16 GetCdNumTracks( int nCdDriveIndex )
        {
            Int16 nNumTracks = DJ.GetCdNumTracks( (Int16)nCdDriveIndex );
            // A CD with 0 tracks is a success result; only negative counts are errors.
            if( nNumTracks >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nNumTracks;
            }

            // Failure
            m_errorLast = (enumErrorCodes)nNumTracks;
            return (Int16)m_errorLast;
        }

        // Returns an identification for a CD on a drive
        public string GetCdIdentification( int nCdDriveIndex, enumCdIdCodes nIdentType )
        {
            // Get the letter string
            char[] tChars = new char[1024];
            // nIdentType chooses which identification is written into the buffer and is passed as
            // Int16.
            uint nErrorCode = DJ.GetCdIdentificationDotNet( (Int16)nCdDriveIndex, (Int16)nIdentType, tChars, 1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Returns the duration in seconds of a track
        public int GetCdTrackDuration( int nCdDriveIndex, int nTrackIndex )
        {
            int nDuration = DJ.GetCdTrackDuration( (Int16)nCdDriveIndex, (Int16)nTrackIndex );
            // DJ reports milliseconds, and integer division truncates toward zero: 215999 ms gives
            // 215 s, and anything under 1000 ms gives 0. Negative error codes skip the division
            // and come back unchanged.
            if( nDuration >= 0 )
            {
                // Successful, duration is in ms
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDuration / 1000;    
            }

            // Failure
            m_errorLast = (enumErrorCodes)nDuration;
            return (int)m_errorLast;
        }

        // Returns the duration in milliseconds of a track
        public int GetCdTrackDurationMs( int nCdDriveIndex, int nTrackIndex )
        {
            int nDuration = DJ.GetCdTrackDuration( (Int16)nCdDriveIndex, (Int16)nTrackIndex );
            // Same call as GetCdTrackDuration, returning the milliseconds without dividing.
            if( nDuration >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDuration;    
            }

            // Failure
            m_errorLast = (enumErrorCodes)nDuration;
            return (int)m_errorLast;
        }

        // Returns the pathname to a track
        public string GetCdTrackPathname( int nCdDriveIndex, int nTrackIndex )
        {
            // This routine can be called explicitely to get a pathname or implicitely
            // when the component fires a specific event

            // Get the description string
            char[] tChars = new char[1024];
            // Drive and track indexes are narrowed to Int16, and the resulting text is trimmed
            // like the other string getters.
            uint nErrorCode = DJ.GetCdTrackPathnameDotNet( (Int16)nCdDriveIndex, (Int16)nTrackIndex, tChars, 1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Returns the current status of CD device or CD drive's media
        public enumCdStatus GetCdStatus( int nCdDriveIndex )
        {
            enumCdStatus nStatus = (enumCdStatus)DJ.GetCdStatus( (short) nCdDriveIndex );
            // The value is cast to enumCdStatus before the sign test. A negative value is stored
            // as an error and cast back, so callers detect failure with (int)result < 0.
            if( (int)nStatus >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nStatus;
            }

            // Failure
            m_errorLast = (enumErrorCodes)nStatus;
            return (enumCdStatus)m_errorLast;
        }

        // Requests a CD drive to eject its CD, or close the loading tray
        public enumErrorCodes PerformActionOnCd( int nCdDriveIndex, enumCdActions nAction )
        {
            // Both the drive index and the enumCdActions value are narrowed to short before the
            // call.
            m_errorLast = (enumErrorCodes)DJ.PerformActionOnCd( (short)nCdDriveIndex,
                                                        (short) nAction );
            return m_errorLast;

        }

        // Returns the URL for a CD's track cover picture
        public string GetCdCoverPictureURL( int nCdDriveIndex, enumCdCoverSizes nCoverSize )
        {
            // Get the description string
            char[] tChars = new char[1024];
            // nCoverSize travels as Int16, and the URL text is built from the buffer the same way
            // as in the other string getters.
            uint nErrorCode = DJ.GetCdCoverPictureURLDotNet( (Int16)nCdDriveIndex,
                                                        (Int16)nCoverSize,
                                                         tChars,
                                                         1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }
        
        // Returns the pathname for a CD's cover picture
        public string GetCdCoverPictureFile( int nCdDriveIndex, enumCdCoverSizes nCoverSize )
        {
             // Get the description string
            char[] tChars = new char[1024];
            // Same call shape as GetCdCoverPictureURL, using the ...FileDotNet variant.
            uint nErrorCode = DJ.GetCdCoverPictureFileDotNet( (Int16)nCdDriveIndex,
                                                        (Int16)nCoverSize,
                                                         tChars,
                                                         1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Requests the list of CDDB servers
        public enumErrorCodes CddbRequestServersList()
        {
            // m_hCtrlHandle, as set by InitRecordingSystem, is passed with the request.
            // CddbGetServerName then reads server names by index.
            m_errorLast = (enumErrorCodes)DJ.CDDBRequestServersList( m_hCtrlHandle );
            return m_errorLast;
        }

        // Returns the server name at a given index of the servers list
        public string CddbGetServerName( int nServerIndex )
        {
            char[] tChars = new char[1024];
            // nServerIndex is narrowed to Int16 before the call.
            uint nErrorCode = DJ.CDDBGetServerNameDotNet( (Int16)nServerIndex, tChars, 1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Requests album details based on the CDDB identifier of a CD media
        public enumErrorCodes CddbRequestAlbumInfo( int nCdDriveIndex, int nServerIndex )
        {
            // Passes the same m_hCtrlHandle as CddbRequestServersList. nServerIndex is an index of
            // the same kind that CddbGetServerName takes.
            m_errorLast = (enumErrorCodes)DJ.CDDBRequestAlbumInfo( (Int16)nCdDriveIndex, m_hCtrlHandle, (Int16)nServerIndex );
            return m_errorLast;
        }

        // Returns an album's information
        public string CddbGetAlbumInfo( int nCdDriveIndex, enumCddbAlbumInfo nInfo )
        {
            // nBufferSize is passed by ref to the Utf8 variant, so DJ may change it. The string is
            // still built from the whole 1024-character array.
            uint nBufferSize = 1024;
            char[] tChars = new char[nBufferSize];
            uint nErrorCode = DJ.CDDBGetCdAlbumInfoUtf8DotNet( (Int16)nCdDriveIndex,
                                                     (Int16)nInfo,
                                                     tChars,
                                                     ref nBufferSize );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Trim with a two-element array of NUL characters trims NULs at both ends only, so
                // unlike the other getters, leading or trailing spaces in the album text are kept.
                return new string( tChars ).Trim( new Char[2] { '\0', '\0' } );
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }            
        }
        
        // Sets proxy information, required by an Internet Information request
        public void CddbSetProxyDetails( string strHost, int nPort, string strUsername, string strPassword )
        {
            // No code is returned and m_errorLast is left unchanged; host, port and credentials go
            // to DJ as given.
            DJ.CDDBSetProxyDetails( strHost, nPort, strUsername, strPassword );
        }

        // Reads a track's title from an Albu's information structure
        public string CddbGetTrackTitle( int nCdDriveIndex, int nTrackIndex )
        {
            // The track title follows the album-info pattern: a ref buffer size, a string built
            // from the whole array, and a NUL-only trim.
            uint nBufferSize = 1024;
            char[] tChars = new char[nBufferSize];
            uint nErrorCode = DJ.CDDBGetCdTrackTitleUtf8DotNet( (Int16)nCdDriveIndex,
                                                     (Int16)nTrackIndex,
                                                     tChars,
                                                     ref nBufferSize );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).Trim( new Char[2] { '\0', '\0' } );
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Enables or disables CD drives monitoring
        public void EnableCdMonitor( bool bEnable )
        {
            // Forwarded with no return value and no change to m_errorLast.
            DJ.EnableCdMonitor( bEnable );
        }

        // Returns the DirectSound internal version
        public Int16 GetDirectSoundVersion()
        {
            // Addressed by the +1000 id, so before InitRecordingSystem this asks for id 999.
            return DJ.GetDirectSoundVersion( (Int16)( m_nRecorderIndex + 1000 ) );
        }

        // Indicates whether Windows Media Audio (WMA) is available in the system
        public bool IsWmaAvailable()
        {
            return DJ.IsWmaAvailable();
        }

        // Starts a CD ripping session
        public enumErrorCodes CdRippingStart( int nCdDriveIndex, int nTrackIndex, string strOutputPath )
        {
            // Change strings pathnames according to local windows settings
            strOutputPath = CheckUnicodePathname( strOutputPath, true );

            // Set recording settings
            SendRecordingParameters();

            // Close the sound in the player, some of its settings might
            // get modified by the CD ripping session
            DJ.CloseSound( m_nPlayerIndex );

            // Call the routine
            m_errorLast = (enumErrorCodes)DJ.CdRippingStart( m_nRecorderIndex,
                                                 (Int16)nCdDriveIndex,
                                                 (Int16)nTrackIndex,
                                                 strOutputPath );
            // The lines above follow the sequence most Start methods share. They convert the
            // output path (creating an empty file when it contains non-ASCII characters), push the
            // current EncodeFormats settings with SendRecordingParameters, close the player's
            // sound, then start. The encode settings sent are therefore the ones in place when
            // this method is called.
            return m_errorLast;
        }

        // Stops a CD ripping session
        public enumErrorCodes CdRippingStop()
        {
            m_errorLast = (enumErrorCodes)DJ.CdRippingStop( m_nRecorderIndex );
            return m_errorLast;
        }

        // Used to verify that a specific direct sound input device
        // is available on this system
        public enumErrorCodes VerifyDirectSoundInputDevice( Int16 nInputDevice )
        {
            // Makes the same RecorderChangeInput call that StartFromDirectSoundDevice makes as its
            // first step, and returns that call's code unchanged.
            m_errorLast = (enumErrorCodes)DJ.RecorderChangeInput( m_nRecorderIndex,
                                                                 nInputDevice );
            return m_errorLast;
        }

        // Starts a recording session from a DirectSound input device
        public enumErrorCodes StartFromDirectSoundDevice( Int16 nInputDevice, 
                                                            Int16 nInputChannel, 
                                                           string strOutputPath )
        {
            // Change strings pathnames according to local windows settings
            strOutputPath = CheckUnicodePathname( strOutputPath, true );

            // Check the input device & select it
            m_errorLast = (enumErrorCodes)DJ.RecorderChangeInput( m_nRecorderIndex, nInputDevice );
            // Each device step returns early on failure, before SendRecordingParameters and
            // CloseSound run, so a bad device or channel leaves the sound loaded in the player
            // open.
            if( m_errorLast != enumErrorCodes.ERR_NOERROR )
                return m_errorLast;

            // Set the input channel if possible
            m_errorLast = (enumErrorCodes)DJ.SetInputDeviceChannelDefault( nInputDevice, nInputChannel );
            if( m_errorLast != enumErrorCodes.ERR_NOERROR )
                return m_errorLast; // <----- ! Fatal error

            // Set recording settings
            SendRecordingParameters();

            // Close the sound in the player, some of its settings might
            // get modified by the recording session
            DJ.CloseSound( m_nPlayerIndex );
			
            // The resample mode is read from EncodeFormats at start time. Native mode passes
            // m_nResampleNativeFormat to RecorderStart; any other mode passes the custom frequency
            // and channels, plus a fixed -1, to RecorderStartParam.
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
            {
                // Start the recording session using the device's native settings
                m_errorLast = (enumErrorCodes)DJ.RecorderStart( m_nRecorderIndex,
                                                                EncodeFormats.m_nResampleNativeFormat,
                                                                strOutputPath );
            }
            else
            {
                // Start the recording session using user-defined resample settings
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParam( m_nRecorderIndex,
                                EncodeFormats.m_nResampleCustomFrequency, 
                                EncodeFormats.m_nResampleCustomChannels,
                                -1,
                                strOutputPath );
            }

            return m_errorLast;
        }

        // Stops the current recording session
        public enumErrorCodes Stop()
        {
            // Stop, Pause and Resume each forward one call for m_nRecorderIndex and store its
            // code. None of them calls SendRecordingParameters or uses the player index.
            m_errorLast = (enumErrorCodes)DJ.RecorderStop( m_nRecorderIndex, true );
            return m_errorLast;
        }
        
        // Pauses the recorder
        public enumErrorCodes Pause()
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderPause( m_nRecorderIndex );
            return m_errorLast;
        }

        // Resumes a recording session
        public enumErrorCodes Resume()
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderResume( m_nRecorderIndex );
            return m_errorLast;
        }

        // Returns the number of output devices available in the system
        public int GetOutputDevicesCount()
        {
            // Same DJ call as OutputDeviceGetCount; the count is returned as is and m_errorLast is
            // untouched.
            return DJ.GetOutputsCount();
        }

        // Returns the description of an output device
        public string GetOutputDeviceDesc( Int16 nOutputIndex )
        {
            char[] tChars = new char[1024];
            // Same as OutputDeviceGetDesc, except that the index here already arrives as Int16.
            uint nErrorCode = DJ.GetOutputDescDotNet( nOutputIndex, tChars, 1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Enables or disables an output device
        public enumErrorCodes EnableOutputDevice( Int16 nOutputIndex, bool bEnable )
        {
            // Forwards the output index and flag; EnableInputDevice below does the same for
            // inputs.
            m_errorLast = (enumErrorCodes)DJ.EnableOutputDevice( nOutputIndex, bEnable );
            return m_errorLast;
        }

        // Enables or disables an input device
        public enumErrorCodes EnableInputDevice( Int16 nInputIndex, bool bEnable )
        {
            m_errorLast = (enumErrorCodes)DJ.EnableInputDevice( nInputIndex, bEnable );
            return m_errorLast;
        }

        // Sets the recording mode
        public enumErrorCodes SetRecordingMode( enumRecordingModes nMode )
        {
            // The enumRecordingModes value is narrowed to Int16; the insert, mixing and overwrite
            // position setters below pass their int positions unchanged.
            m_errorLast = (enumErrorCodes)DJ.SetRecordingMode( m_nRecorderIndex, (Int16)nMode );
            return m_errorLast;
        }

        // Sets the insertion position
        public enumErrorCodes SetInsertPos( int nPosition )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderSetInsertionPos( m_nRecorderIndex, nPosition );
            return m_errorLast;
        }

        // Sets the mixing position
        public enumErrorCodes SetMixingPos( int nPosition )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderSetMixingPos( m_nRecorderIndex, nPosition );
            return m_errorLast;
        }

        // Sets the mixing parameters
        public enumErrorCodes SetMixingParams( int nStartPosition, int nEndPosition, int nNewSoundSeekPosition,
                                               bool bStopMixOnCompletion, bool bLoop, float fVolumeOriginalSound,
                                               float fVolumeNewSound, enumVolumeScales nScaleType )
        {
            // The eight mixing arguments pass unchanged except nScaleType, which is narrowed to
            // Int16.
            m_errorLast = (enumErrorCodes)DJ.RecorderSetMixingParams( m_nRecorderIndex, nStartPosition, nEndPosition,
                                                nNewSoundSeekPosition, bStopMixOnCompletion, bLoop,
                                                fVolumeOriginalSound, fVolumeNewSound, (Int16)nScaleType );
            return m_errorLast;
        }

        // Sets the overwrite position
        public enumErrorCodes SetOverwritePos( int nPosition )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderSetOverwritePos( m_nRecorderIndex, nPosition );
            return m_errorLast;
        }

        // Sets the recording range
        public enumErrorCodes SetRecordingRange( int nStartPosition, int nEndPosition )
        {
            m_errorLast = (enumErrorCodes)DJ.SetRecordingRange( m_nRecorderIndex, nStartPosition, nEndPosition );
            return m_errorLast;
        }

        // Indicates whether the clipboard contains a sound
        public bool IsSoundAvailableInClipboard()
        {
            return DJ.IsSoundAvailableInClipboard();
        }

        // Starts a recording session from a sound file
        public enumErrorCodes StartFromFile( string strOutputPath, string strInputPath )
        {
            // The input path is converted with bForSave false, so no file is created for it, and
            // it must already exist for a short form to be built. Only the output path may get an
            // empty placeholder file.
            strInputPath = CheckUnicodePathname( strInputPath, false );
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            // Same native-or-custom choice as StartFromDirectSoundDevice, using the ...FromFile
            // variants.
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromFile( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                                         strOutputPath, strInputPath );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromFile( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                                         EncodeFormats.m_nResampleCustomChannels, -1,
                                                                         strOutputPath, strInputPath );
            return m_errorLast;
        }

        // Starts a recording session from a memory buffer
        public enumErrorCodes StartFromMemory( string strOutputPath, byte[] pBuffer, int nBufferLength )
        {
            // nBufferLength is passed separately from the array and is not checked against
            // pBuffer.Length here.
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromMemory( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                                         strOutputPath, pBuffer, nBufferLength );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromMemory( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                                         (int)EncodeFormats.m_nResampleCustomChannels, -1,
                                                                         strOutputPath, pBuffer, nBufferLength );
            return m_errorLast;
        }

        // Starts a recording session from unmanaged memory
        [EditorBrowsable( EditorBrowsableState.Never )]
        public enumErrorCodes StartFromMemory( string strOutputPath, IntPtr pBuffer, int nBufferLength )
        {
            // This overload takes caller-owned unmanaged memory, and the method neither allocates
            // nor frees it.
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromMemory( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                                         strOutputPath, pBuffer, nBufferLength );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromMemory( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                                         (int)EncodeFormats.m_nResampleCustomChannels, -1,
                                                                         strOutputPath, pBuffer, nBufferLength );
            return m_errorLast;
        }

        // Starts a recording session from the clipboard
        public enumErrorCodes StartFromClipboard( string strOutputPath )
        {
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromClipboard( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                                         strOutputPath );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromClipboard( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                                         EncodeFormats.m_nResampleCustomChannels, -1, strOutputPath );
            return m_errorLast;
        }

        // Starts a recording session from an URL
        public enumErrorCodes StartFromURL( string strOutputPath, string strURL )
        {
            // The URL is passed as given; only the output path goes through CheckUnicodePathname.
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromURL( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                                         strOutputPath, strURL );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromURL( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                                         EncodeFormats.m_nResampleCustomChannels, -1, strOutputPath, strURL );
            return m_errorLast;
        }

        // Starts a recording session from a Youtube video
        public enumErrorCodes StartFromYoutube( string strOutputPath, string strVideoId )
        {
            // The video id is passed as given, like the URL in StartFromURL.
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromYoutube( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                                         strOutputPath, strVideoId );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromYoutube( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                                         EncodeFormats.m_nResampleCustomChannels, -1, strOutputPath, strVideoId );
            return m_errorLast;
        }

        // Sets the range of the next CD ripping session
        public enumErrorCodes CdRippingSetRange( int nStartPosition, int nEndPosition, enumScaleUnits nScaleUnits )
        {
            // The enumScaleUnits value is narrowed to Int16 and sent with both positions.
            m_errorLast = (enumErrorCodes)DJ.CdRippingSetRange( m_nRecorderIndex, nStartPosition, nEndPosition, (Int16)nScaleUnits );
            return m_errorLast;
        }

        // Sets the resampling parameters of the next CD ripping session
        public enumErrorCodes CdRippingSetResampleParams( int nResampleFrequency, int nResampleChannels, int nResampleBitsPerSample )
        {
            // Only the bits-per-sample argument is narrowed to Int16; frequency and channels pass
            // as int.
            m_errorLast = (enumErrorCodes)DJ.CdRippingSetResampleParams( m_nRecorderIndex, nResampleFrequency, nResampleChannels,
                                                                          (Int16)nResampleBitsPerSample );
            return m_errorLast;
        }

        // Enables or disables the automatic gain controller
        public enumErrorCodes EnableAutoGainController( bool bEnable )
        {
            m_errorLast = (enumErrorCodes)DJ.EnableAutomaticGainController( m_nRecorderIndex, bEnable );
            return m_errorLast;
        }

        // Gets the automatic gain controller settings
        public enumErrorCodes GetAutoGainControllerSettings( ref Int16 nAmplificationTargetLevel, ref Int16 nAmplificationQuietLevel,
                                                             ref Int16 nAmplificationAdjustmentRate, ref Int16 nAmplificationGain )
        {
            // The four ref Int16 values are passed straight through, so afterwards they hold
            // whatever DJ wrote, or their input values if DJ wrote nothing.
            m_errorLast = (enumErrorCodes)DJ.GetAutomaticGainControllerSettings( m_nRecorderIndex, ref nAmplificationTargetLevel,
                                                ref nAmplificationQuietLevel, ref nAmplificationAdjustmentRate, ref nAmplificationGain );
            return m_errorLast;
        }

        // Sets the automatic gain controller settings
        public enumErrorCodes SetAutoGainControllerSettings( Int16 nAmplificationTargetLevel, Int16 nAmplificationQuietLevel,
                                                             Int16 nAmplificationAdjustmentRate, Int16 nAmplificationGain )
        {
            m_errorLast = (enumErrorCodes)DJ.SetAutomaticGainControllerSettings( m_nRecorderIndex, nAmplificationTargetLevel,
                                                nAmplificationQuietLevel, nAmplificationAdjustmentRate, nAmplificationGain );
            return m_errorLast;
        }

        // Requests album details from artist and album names
        public enumErrorCodes CdRequestAlbumInfo( string strArtist, string strAlbum, string strReserved )
        {
            // strReserved is forwarded unchanged together with m_hCtrlHandle.
            m_errorLast = (enumErrorCodes)DJ.CdRequestAlbumInfo( m_hCtrlHandle, strArtist, strAlbum, strReserved );
            return m_errorLast;
        }

        // Starts a recording session from an editing session
        public enumErrorCodes StartFromEditingSession( IntPtr hWndEditorCtrl, string strOutputPath )
        {
            // No resample choice is made here: this start takes only the index, the editor handle
            // and the path. IntPtr.ToInt32 throws OverflowException in a 64-bit process when the
            // handle value does not fit in 32 bits.
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            m_errorLast = (enumErrorCodes)DJ.RecorderStartFromEditingSession( m_nRecorderIndex, hWndEditorCtrl.ToInt32(), strOutputPath );
            return m_errorLast;
        }

        // Resets the engine
        public void ResetEngine()
        {
            // m_bInitialized is cleared, but Dispose's removal steps are not run. The indexes keep
            // their values, and a following InitRecordingSystem runs its whole sequence again.
            m_bInitialized = false;
            DJ.GetInitInfo( 0, "asrecnet" );
            string strPaths = "rum.st;Trum.st;";
            DJ.ResetEngineDotNet( strPaths );
        }

        // Resets the control and initializes the recording system again
        public enumErrorCodes ResetControl()
        {
            // Clearing the flag first lets InitRecordingSystem get past its
            // ERR_ALREADY_INITIALIZED check; the result returned is that method's code.
            m_bInitialized = false;
            return InitRecordingSystem();
        }

        // Enables splitting of WAV recordings into chunks
        public enumErrorCodes SplitWavRecordingEnable( bool bEnable, int nChunkDurationInMs, string strChunkOutputPath, string strChunkFilenamePrefix )
        {
            // The chunk duration, output path and filename prefix go to DJ unchanged, along with
            // the enable flag.
            m_errorLast = (enumErrorCodes)DJ.SplitWavRecordingEnable( m_nRecorderIndex, bEnable, nChunkDurationInMs,
                                                                       strChunkOutputPath, strChunkFilenamePrefix );
            return m_errorLast;
        }

        // Starts a recording session from a RAW file
        public enumErrorCodes StartFromFileRaw( string strOutputPath, string strInputPath, enumRAWEncodeModes nEncodeMode,
                                                bool bIsBigEndian, int nFrequency, int nChannels )
        {
            // Both branches receive the four RAW description arguments unchanged, with nEncodeMode
            // narrowed to Int16.
            strInputPath = CheckUnicodePathname( strInputPath, false );
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromFileRaw( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    strOutputPath, strInputPath, (Int16)nEncodeMode, bIsBigEndian, nFrequency, nChannels );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromFileRaw( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    EncodeFormats.m_nResampleCustomChannels, -1, strOutputPath, strInputPath,
                                                    (Int16)nEncodeMode, bIsBigEndian, nFrequency, nChannels );
            return m_errorLast;
        }

        // Starts a recording session from a RAW memory buffer
        public enumErrorCodes StartFromMemoryRaw( string strOutputPath, byte[] pBuffer, int nBufferLength, enumRAWEncodeModes nEncodeMode,
                                                  bool bIsBigEndian, int nFrequency, int nChannels )
        {
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromMemory( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                                         strOutputPath, pBuffer, nBufferLength );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromMemory( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                                         (int)EncodeFormats.m_nResampleCustomChannels, -1,
                                                                         strOutputPath, pBuffer, nBufferLength );
            return m_errorLast;
        }

        // Starts a recording session from RAW unmanaged memory
        [EditorBrowsable( EditorBrowsableState.Never )]
        public enumErrorCodes StartFromMemoryRaw( string strOutputPath, IntPtr pBuffer, int nBufferLength, enumRAWEncodeModes nEncodeMode,
                                                  bool bIsBigEndian, int nFrequency, int nChannels )
        {
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromMemory( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                                         strOutputPath, pBuffer, nBufferLength );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromMemory( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                                         (int)EncodeFormats.m_nResampleCustomChannels, -1,
                                                                         strOutputPath, pBuffer, nBufferLength );
            return m_errorLast;
        }

        // Switches the recording to a new output file
        public enumErrorCodes SwitchOutputFile( string strOutputPath )
        {
            // Only the new path is converted. SendRecordingParameters is not called here;
            // SwitchOutputFileEx calls it when asked to reset.
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            m_errorLast = (enumErrorCodes)DJ.SwitchOutputFile( m_nRecorderIndex, strOutputPath );
            return m_errorLast;
        }

        // Switches the recording to a new output file, optionally resetting the encoder settings
        public enumErrorCodes SwitchOutputFileEx( string strOutputPath, bool bResetEncoderCmdLine )
        {
            // With reset requested, the current EncodeFormats settings are sent before the switch.
            // Without reset, the false flag is still passed on to SwitchOutputFileEx.
            if( bResetEncoderCmdLine )
                SendRecordingParameters();
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            m_errorLast = (enumErrorCodes)DJ.SwitchOutputFileEx( m_nRecorderIndex, strOutputPath, bResetEncoderCmdLine );
            return m_errorLast;
        }

        // Switches a split recording to new output files
        public enumErrorCodes SwitchOutputFilesOnSplit( string strOutputPathLeft, string strOutputPathRight )
        {
            // Left and right paths are converted separately and passed as two arguments, not
            // joined with the separator the split Start methods use.
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            m_errorLast = (enumErrorCodes)DJ.SwitchOutputFileSplit( m_nRecorderIndex, strOutputPathLeft, strOutputPathRight );
            return m_errorLast;
        }

        // Starts a recording session from a stream mixer
        public enumErrorCodes StartFromDjStudioMixer( Int16 nStreamMixerID, string strOutputPath )
        {
            // No resample choice is made: the stream mixer start takes only the mixer id and the
            // output path.
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            m_errorLast = (enumErrorCodes)DJ.RecorderStartFromStreamMixer( m_nRecorderIndex, nStreamMixerID, strOutputPath );
            return m_errorLast;
        }

        // Starts a recording session from an ASIO device
        public enumErrorCodes StartFromAsioDevice( Int16 nDeviceIndex, Int16 nFirstChannel, Int16 nTotalChannels, string strOutputPath )
        {
            // nFirstChannel and nTotalChannels pass unchanged to both branches, whereas
            // StartSplitFromAsioDevice fixes the count at 2.
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromAsioDevice( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    nDeviceIndex, nFirstChannel, nTotalChannels, strOutputPath );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromAsioDevice( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    EncodeFormats.m_nResampleCustomChannels, -1,
                                                    nDeviceIndex, nFirstChannel, nTotalChannels, strOutputPath );
            return m_errorLast;
        }

        // Initializes the type of drivers to use
        public enumErrorCodes InitDriversType( enumDriverTypes nDriverType )
        {
            // The enumDriverTypes value is narrowed to Int16 before the call.
            m_errorLast = (enumErrorCodes)DJ.InitDriverType( (Int16)nDriverType );
            return m_errorLast;
        }

        // Returns the driver type of an input device
        public enumDriverTypes GetInputDeviceDriverType( Int16 nInputIndex )
        {
            Int16 nDriverType = DJ.GetInputDeviceDriverType( nInputIndex );
            // 0 and above is a driver type and below 0 an error code. Either way the Int16 is cast
            // to enumDriverTypes, so a failure shows as a negative enum value.
            if( nDriverType >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return (enumDriverTypes)nDriverType;
            }

            // Failure
            m_errorLast = (enumErrorCodes)nDriverType;
            return (enumDriverTypes)m_errorLast;
        }

        // Sets the quality of the downmix filter
        public enumErrorCodes SetDownmixFilterQuality( Int16 nQuality )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderSetDownmixFilterQuality( m_nRecorderIndex, nQuality );
            return m_errorLast;
        }

        // Enables a feature of the engine
        [EditorBrowsable( EditorBrowsableState.Never )]
        public enumErrorCodes EnableFeature( Int16 nFeatureIdentifier, int nUserIdentifier )
        {
            // The code is returned directly and not stored in m_errorLast, so LastError does not
            // reflect this call.
            return (enumErrorCodes)DJ.LasciaAndare( nFeatureIdentifier, nUserIdentifier );
        }

        // Encrypts the current recording session into a file
        public enumErrorCodes EncryptCurrentSession( string strOutputPath, string strEncryptionKey, bool bFreeContents )
        {
            // The key is passed as given, and bFreeContents is forwarded unchanged.
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            m_errorLast = (enumErrorCodes)DJ.RecorderEncryptCurrentSession( m_nRecorderIndex, strOutputPath, strEncryptionKey, bFreeContents );
            return m_errorLast;
        }

        // Starts a recording session from an encrypted file
        public enumErrorCodes StartFromFileEncrypted( string strOutputPath, string strInputPath, string strDecryptionKey )
        {
            // Same pattern as StartFromFile, with the decryption key added to both branches.
            strInputPath = CheckUnicodePathname( strInputPath, false );
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromFileEncrypted( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    strOutputPath, strInputPath, strDecryptionKey );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromFileEncrypted( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    EncodeFormats.m_nResampleCustomChannels, -1, strOutputPath, strInputPath, strDecryptionKey );
            return m_errorLast;
        }

        // Returns the type of an input device channel
        public enumInputChannelTypes GetInputDeviceChannelType( Int16 nInputDevice, Int16 nInputChannel )
        {
            Int16 nType = DJ.GetInputDeviceChannelType( nInputDevice, nInputChannel );
            // Like the other Int16 getters, a result of 0 or above is a value and below 0 an error
            // code; it is cast to enumInputChannelTypes either way.
            if( nType >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return (enumInputChannelTypes)nType;
            }

            // Failure
            m_errorLast = (enumErrorCodes)nType;
            return (enumInputChannelTypes)m_errorLast;
        }

        // Adds tag information to the recording session
        public void TagInfoAddToRecSession( string strAuthor, string strTitle, string strAlbum, string strYear )
        {
            // Returns nothing and leaves m_errorLast unchanged.
            DJ.TagInfoAddToRecSession( m_nRecorderIndex, strAuthor, strTitle, strAlbum, strYear );
        }

        // Initializes an automated CD ripping session
        public enumErrorCodes CdRippingAutomationInit( int nCdDriveIndex, bool bSingleOutputFile, int nSingleFileInterTrackSilence, string strSingleFileOutputPath )
        {
            // Init and TrackAdd make no SendRecordingParameters or CloseSound call;
            // CdRippingAutomationExec makes both.
            m_errorLast = (enumErrorCodes)DJ.CdRippingAutomationInit( m_nRecorderIndex, (Int16)nCdDriveIndex, bSingleOutputFile,
                                                                       nSingleFileInterTrackSilence, strSingleFileOutputPath );
            return m_errorLast;
        }

        // Adds a track to the automated CD ripping session
        public enumErrorCodes CdRippingAutomationTrackAdd( Int16 nCdTrackIndex, string strOutputPath )
        {
            // Each track's output path is converted when it is added, so a non-ASCII path gets its
            // empty placeholder file at this point rather than at Exec.
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            m_errorLast = (enumErrorCodes)DJ.CdRippingAutomationTrackAdd( m_nRecorderIndex, nCdTrackIndex, strOutputPath );
            return m_errorLast;
        }

        // Executes the automated CD ripping session
        public enumErrorCodes CdRippingAutomationExec()
        {
            // Encode settings are read here at Exec time, so changes made between Init, TrackAdd
            // and Exec still apply to this run.
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            m_errorLast = (enumErrorCodes)DJ.CdRippingAutomationExec( m_nRecorderIndex );
            return m_errorLast;
        }

        // Returns the number of switched output files
        public int SwitchedOutputFileGetCount()
        {
            // A count of 0 is a success; negative results are error codes returned unchanged.
            int nCount = DJ.SwitchedOutputFileGetCount( m_nRecorderIndex );
            if( nCount >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nCount;
            }

            // Failure
            m_errorLast = (enumErrorCodes)nCount;
            return (int)m_errorLast;
        }

        // Returns the pathname of a switched output file
        public string SwitchedOutputFileGetPathname( int nFileId )
        {
            char[] tChars = new char[1024];
            // This DJ call returns Int16 rather than uint, but the 0-is-success rule and the "" on
            // failure are the same.
            Int16 nErrorCode = DJ.SwitchedOutputFileGetPathname( m_nRecorderIndex, nFileId, tChars, 1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Returns the size of a switched output file
        public int SwitchedOutputFileGetSize( int nFileId )
        {
            // Size and, below, duration follow the same sign rule as SwitchedOutputFileGetCount.
            int nSize = DJ.SwitchedOutputFileGetSize( m_nRecorderIndex, nFileId );
            if( nSize >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nSize;
            }

            // Failure
            m_errorLast = (enumErrorCodes)nSize;
            return (int)m_errorLast;
        }

        // Returns the duration of a switched output file
        public int SwitchedOutputFileGetDuration( int nFileId )
        {
            int nDuration = DJ.SwitchedOutputFileGetDuration( m_nRecorderIndex, nFileId );
            if( nDuration >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDuration;
            }

            // Failure
            m_errorLast = (enumErrorCodes)nDuration;
            return (int)m_errorLast;
        }

        // Enables normalization on CD ripping sessions
        public enumErrorCodes CdRippingNormalizationEnable( bool bEnable, float fTargetLevelPerc, float fBelowLevelPerc, float fAboveLevelPerc )
        {
            // The percentages are passed unchanged, unlike FilterApply's gain, which is divided by
            // 100.
            m_errorLast = (enumErrorCodes)DJ.CdRippingNormalizationEnable( m_nRecorderIndex, bEnable, fTargetLevelPerc,
                                                                            fBelowLevelPerc, fAboveLevelPerc );
            return m_errorLast;
        }

        // Returns the version of this component
        public string GetControlVersion()
        {
            // Reads FileVersion from the file of the executing assembly, so it reports this
            // assembly's version resource, not the value from DJ.GetVersion.
            return System.Diagnostics.FileVersionInfo.GetVersionInfo( System.Reflection.Assembly.GetExecutingAssembly().Location ).FileVersion;
        }

        // Returns the version of the engine
        public string GetEngineVersion()
        {
            return DJ.GetVersion().Replace( ",", "." ).Replace( " ", "" );
        }

        // Returns the title of this component
        public string GetControlTitle()
        {
            // Reads FileDescription from the same version resource as GetControlVersion.
            return System.Diagnostics.FileVersionInfo.GetVersionInfo( System.Reflection.Assembly.GetExecutingAssembly().Location ).FileDescription;
        }

        // Requests the upload of a file to a FTP server
        public enumErrorCodes RequestUploadFileToFTP( string strInputPathname, string strHost, string strUsername, string strPassword,
                                                      int nPort, bool bPassiveMode, string strDirectory, string strFilename )
        {
            // Only the local file path is converted; host, credentials, directory and remote
            // filename go as given.
            strInputPathname = CheckUnicodePathname( strInputPathname, false );
            m_errorLast = (enumErrorCodes)DJ.RequestUploadFileToFTP( m_nRecorderIndex, strInputPathname, strHost, strUsername, strPassword,
                                                                      nPort, bPassiveMode, strDirectory, strFilename );
            return m_errorLast;
        }

        // Enables floating point quality
        [EditorBrowsable( EditorBrowsableState.Never )]
        public bool EnableFloatingPointQuality( bool bEnable )
        {
            // Returns DJ's boolean directly and leaves m_errorLast unchanged.
            return DJ.EnableFloatingPointQuality( bEnable );
        }

        // Starts a split recording session from a DirectSound input device
        public enumErrorCodes StartSplitFromDirectSoundDevice( Int16 nInputDevice, Int16 nInputChannel, string strOutputPathLeft, string strOutputPathRight )
        {
            // Both output paths are converted before the device checks below, so a non-ASCII
            // output path gets its placeholder file even if a device step then fails.
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            // The two paths are joined with the separator "|@#|", so "L.wav" and "R.wav" become
            // "L.wav|@#|R.wav". Every split Start method builds this string and passes it to a
            // ...W call.
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;

            // The device and channel steps mirror StartFromDirectSoundDevice and return early the
            // same way.
            m_errorLast = (enumErrorCodes)DJ.RecorderChangeInput( m_nRecorderIndex, nInputDevice );
            if( m_errorLast != enumErrorCodes.ERR_NOERROR )
                return m_errorLast;

            m_errorLast = (enumErrorCodes)DJ.SetInputDeviceChannelDefault( nInputDevice, nInputChannel );
            if( m_errorLast != enumErrorCodes.ERR_NOERROR )
                return m_errorLast;

            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            // Native or custom resample choice as in the non-split start, with the ...W variants
            // receiving the joined paths.
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartW( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat, strOutputPaths );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    EncodeFormats.m_nResampleCustomChannels, -1, strOutputPaths );
            return m_errorLast;
        }

        // Starts a split recording session from a sound file
        public enumErrorCodes StartSplitFromFile( string strOutputPathLeft, string strOutputPathRight, string strInputPath )
        {
            // The input path is converted first, with bForSave false; the two outputs are then
            // converted and joined as in StartSplitFromDirectSoundDevice.
            strInputPath = CheckUnicodePathname( strInputPath, false );
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromFileW( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    strOutputPaths, strInputPath );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromFileW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    EncodeFormats.m_nResampleCustomChannels, -1, strOutputPaths, strInputPath );
            return m_errorLast;
        }

        // Starts a split recording session from a memory buffer
        public enumErrorCodes StartSplitFromMemory( string strOutputPathLeft, string strOutputPathRight, byte[] pBuffer, int nBufferLength )
        {
            // The byte array and its length go to the ...FromMemoryW calls; there is no input path
            // to convert.
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromMemoryW( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    strOutputPaths, pBuffer, nBufferLength );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromMemoryW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    (int)EncodeFormats.m_nResampleCustomChannels, -1, strOutputPaths, pBuffer, nBufferLength );
            return m_errorLast;
        }

        // Starts a split recording session from unmanaged memory
        [EditorBrowsable( EditorBrowsableState.Never )]
        public enumErrorCodes StartSplitFromMemory( string strOutputPathLeft, string strOutputPathRight, IntPtr pBuffer, int nBufferLength )
        {
            // Differs from the byte[] overload only in taking an IntPtr, which is passed on
            // untouched.
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromMemoryW( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    strOutputPaths, pBuffer, nBufferLength );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromMemoryW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    (int)EncodeFormats.m_nResampleCustomChannels, -1, strOutputPaths, pBuffer, nBufferLength );
            return m_errorLast;
        }

        // Starts a split recording session from a RAW file
        public enumErrorCodes StartSplitFromFileRaw( string strOutputPathLeft, string strOutputPathRight, string strInputPath,
                                                     enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels )
        {
            // In both branches the RAW parameters follow the joined paths, with nEncodeMode
            // narrowed to Int16.
            strInputPath = CheckUnicodePathname( strInputPath, false );
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromFileRawW( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    strOutputPaths, strInputPath, (Int16)nEncodeMode, bIsBigEndian, nFrequency, nChannels );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromFileRawW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    EncodeFormats.m_nResampleCustomChannels, -1, strOutputPaths, strInputPath,
                                                    (Int16)nEncodeMode, bIsBigEndian, nFrequency, nChannels );
            return m_errorLast;
        }

        // Starts a split recording session from a RAW memory buffer
        public enumErrorCodes StartSplitFromMemoryRaw( string strOutputPathLeft, string strOutputPathRight, byte[] pBuffer, int nBufferLength,
                                                       enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels )
        {
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromMemoryW( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    strOutputPaths, pBuffer, nBufferLength );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromMemoryW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    (int)EncodeFormats.m_nResampleCustomChannels, -1, strOutputPaths, pBuffer, nBufferLength );
            return m_errorLast;
        }

        // Starts a split recording session from RAW unmanaged memory
        [EditorBrowsable( EditorBrowsableState.Never )]
        public enumErrorCodes StartSplitFromMemoryRaw( string strOutputPathLeft, string strOutputPathRight, IntPtr pBuffer, int nBufferLength,
                                                       enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels )
        {
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromMemoryW( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    strOutputPaths, pBuffer, nBufferLength );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromMemoryW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    (int)EncodeFormats.m_nResampleCustomChannels, -1, strOutputPaths, pBuffer, nBufferLength );
            return m_errorLast;
        }

        // Starts a split recording session from an URL
        public enumErrorCodes StartSplitFromURL( string strOutputPathLeft, string strOutputPathRight, string strURL )
        {
            // The URL is not converted; only the output paths are converted and joined.
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromURLW( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    strOutputPaths, strURL );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromURLW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    EncodeFormats.m_nResampleCustomChannels, -1, strOutputPaths, strURL );
            return m_errorLast;
        }

        // Starts a split recording session from a Youtube video
        public enumErrorCodes StartSplitFromYoutube( string strOutputPathLeft, string strOutputPathRight, string strVideoId )
        {
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromYoutubeW( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    strOutputPaths, strVideoId );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromYoutubeW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    EncodeFormats.m_nResampleCustomChannels, -1, strOutputPaths, strVideoId );
            return m_errorLast;
        }

        // Starts a split recording session from the clipboard
        public enumErrorCodes StartSplitFromClipboard( string strOutputPathLeft, string strOutputPathRight )
        {
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromClipboardW( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    strOutputPaths );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromClipboardW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    EncodeFormats.m_nResampleCustomChannels, -1, strOutputPaths );
            return m_errorLast;
        }

        // Starts a split recording session from a WASAPI capture device
        public enumErrorCodes StartSplitFromWasapiCaptureDevice( int nCaptureDevice, string strOutputPathLeft, string strOutputPathRight )
        {
            // WASAPI starts use the custom frequency and channels whatever m_nResampleMode holds;
            // there is no native branch.
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );

            // 1 selects a capture device
            m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromWasapiDeviceW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                EncodeFormats.m_nResampleCustomChannels, -1, (Int16)enumWasapiDeviceTypes.Capture, (Int16)nCaptureDevice, strOutputPaths );
            return m_errorLast;
        }

        // Starts a split recording session from a WASAPI loopback device
        public enumErrorCodes StartSplitFromWasapiLoopbackDevice( int nLoopbackDevice, string strOutputPathLeft, string strOutputPathRight )
        {
            // Same as the capture variant except for the Loopback device type; both narrow the int
            // device index to Int16.
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );

            // 2 selects a loopback device
            m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromWasapiDeviceW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                EncodeFormats.m_nResampleCustomChannels, -1, (Int16)enumWasapiDeviceTypes.Loopback, (Int16)nLoopbackDevice, strOutputPaths );
            return m_errorLast;
        }

        // Adds a position marker
        public enumErrorCodes PositionMarkerAdd( int nUniqueId, string strDescription )
        {
            // Markers are keyed by the caller-chosen nUniqueId, which the position, description,
            // remove, seek and play-range methods take later.
            m_errorLast = (enumErrorCodes)DJ.PositionMarkerAdd( m_nRecorderIndex, nUniqueId, strDescription );
            return m_errorLast;
        }

        // Returns the number of position markers
        public enumErrorCodes PositionMarkerCountGet( ref Int16 nCount )
        {
            m_errorLast = (enumErrorCodes)DJ.PositionMarkerCountGet( m_nRecorderIndex, ref nCount );
            return m_errorLast;
        }

        // Returns the unique identifier of a position marker
        public enumErrorCodes PositionMarkerUniqueIdGet( int nIndex, ref int nUniqueId )
        {
            // nIndex is a position in the marker list and is narrowed to Int16; the unique id
            // found there comes back through ref.
            m_errorLast = (enumErrorCodes)DJ.PositionMarkerUniqueIdGet( m_nRecorderIndex, (Int16)nIndex, ref nUniqueId );
            return m_errorLast;
        }

        // Returns the description of a position marker
        public string PositionMarkerDescGet( int nUniqueId )
        {
            // nBufferSize is an int passed by ref here; the string is still built from the whole
            // array and trimmed.
            int nBufferSize = 1024;
            char[] tChars = new char[nBufferSize];
            Int16 nErrorCode = DJ.PositionMarkerDescGet( m_nRecorderIndex, nUniqueId, tChars, ref nBufferSize );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Returns the position of a position marker
        public enumErrorCodes PositionMarkerPosGet( int nUniqueId, ref int nPositionInMs )
        {
            m_errorLast = (enumErrorCodes)DJ.PositionMarkerPosGet( m_nRecorderIndex, nUniqueId, ref nPositionInMs );
            return m_errorLast;
        }

        // Changes the position of a position marker
        public enumErrorCodes PositionMarkerPosSet( int nUniqueId, int nNewPositionInMs )
        {
            m_errorLast = (enumErrorCodes)DJ.PositionMarkerPosSet( m_nRecorderIndex, nUniqueId, nNewPositionInMs );
            return m_errorLast;
        }

        // Removes a position marker
        public enumErrorCodes PositionMarkerRemove( int nUniqueId )
        {
            m_errorLast = (enumErrorCodes)DJ.PositionMarkerRemove( m_nRecorderIndex, nUniqueId );
            return m_errorLast;
        }

        // Returns the number of output devices
        public int OutputDeviceGetCount()
        {
            // Same DJ call as GetOutputDevicesCount; m_errorLast is untouched.
            return DJ.GetOutputsCount();
        }

        // Returns the description of an output device
        public string OutputDeviceGetDesc( int nOutputIndex )
        {
            char[] tChars = new char[1024];
            // Same as GetOutputDeviceDesc, except that the int index is narrowed to Int16.
            uint nErrorCode = DJ.GetOutputDescDotNet( (Int16)nOutputIndex, tChars, 1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Returns the current output device
        public Int16 OutputDeviceGet()
        {
            // Addressed by the +1000 id; a negative result is an error code returned as is.
            Int16 nOutput = DJ.GetOutputDevice( (Int16)(m_nRecorderIndex+1000) );
            if( nOutput >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nOutput;
            }

            // Failure
            m_errorLast = (enumErrorCodes)nOutput;
            return (Int16)m_errorLast;
        }

        // Changes the current output device
        public enumErrorCodes OutputDeviceSet( int nOutputIndex )
        {
            // The new output index is narrowed to Int16 and sent with the +1000 id.
            m_errorLast = (enumErrorCodes)DJ.ChangeOutputDevice( (Int16)(m_nRecorderIndex+1000), (Int16)nOutputIndex );
            return m_errorLast;
        }

        // Encrypts a file
        public enumErrorCodes EncryptFile( string strInputPath, string strOutputPath, string strEncryptionKey, bool bDeleteInputFile )
        {
            // The input is converted with bForSave false and the output with true, so only the
            // output may get a placeholder file; bDeleteInputFile is forwarded.
            strInputPath = CheckUnicodePathname( strInputPath, false );
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            m_errorLast = (enumErrorCodes)DJ.RecorderEncryptFile( strInputPath, strOutputPath, strEncryptionKey, bDeleteInputFile );
            return m_errorLast;
        }

        // Extracts the audio track of a video file
        public enumErrorCodes ExtractAudioFromVideoFile( string strOutputPath, string strInputPath )
        {
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            // Uses the custom frequency and channels whatever the resample mode, and addresses the
            // recorder by its +1000 id, with the same fixed -1 as the other Param starts.
            m_errorLast = (enumErrorCodes)DJ.ExtractAudioFromVideoFileParamW( (Int16)(m_nRecorderIndex+1000), EncodeFormats.m_nResampleCustomFrequency,
                                                EncodeFormats.m_nResampleCustomChannels, -1, strOutputPath, strInputPath );
            return m_errorLast;
        }

        // Aborts an audio extraction
        public enumErrorCodes ExtractAudioAbort()
        {
            m_errorLast = (enumErrorCodes)DJ.VideoAudioTrackExtractAbort( (Int16)(m_nRecorderIndex+1000) );
            return m_errorLast;
        }

        // Returns the output volume
        public float OutputVolumeGet( enumVolumeScales nScaleType )
        {
            float fVolume = DJ.GetPlayerVolume( (Int16)(m_nRecorderIndex+1000), (Int16)nScaleType );
            // A result of 0 or above is the volume. A negative value is cast to int, stored as the
            // code and returned as a float: -2.0 from DJ sets LastError to (enumErrorCodes)(-2)
            // and returns -2.0.
            if( fVolume >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return fVolume;
            }

            // Failure
            m_errorLast = (enumErrorCodes)(int)fVolume;
            return (int)m_errorLast;
        }

        // Changes the output volume
        public enumErrorCodes OutputVolumeSet( float fValue, enumVolumeScales nScaleType )
        {
            m_errorLast = (enumErrorCodes)DJ.SetPlayerVolume( (Int16)(m_nRecorderIndex+1000), fValue, (Int16)nScaleType );
            return m_errorLast;
        }

        // Sets whether secondary threads are used in SYNC mode
        public enumErrorCodes UseThreadsInSyncMode( bool bUseThreadsInSyncMode )
        {
            // The flag is negated because the call is RecorderDisableSecondaryThreads. Passing
            // true here sends false, the opposite of what InitRecordingSystem sent.
            m_errorLast = (enumErrorCodes)DJ.RecorderDisableSecondaryThreads( m_nRecorderIndex, !bUseThreadsInSyncMode );
            return m_errorLast;
        }

        // Returns the playback status
        public enumPlaybackStatus GetPlaybackStatus()
        {
            // Cast straight to enumPlaybackStatus, with no sign check and m_errorLast untouched.
            return (enumPlaybackStatus)DJ.RecorderGetPlaybackStatus( m_nRecorderIndex );
        }

        // Enables preloading of the sound for playback
        public enumErrorCodes EnableSoundPreloadForPlayback( bool bEnable )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderEnableSoundPreloadForPlayback( m_nRecorderIndex, bEnable );
            return m_errorLast;
        }

        // Starts a recording session from a WASAPI capture device
        public enumErrorCodes StartFromWasapiCaptureDevice( int nCaptureDevice, string strOutputPath )
        {
            // Capture and loopback starts differ only in the enumWasapiDeviceTypes value; both
            // ignore m_nResampleMode.
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );

            // 1 selects a capture device
            m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromWasapiDevice( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                EncodeFormats.m_nResampleCustomChannels, -1, (Int16)enumWasapiDeviceTypes.Capture, (Int16)nCaptureDevice, strOutputPath );
            return m_errorLast;
        }

        // Starts a recording session from a WASAPI loopback device
        public enumErrorCodes StartFromWasapiLoopbackDevice( int nLoopbackDevice, string strOutputPath )
        {
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );

            // 2 selects a loopback device
            m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromWasapiDevice( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                EncodeFormats.m_nResampleCustomChannels, -1, (Int16)enumWasapiDeviceTypes.Loopback, (Int16)nLoopbackDevice, strOutputPath );
            return m_errorLast;
        }

        // Converts a time in milliseconds into a formatted string
        public string FromMsToFormattedTime( double fTimeInMs, bool bShowHour, bool bShowMs, string strHourSeparator, string strMsSeparator, int nNumberOfMsDigits )
        {
            // Uses a 64-character buffer instead of 1024; nNumberOfMsDigits is narrowed to Int16.
            char[] tChars = new char[64];
            int nErrorCode = DJ.GetFormattedTimeFloat( fTimeInMs, tChars, 64, bShowHour, bShowMs, strHourSeparator, strMsSeparator,
                                                       (Int16)nNumberOfMsDigits );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Enables monitoring of output device disconnection
        public enumErrorCodes OutputDisconnetionMonitorEnable( Int16 nOutputIndex, bool bEnable )
        {
            m_errorLast = (enumErrorCodes)DJ.OutputDisconnectSyncEnable( nOutputIndex, bEnable );
            return m_errorLast;
        }

        // Starts a recording session from a queue of RAW data
        public enumErrorCodes StartFromQueueRaw( string strOutputPath, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels )
        {
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            // Queue recording requires custom resample settings. In native mode the method returns
            // ERR_INVALID_FORMAT without starting, although SendRecordingParameters and CloseSound
            // have already run.
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = enumErrorCodes.ERR_INVALID_FORMAT;
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromQueue( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    EncodeFormats.m_nResampleCustomChannels, strOutputPath, (Int16)nEncodeMode,
                                                    bIsBigEndian, nFrequency, nChannels );
            return m_errorLast;
        }

        // Sends RAW data to the queue
        public enumErrorCodes SendDataToQueueRaw( byte[] pBuffer, int nBufferLength )
        {
            // Forwards the buffer and its length for m_nRecorderIndex; nBufferLength is not
            // checked against pBuffer.Length.
            m_errorLast = (enumErrorCodes)DJ.RecorderSendDataToQueue( m_nRecorderIndex, pBuffer, nBufferLength );
            return m_errorLast;
        }

        // Sends RAW data from unmanaged memory to the queue
        [EditorBrowsable( EditorBrowsableState.Never )]
        public enumErrorCodes SendDataToQueueRaw( IntPtr pBuffer, int nBufferLength )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderSendDataToQueue( m_nRecorderIndex, pBuffer, nBufferLength );
            return m_errorLast;
        }

        // Returns the handle of a BASS module
        public enumErrorCodes BassModuleGet( enumBassModules nModule, ref int hModule )
        {
            // The module handle comes back through ref as an int, and the enumBassModules value is
            // narrowed to Int16.
            m_errorLast = (enumErrorCodes)DJ.GetBassModule( (Int16)nModule, ref hModule );
            return m_errorLast;
        }

        // Returns the handle of a BASS stream
        public enumErrorCodes BassStreamGet( bool bRecordingStream, ref int hStream )
        {
            // bRecordingStream is forwarded to GetBassStreamRecorder with the recorder index, and
            // the handle comes back through ref.
            m_errorLast = (enumErrorCodes)DJ.GetBassStreamRecorder( m_nRecorderIndex, bRecordingStream, ref hStream );
            return m_errorLast;
        }

        // Sets the stream creation function of a BASS plugin
        public enumErrorCodes BassPluginStreamCreateFunc( string strPluginPathname, string strFuncName, enumBassPluginStreamCreateFuncs nType )
        {
            // Plugin path and function name go to DJ as given; the type is narrowed to Int16.
            m_errorLast = (enumErrorCodes)DJ.BassPluginStreamCreateFunc( strPluginPathname, strFuncName, (Int16)nType );
            return m_errorLast;
        }

        // Returns the number of mixers
        public int MixerGetCount()
        {
            // The count is passed through and m_errorLast is untouched.
            return DJ.GetMixersCount();
        }

        // Returns the description of a mixer
        public string MixerGetDesc( Int16 nMixerIndex )
        {
            char[] tChars = new char[1024];
            uint nErrorCode = DJ.GetMixerDescDotNet( nMixerIndex, tChars, 1024 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Sets the volume of a mixer component
        public enumErrorCodes MixerVolumeSet( Int16 nIndex, enumComponentTypes nComponentType, int nValue )
        {
            // The mixer volume and mute methods take a mixer index and a component type, narrow
            // the type to Int16, and return results through ref.
            m_errorLast = (enumErrorCodes)DJ.MixerVolumeSet( nIndex, (Int16)nComponentType, nValue );
            return m_errorLast;
        }

        // Gets the volume of a mixer component
        public enumErrorCodes MixerVolumeGet( Int16 nIndex, enumComponentTypes nComponentType, ref int nValue )
        {
            m_errorLast = (enumErrorCodes)DJ.MixerVolumeGet( nIndex, (Int16)nComponentType, ref nValue );
            return m_errorLast;
        }

        // Sets the mute state of a mixer component
        public enumErrorCodes MixerMuteSet( Int16 nIndex, enumComponentTypes nComponentType, bool bMute )
        {
            m_errorLast = (enumErrorCodes)DJ.MixerMuteSet( nIndex, (Int16)nComponentType, bMute );
            return m_errorLast;
        }

        // Gets the mute state of a mixer component
        public enumErrorCodes MixerMuteGet( Int16 nIndex, enumComponentTypes nComponentType, ref bool bMute )
        {
            m_errorLast = (enumErrorCodes)DJ.MixerMuteGet( nIndex, (Int16)nComponentType, ref bMute );
            return m_errorLast;
        }

        // Sets the number of read retries of CD drives
        public void CdDriveReadRetriesNumberSet( Int16 nRetries )
        {
            // These three CD settings take no drive index, return nothing and leave m_errorLast
            // unchanged.
            DJ.CdReadRetryNumberSet( nRetries );
        }

        // Enables automatic speed of CD drives
        public void CdDriveAutoSpeedSet( bool bAutoSpeed )
        {
            DJ.CdAutoSpeedSet( bAutoSpeed );
        }

        // Sets the maximum number of read errors allowed on CD drives
        public void CdDriveReadMaxAllowedErrors( int nMaxErrors )
        {
            DJ.CdReadMaxAllowedErrors( nMaxErrors );
        }

        // Sets the speed of a CD drive
        public enumErrorCodes CdDriveSpeedSet( int nCdDriveIndex, int nSpeed )
        {
            // The drive index is narrowed to Int16, while nSpeed passes as int.
            m_errorLast = (enumErrorCodes)DJ.CdSpeedSet( (Int16)nCdDriveIndex, nSpeed );
            return m_errorLast;
        }

        // Gets the speed of a CD drive
        public enumErrorCodes CdDriveSpeedGet( int nCdDriveIndex, ref int nSpeed )
        {
            m_errorLast = (enumErrorCodes)DJ.CdSpeedGet( (Int16)nCdDriveIndex, ref nSpeed );
            return m_errorLast;
        }

        // Gets the maximum speed of a CD drive
        public enumErrorCodes CdDriveMaxSpeedGet( int nCdDriveIndex, ref int nMaxSpeed )
        {
            m_errorLast = (enumErrorCodes)DJ.CdMaxSpeedGet( (Int16)nCdDriveIndex, ref nMaxSpeed );
            return m_errorLast;
        }

        // Sets the read offset of a CD drive
        public enumErrorCodes CdDriveReadOffsetSet( int nCdDriveIndex, int nOffset )
        {
            m_errorLast = (enumErrorCodes)DJ.CdReadOffsetSet( (Int16)nCdDriveIndex, nOffset );
            return m_errorLast;
        }

        // Gets the settings of the sound activation system
        public enumErrorCodes SoundActivationSystemGet( ref enumSoundActivationSystemModes nMode, ref int nSilenceThreshold, ref int nSilenceMinLength )
        {
            Int16 nModeValue = 0;
            Int16 nThresholdValue = 0;
            // The Int16 temporaries are copied out even when the call fails, so nMode and
            // nSilenceThreshold then hold 0 unless DJ wrote to them. nSilenceMinLength is passed
            // through directly.
            m_errorLast = (enumErrorCodes)DJ.SoundActivationSystemGet( m_nRecorderIndex, ref nModeValue, ref nThresholdValue, ref nSilenceMinLength );
            nMode = (enumSoundActivationSystemModes)nModeValue;
            nSilenceThreshold = nThresholdValue;
            return m_errorLast;
        }

        // Sets the settings of the sound activation system
        public enumErrorCodes SoundActivationSystemSet( enumSoundActivationSystemModes nMode, int nSilenceThreshold, int nSilenceMinLength, string strLogFile )
        {
            // Mode and threshold are narrowed to Int16, so a threshold above 32767 wraps: 40000
            // arrives as -25536.
            m_errorLast = (enumErrorCodes)DJ.SoundActivationSystemSet( m_nRecorderIndex, (Int16)nMode, (Int16)nSilenceThreshold,
                                                                        nSilenceMinLength, strLogFile );
            return m_errorLast;
        }

        // Starts a recording session from the WASAPI mixer
        public enumErrorCodes StartFromWasapiMixer( string strOutputPath )
        {
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            // Like the WASAPI device starts, the WASAPI mixer start always uses the custom
            // resample settings.
            m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromWasapiMixer( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                EncodeFormats.m_nResampleCustomChannels, -1, strOutputPath );
            return m_errorLast;
        }

        // Saves the position markers to a file
        public enumErrorCodes PositionMarkerSave( string strPathname )
        {
            // Marker save and load pass the pathname to DJ as given.
            m_errorLast = (enumErrorCodes)DJ.PositionMarkerSave( m_nRecorderIndex, strPathname );
            return m_errorLast;
        }

        // Loads the position markers from a file
        public enumErrorCodes PositionMarkerLoad( string strPathname )
        {
            m_errorLast = (enumErrorCodes)DJ.PositionMarkerLoad( m_nRecorderIndex, strPathname );
            return m_errorLast;
        }

        // Adds a position marker at a given position
        public enumErrorCodes PositionMarkerAddOffline( int nUniqueId, string strDescription, int nPositionMs )
        {
            // Takes the same id and description as PositionMarkerAdd, plus an explicit position in
            // milliseconds.
            m_errorLast = (enumErrorCodes)DJ.PositionMarkerAddOffline( m_nRecorderIndex, nUniqueId, strDescription, nPositionMs );
            return m_errorLast;
        }

        // Moves the playback position to a position marker
        public enumErrorCodes PositionMarkerSeekPlayPositionTo( int nUniqueId )
        {
            m_errorLast = (enumErrorCodes)DJ.PositionMarkerSeekTo( m_nRecorderIndex, nUniqueId );
            return m_errorLast;
        }

        // Plays the range between two position markers
        public enumErrorCodes PositionMarkerPlayRange( int nUniqueIdStart, int nUniqueIdEnd )
        {
            m_errorLast = (enumErrorCodes)DJ.PositionMarkerPlayFromTo( m_nRecorderIndex, nUniqueIdStart, nUniqueIdEnd );
            return m_errorLast;
        }

        // Callbacks section
        public enumErrorCodes CallbackSoundPlaybackDoneSet( CallbackSoundPlaybackDone function )
        {
            // Callbacks keyed by the +1000 id should be set after InitRecordingSystem; before it
            // the id is 999. Each pair offers a managed-delegate form and a ...Ptr form that takes
            // a function address as long, which is wide enough for a pointer in 64-bit processes.
            m_errorLast = (enumErrorCodes)DJ.CallbackSoundDoneSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackSoundPlaybackDoneSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackSoundDoneSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        /// <summary>
        /// Status-changed, waveform analyzer, scroller, VU meter, waveform value, spectral view and
        /// zip callbacks all use the +1000 id. Only the recorder event, core audio, device change
        /// and downloader callbacks are keyed differently.
        /// </summary>
        public enumErrorCodes CallbackSoundPlaybackStatusChangedSet( CallbackSoundPlaybackStatusChanged function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackSoundStatusChangedSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackSoundPlaybackStatusChangedSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackSoundStatusChangedSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerSelectionSet( CallbackWaveformAnalyzerSelection function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerSelectionSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerSelectionSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerSelectionSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerRangeSet( CallbackWaveformAnalyzerRange function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerRangeSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerRangeSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerRangeSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerWidthSet( CallbackWaveformAnalyzerWidth function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerWidthSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerWidthSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerWidthSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerMouseNotifSet( CallbackWaveformAnalyzerMouseNotif function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerMouseNotifSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerMouseNotifSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerMouseNotifSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerLineMovedSet( CallbackWaveformAnalyzerLineMoved function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerLineMovedSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerLineMovedSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerLineMovedSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerLineReachedSet( CallbackWaveformAnalyzerLineReached function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerLineReachedSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerLineReachedSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerLineReachedSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerPaintDoneSet( CallbackWaveformAnalyzerPaintDone function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerPaintDoneSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerPaintDoneSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerPaintDoneSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformScrollerMouseNotifSet( CallbackWaveformScrollerMouseNotif function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformScrollerMouseNotifSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformScrollerMouseNotifSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformScrollerMouseNotifSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformScrollerManualScrollSet( CallbackWaveformScrollerManualScroll function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformScrollerManualScrollSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformScrollerManualScrollSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformScrollerManualScrollSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerHorzLineMovedSet( CallbackWaveformAnalyzerHorzLineMoved function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerHorzLineMovedSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerHorzLineMovedSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerHorzLineMovedSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerHorzLineReachedSet( CallbackWaveformAnalyzerHorzLineReached function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerHorzLineReachedSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerHorzLineReachedSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerHorzLineReachedSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerHorzLineLeavedSet( CallbackWaveformAnalyzerHorzLineLeaved function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerHorzLineLeavedSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerHorzLineLeavedSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerHorzLineLeavedSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerWaveRangeReachedSet( CallbackWaveformAnalyzerWaveRangeReached function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerWaveRangeReachedSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerWaveRangeReachedSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerWaveRangeReachedSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerWaveRangeLeavedSet( CallbackWaveformAnalyzerWaveRangeLeaved function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerWaveRangeLeavedSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerWaveRangeLeavedSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerWaveRangeLeavedSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerGraphicItemClickSet( CallbackWaveformAnalyzerGraphicItemClick function )
        {
            // The DJ method is named GraphItem rather than GraphicItem, which matters when
            // searching the wrapper.
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerGraphItemClickSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerGraphicItemClickSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerGraphItemClickSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerGraphicItemDblClickSet( CallbackWaveformAnalyzerGraphicItemDblClick function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerGraphItemDblClickSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformAnalyzerGraphicItemDblClickSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformAnalyzerGraphItemDblClickSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackVuMeterValueChangeSet( CallbackVuMeterValueChange function )
        {
            // DJ's method carries an Editor prefix: CallbackEditorVuMeterValueChangeSet.
            m_errorLast = (enumErrorCodes)DJ.CallbackEditorVuMeterValueChangeSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackVuMeterValueChangeSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackEditorVuMeterValueChangeSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformValueChangeSet( CallbackWaveformValueChange function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformValueChangeSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveformValueChangeSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackWaveformValueChangeSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackForRecorderEventsSet( CallbackForRecorderEvents function )
        {
            // Recorder events are keyed by the plain m_nRecorderIndex, not the +1000 id.
            m_errorLast = (enumErrorCodes)DJ.CallbackForRecorderEventsSet( m_nRecorderIndex, function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackForRecorderEventsSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForRecorderEventsSetPtr( m_nRecorderIndex, function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackForCoreAudioEventsSet( CallbackForCoreAudioEvents function )
        {
            // The core audio and device-change callbacks take no recorder id at all.
            m_errorLast = (enumErrorCodes)DJ.CallbackForCoreAudioEventsSet( function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackForCoreAudioEventsSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForCoreAudioEventsSetPtr( function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveAnalyzerSpectralViewStartSet( CallbackWaveAnalyzerSpectralViewStart function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForWAnalyzerSpectralViewStartEventsSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveAnalyzerSpectralViewStartSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForWAnalyzerSpectralViewStartEventsSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveAnalyzerSpectralViewDoneSet( CallbackWaveAnalyzerSpectralViewDone function )
        {
            // The Done event is registered through DJ's ...SpectralViewStopEventsSet.
            m_errorLast = (enumErrorCodes)DJ.CallbackForWAnalyzerSpectralViewStopEventsSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackWaveAnalyzerSpectralViewDoneSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForWAnalyzerSpectralViewStopEventsSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackDeviceChangeSet( CallbackDeviceChange function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackDeviceChangeSet( function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackDeviceChangeSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackDeviceChangeSetPtr( function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackZipOperationPercSet( CallbackZipOperationPerc function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForZipOperationPercSet( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackZipOperationPercSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForZipOperationPercSetPtr( (Int16)(m_nRecorderIndex+1000), function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackForDownloaderEventsSet( CallbackForDownloaderEvents function )
        {
            // Downloader callbacks are keyed by Handle, that is m_hCtrlHandle, instead of a
            // recorder index or id.
            m_errorLast = (enumErrorCodes)DJ.CallbackForDownloaderEventsParamSet( Handle, function );
            return m_errorLast;
        }

        public enumErrorCodes CallbackForDownloaderEventsSetPtr( long function )
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForDownloaderEventsParamSetPtr( Handle, function );
            return m_errorLast;
        }

        // Enables all COM events
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void COMEventsEnable()
        {
            // Registers all 27 event fields, recorder events first. Each return code is discarded,
            // so m_errorLast ends as the code of the last call, the downloader registration.
            CallbackForRecorderEventsSet( OnRecorderEvents );
            CallbackSoundPlaybackDoneSet( OnSoundPlaybackDone );
            CallbackSoundPlaybackStatusChangedSet( OnSoundPlaybackStatusChanged );
            CallbackWaveformAnalyzerSelectionSet( OnWaveformAnalyzerSelection );
            CallbackWaveformAnalyzerRangeSet( OnWaveformAnalyzerRange );
            CallbackWaveformAnalyzerWidthSet( OnWaveformAnalyzerWidth );
            CallbackWaveformAnalyzerMouseNotifSet( OnWaveformAnalyzerMouseNotif );
            CallbackWaveformAnalyzerLineMovedSet( OnWaveformAnalyzerLineMoved );
            CallbackWaveformAnalyzerLineReachedSet( OnWaveformAnalyzerLineReached );
            CallbackWaveformAnalyzerPaintDoneSet( OnWaveformAnalyzerPaintDone );
            CallbackWaveformScrollerMouseNotifSet( OnWaveformScrollerMouseNotif );
            CallbackWaveformScrollerManualScrollSet( OnWaveformScrollerManualScroll );
            CallbackWaveformAnalyzerHorzLineMovedSet( OnWaveformAnalyzerHorzLineMoved );
            CallbackWaveformAnalyzerHorzLineReachedSet( OnWaveformAnalyzerHorzLineReached );
            CallbackWaveformAnalyzerHorzLineLeavedSet( OnWaveformAnalyzerHorzLineLeaved );
            CallbackWaveformAnalyzerWaveRangeReachedSet( OnWaveformAnalyzerWaveRangeReached );
            CallbackWaveformAnalyzerWaveRangeLeavedSet( OnWaveformAnalyzerWaveRangeLeaved );
            CallbackWaveformAnalyzerGraphicItemClickSet( OnWaveformAnalyzerGraphicItemClick );
            CallbackWaveformAnalyzerGraphicItemDblClickSet( OnWaveformAnalyzerGraphicItemDblClick );
            CallbackVuMeterValueChangeSet( OnVuMeterValueChange );
            CallbackForCoreAudioEventsSet( OnCoreAudioEvents );
            CallbackWaveAnalyzerSpectralViewStartSet( OnWaveAnalyzerSpectralViewStart );
            CallbackWaveAnalyzerSpectralViewDoneSet( OnWaveAnalyzerSpectralViewDone );
            CallbackDeviceChangeSet( OnDeviceChange );
            CallbackZipOperationPercSet( OnZipOperationPerc );
            CallbackWaveformValueChangeSet( OnWaveformValueChange );
            CallbackForDownloaderEventsSet( OnDownloaderEvents );
        }

        // Enables a single COM event
        public void COMEventEnable( enumEventTypesRec nEventType )
        {
            // One case per enumEventTypesRec value, each making the same registration
            // COMEventsEnable makes. An unknown value falls to default and changes nothing,
            // m_errorLast included.
            switch( nEventType )
            {
                case enumEventTypesRec.EVENT_TYPE_RECORDER:
                    CallbackForRecorderEventsSet( OnRecorderEvents );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_SOUND_DONE:
                    CallbackSoundPlaybackDoneSet( OnSoundPlaybackDone );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_SOUND_STATUS_CHANGED:
                    CallbackSoundPlaybackStatusChangedSet( OnSoundPlaybackStatusChanged );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_SEL_CHANGED:
                    CallbackWaveformAnalyzerSelectionSet( OnWaveformAnalyzerSelection );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_RANGE_CHANGED:
                    CallbackWaveformAnalyzerRangeSet( OnWaveformAnalyzerRange );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_WIDTH_CHANGED:
                    CallbackWaveformAnalyzerWidthSet( OnWaveformAnalyzerWidth );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_MOUSE:
                    CallbackWaveformAnalyzerMouseNotifSet( OnWaveformAnalyzerMouseNotif );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_VERT_LINE_MOVED:
                    CallbackWaveformAnalyzerLineMovedSet( OnWaveformAnalyzerLineMoved );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_VERT_LINE_REACHED:
                    CallbackWaveformAnalyzerLineReachedSet( OnWaveformAnalyzerLineReached );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_PAINT_DONE:
                    CallbackWaveformAnalyzerPaintDoneSet( OnWaveformAnalyzerPaintDone );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_SCROLL_MOUSE:
                    CallbackWaveformScrollerMouseNotifSet( OnWaveformScrollerMouseNotif );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_SCROLL_MANUAL:
                    CallbackWaveformScrollerManualScrollSet( OnWaveformScrollerManualScroll );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_HORZ_LINE_MOVED:
                    CallbackWaveformAnalyzerHorzLineMovedSet( OnWaveformAnalyzerHorzLineMoved );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_HORZ_LINE_REACHED:
                    CallbackWaveformAnalyzerHorzLineReachedSet( OnWaveformAnalyzerHorzLineReached );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_HORZ_LINE_LEAVED:
                    CallbackWaveformAnalyzerHorzLineLeavedSet( OnWaveformAnalyzerHorzLineLeaved );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_RANGE_REACHED:
                    CallbackWaveformAnalyzerWaveRangeReachedSet( OnWaveformAnalyzerWaveRangeReached );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_RANGE_LEAVED:
                    CallbackWaveformAnalyzerWaveRangeLeavedSet( OnWaveformAnalyzerWaveRangeLeaved );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_ITEM_CLICK:
                    CallbackWaveformAnalyzerGraphicItemClickSet( OnWaveformAnalyzerGraphicItemClick );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_ITEM_DBL_CLICK:
                    CallbackWaveformAnalyzerGraphicItemDblClickSet( OnWaveformAnalyzerGraphicItemDblClick );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_VU_METER:
                    CallbackVuMeterValueChangeSet( OnVuMeterValueChange );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_COREAUDIO:
                    CallbackForCoreAudioEventsSet( OnCoreAudioEvents );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_SPECTRAL_START:
                    CallbackWaveAnalyzerSpectralViewStartSet( OnWaveAnalyzerSpectralViewStart );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVE_SPECTRAL_DONE:
                    CallbackWaveAnalyzerSpectralViewDoneSet( OnWaveAnalyzerSpectralViewDone );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_DEVICE_CHANGE:
                    CallbackDeviceChangeSet( OnDeviceChange );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_ZIP_PERC:
                    CallbackZipOperationPercSet( OnZipOperationPerc );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_WAVEFORM_VALUE:
                    CallbackWaveformValueChangeSet( OnWaveformValueChange );
                    break;
                case enumEventTypesRec.EVENT_TYPE_REC_DOWNLOADER:
                    CallbackForDownloaderEventsSet( OnDownloaderEvents );
                    break;
                default:
                    break;
            }
        }

        // Displays the common dialog for opening a file
        public string CommonDialogShowOpen( string strDialogTitle, string strInitialDirectory, string strFilter, ref int nFilterIndex )
        {
            // A null strInitialDirectory or strFilter throws NullReferenceException, since Equals
            // and EndsWith are called on them.
            string strInitialDir = strInitialDirectory;
            string strFilterString = strFilter;
            // An empty initial directory falls back to the folder of the last opened file, which
            // is null before the first open.
            if( strInitialDir.Equals( "" ) )
                strInitialDir = g_strCommonDialogOpenPath;
            // A single trailing pipe is cut, so "WAV|*.wav|" becomes "WAV|*.wav".
            // FileDialog.Filter throws ArgumentException when the description and pattern parts do
            // not pair up.
            if( strFilterString.EndsWith( "|" ) )
                strFilterString = strFilterString.Substring( 0, strFilterString.Length - 1 );

            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Title = strDialogTitle;
            dlg.Filter = strFilterString;
            dlg.InitialDirectory = strInitialDir;
            // Cancel returns "" and leaves the previous open info untouched.
            if( dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
                return "";

            g_strCommonDialogOpenFullPathname = dlg.FileName;
            g_strCommonDialogOpenFilename = dlg.SafeFileName;
            // For "C:\Music\song.mp3", nSlashPos is 8 and nDotPos is 13, giving path "C:\Music",
            // name "song" (Substring(9, 4)) and extension "mp3". The path never ends with a
            // backslash, so a file at "C:\a.wav" gives "C:".
            int nSlashPos = g_strCommonDialogOpenFullPathname.LastIndexOf( "\\" );
            int nDotPos = g_strCommonDialogOpenFullPathname.LastIndexOf( "." );
            g_strCommonDialogOpenPath = g_strCommonDialogOpenFullPathname.Substring( 0, nSlashPos );
            // The dot counts as an extension only if it comes after the last backslash. In
            // "C:\v1.0\readme" it does not, so the name is "readme" and the extension is empty.
            if( nDotPos > nSlashPos )
            {
                g_strCommonDialogOpenFilenameNoExt = g_strCommonDialogOpenFullPathname.Substring( nSlashPos + 1, nDotPos - 1 - nSlashPos );
                g_strCommonDialogOpenExt = g_strCommonDialogOpenFullPathname.Substring( nDotPos + 1 );
            }
            else
            {
                g_strCommonDialogOpenFilenameNoExt = g_strCommonDialogOpenFullPathname.Substring( nSlashPos + 1 );
                g_strCommonDialogOpenExt = "";
            }
            // FilterIndex is 1-based; it is also stored as text for
            // CommonDialogGetInfoFromLastOpen.
            nFilterIndex = dlg.FilterIndex;
            g_strCommonDialogOpenFilterIndex = nFilterIndex.ToString();
            return g_strCommonDialogOpenFullPathname;
        }

        // Returns information about the last file opened through the common dialog
        public string CommonDialogGetInfoFromLastOpen( enumCommonDialogInfo nInfo )
        {
            // Returns the cached field for nInfo. An enum value with no case returns "", and a
            // field not yet set returns null.
            string strInfo = "";
            switch( nInfo )
            {
                case enumCommonDialogInfo.COMMON_DLG_FULLPATHNAME:
                    strInfo = g_strCommonDialogOpenFullPathname;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_PATH:
                    strInfo = g_strCommonDialogOpenPath;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_FILENAME:
                    strInfo = g_strCommonDialogOpenFilename;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_FILENAME_NOEXT:
                    strInfo = g_strCommonDialogOpenFilenameNoExt;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_EXT:
                    strInfo = g_strCommonDialogOpenExt;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_FILTER_INDEX:
                    strInfo = g_strCommonDialogOpenFilterIndex;
                    break;
            }
            return strInfo;
        }

        // Displays the common dialog for saving a file
        public string CommonDialogShowSave( string strDialogTitle, string strInitialDirectory, string strFilter, ref int nFilterIndex )
        {
            // Same null rule and folder fallback as CommonDialogShowOpen, using the save-folder
            // cache.
            string strInitialDir = strInitialDirectory;
            string strFilterString = strFilter;
            if( strInitialDir.Equals( "" ) )
                strInitialDir = g_strCommonDialogSavePath;
            if( strFilterString.EndsWith( "|" ) )
                strFilterString = strFilterString.Substring( 0, strFilterString.Length - 1 );

            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Title = strDialogTitle;
            dlg.Filter = strFilterString;
            dlg.InitialDirectory = strInitialDir;
            if( dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
                return "";

            g_strCommonDialogSaveFullPathname = dlg.FileName;
            // The file name comes from FileInfo.Name here, where the open dialog uses
            // SafeFileName; both give the part after the last separator.
            FileInfo info = new FileInfo( dlg.FileName );
            g_strCommonDialogSaveFilename = info.Name;
            int nSlashPos = g_strCommonDialogSaveFullPathname.LastIndexOf( "\\" );
            g_strCommonDialogSavePath = g_strCommonDialogSaveFullPathname.Substring( 0, nSlashPos );
            int nDotPos = g_strCommonDialogSaveFullPathname.LastIndexOf( "." );
            if( nDotPos > nSlashPos )
            {
                g_strCommonDialogSaveFilenameNoExt = g_strCommonDialogSaveFullPathname.Substring( nSlashPos + 1, nDotPos - 1 - nSlashPos );
                g_strCommonDialogSaveExt = g_strCommonDialogSaveFullPathname.Substring( nDotPos + 1 );
            }
            else
            {
                int nLength = g_strCommonDialogSaveFullPathname.Length;
                // Without an extension, the length formula gives the same text as
                // Substring(nSlashPos + 1): for "C:\out\take1", length 12 and slash position 6
                // give Substring(7, 5), "take1".
                g_strCommonDialogSaveFilenameNoExt = g_strCommonDialogSaveFullPathname.Substring( nSlashPos + 1, nLength - 1 - nSlashPos );
                g_strCommonDialogSaveExt = "";
            }
            nFilterIndex = dlg.FilterIndex;
            g_strCommonDialogSaveFilterIndex = nFilterIndex.ToString();
            return g_strCommonDialogSaveFullPathname;
        }

        // Returns information about the last file saved through the common dialog
        public string CommonDialogGetInfoFromLastSave( enumCommonDialogInfo nInfo )
        {
            string strInfo = "";
            switch( nInfo )
            {
                case enumCommonDialogInfo.COMMON_DLG_FULLPATHNAME:
                    strInfo = g_strCommonDialogSaveFullPathname;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_PATH:
                    strInfo = g_strCommonDialogSavePath;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_FILENAME:
                    strInfo = g_strCommonDialogSaveFilename;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_FILENAME_NOEXT:
                    strInfo = g_strCommonDialogSaveFilenameNoExt;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_EXT:
                    strInfo = g_strCommonDialogSaveExt;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_FILTER_INDEX:
                    strInfo = g_strCommonDialogSaveFilterIndex;
                    break;
            }
            return strInfo;
        }

        // Applies a filter to the recorder
        public enumErrorCodes FilterApply( enumFilterNames nFilterName, enumFilterTypes nFilterType, float fFrequency1, float fFrequency2,
                                           float fGain, float fTransitionTime )
        {
            // The gain is divided by 100 before it is sent, so 50 becomes 0.5; FilterParametersGet
            // multiplies by 100 on the way back.
            m_errorLast = (enumErrorCodes)DJ.FilterApplyRecorder( m_nRecorderIndex, (Int16)nFilterName, (Int16)nFilterType,
                                                                   fFrequency1, fFrequency2, fGain / 100f, fTransitionTime );
            return m_errorLast;
        }

        // Removes the filter from the recorder
        public enumErrorCodes FilterReset()
        {
            m_errorLast = (enumErrorCodes)DJ.FilterResetRecorder( m_nRecorderIndex );
            return m_errorLast;
        }

        // Changes the parameters of the current filter
        public enumErrorCodes FilterParametersSet( float fFrequency1, float fFrequency2, float fGain, float fTransitionTime )
        {
            // Same division of the gain by 100 as FilterApply.
            m_errorLast = (enumErrorCodes)DJ.FilterSetParametersRecorder( m_nRecorderIndex, fFrequency1, fFrequency2, fGain / 100f, fTransitionTime );
            return m_errorLast;
        }

        // Returns the parameters of the current filter
        public enumErrorCodes FilterParametersGet( ref enumFilterNames nFilterName, ref enumFilterTypes nFilterType, ref float fFrequency1,
                                                   ref float fFrequency2, ref float fGain, ref float fTransitionTime )
        {
            int nName = 0;
            int nType = 0;
            m_errorLast = (enumErrorCodes)DJ.FilterGetParametersRecorder( m_nRecorderIndex, ref nName, ref nType, ref fFrequency1,
                                                                           ref fFrequency2, ref fGain, ref fTransitionTime );
            // Multiplying by 100 turns 0.5 back into 50. This, and the enum casts, happen even
            // when the call failed.
            fGain = fGain * 100f;
            nFilterName = (enumFilterNames)nName;
            nFilterType = (enumFilterTypes)nType;
            return m_errorLast;
        }

        // Waits while processing messages in console applications
        public void ConsoleWait( int nWaitTimeMs )
        {
            DJ.ConsoleWait( nWaitTimeMs );
        }

        // Informs the engine that the container is a Windows service
        public void ContainerIsWindowsService()
        {
            DJ.ContainerIsWinService();
        }

        // Starts a recording session from an entry of a zip file
        public enumErrorCodes StartFromZipFile( string strOutputPath, string strZipPathname, string strPassword, string strEntryName )
        {
            // Always uses the custom resample settings; the zip pathname, password and entry name
            // go as given.
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromZipW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                EncodeFormats.m_nResampleCustomChannels, -1, strOutputPath, strZipPathname, strPassword, strEntryName );
            return m_errorLast;
        }

        // Starts a split recording session from an entry of a zip file
        public enumErrorCodes StartSplitFromZipFile( string strOutputPathLeft, string strOutputPathRight, string strZipPathname, string strPassword, string strEntryName )
        {
            // The zip pathname is converted with bForSave false, before the outputs are converted
            // and joined.
            strZipPathname = CheckUnicodePathname( strZipPathname, false );
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromZipW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                EncodeFormats.m_nResampleCustomChannels, -1, strOutputPaths, strZipPathname, strPassword, strEntryName );
            return m_errorLast;
        }

        // Loads a sound for playback
        public enumErrorCodes LoadSoundForPlayback( string strPathname )
        {
            strPathname = CheckUnicodePathname( strPathname, false );
            // The player's sound is closed before the new one is loaded by the +1000 id.
            DJ.CloseSound( m_nPlayerIndex );
            m_errorLast = (enumErrorCodes)DJ.LoadSoundFast( (Int16)(m_nRecorderIndex+1000), strPathname );
            return m_errorLast;
        }

        // Returns the peak levels of the stream
        public enumErrorCodes StreamPeakLevelsGet( float[] tPeakLevels, int nLengthInMs, bool bRms, bool bStereo, enumVolumeScales nScaleType )
        {
            // The array is pinned so the garbage collector cannot move it while DJ writes through
            // the raw pointer, and the finally block frees the handle even if the call throws.
            // Nothing here checks the array's size against nLengthInMs or bStereo.
            GCHandle handle = GCHandle.Alloc( tPeakLevels, GCHandleType.Pinned );
            try
            {
                IntPtr pPeakLevels = handle.AddrOfPinnedObject();
                m_errorLast = (enumErrorCodes)DJ.StreamPeakLevelsGet( (Int16)(m_nRecorderIndex+1000), pPeakLevels, nLengthInMs, bRms, bStereo, (Int16)nScaleType );
            }
            finally
            {
                if( handle.IsAllocated )
                    handle.Free();
            }
            return m_errorLast;
        }

        // Returns the peak levels of the stream into unmanaged memory
        [EditorBrowsable( EditorBrowsableState.Never )]
        public enumErrorCodes StreamPeakLevelsGet( IntPtr pPeakLevels, int nLengthInMs, bool bRms, bool bStereo, enumVolumeScales nScaleType )
        {
            // The caller's unmanaged block is passed directly, with no pinning needed.
            m_errorLast = (enumErrorCodes)DJ.StreamPeakLevelsGet( (Int16)(m_nRecorderIndex+1000), pPeakLevels, nLengthInMs, bRms, bStereo, (Int16)nScaleType );
            return m_errorLast;
        }

        // Adds an equalizer band
        public enumErrorCodes EqualizerBandAdd( float fFrequency, float fBandwidth, float fGain )
        {
            // Bands are identified by frequency: the remove, gain and params calls all take
            // fFrequency rather than an index.
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerBandAdd( m_nRecorderIndex, fFrequency, fBandwidth, fGain );
            return m_errorLast;
        }

        // Removes an equalizer band
        public enumErrorCodes EqualizerBandRemove( float fFrequency )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerBandRemove( m_nRecorderIndex, fFrequency );
            return m_errorLast;
        }

        // Changes the gain of an equalizer band
        public enumErrorCodes EqualizerBandGainSet( float fFrequency, float fGainDecibel )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerBandSetGain( m_nRecorderIndex, fFrequency, fGainDecibel );
            return m_errorLast;
        }

        // Loads equalizer presets
        public enumErrorCodes EqualizerLoadPresets( enumEqualizerPresets nPreset )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerLoadPresets( m_nRecorderIndex, (Int16)nPreset );
            return m_errorLast;
        }

        // Returns the number of equalizer bands
        public enumErrorCodes EqualizerBandCountGet( ref int nCount )
        {
            // nCount is written only on success; on failure it keeps the caller's value.
            Int16 nBands = (Int16)DJ.RecorderEqualizerBandGetCount( m_nRecorderIndex );
            if( nBands >= 0 )
            {
                nCount = nBands;
                m_errorLast = enumErrorCodes.ERR_NOERROR;
            }
            else
                m_errorLast = (enumErrorCodes)nBands;
            return m_errorLast;
        }

        // Returns the parameters of an equalizer band
        public enumErrorCodes EqualizerBandParamsGet( float fFrequency, ref float fBandWidth, ref float fGain )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerBandGetParams( m_nRecorderIndex, fFrequency, ref fBandWidth, ref fGain );
            return m_errorLast;
        }

        // Changes the parameters of an equalizer band
        public enumErrorCodes EqualizerBandParamsSet( float fFrequency, ref float fBandwidth, ref float fGain )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerBandSetParams( m_nRecorderIndex, fFrequency, fBandwidth, fGain );
            return m_errorLast;
        }

        // Resets the equalizer
        public enumErrorCodes EqualizerReset()
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerReset( m_nRecorderIndex );
            return m_errorLast;
        }

        // Enables or disables the equalizer
        public enumErrorCodes EqualizerEnable( bool bEnable )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerEnable( m_nRecorderIndex, bEnable );
            return m_errorLast;
        }

        // Indicates whether the equalizer is enabled
        public enumErrorCodes EqualizerIsEnabled( ref bool bEnabled )
        {
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerIsEnabled( m_nRecorderIndex, ref bEnabled );
            return m_errorLast;
        }

        // Returns the frequency of an equalizer band
        public enumErrorCodes EqualizerBandFrequencyGet( int nIndex, ref float fFrequency )
        {
            // Only results above 0 count as success, and only then is fFrequency written; 0 or
            // less is stored as an error code.
            float fValue = (Int16)DJ.RecorderEqualizerBandGetFrequency( m_nRecorderIndex, nIndex );
            if( fValue > 0 )
            {
                fFrequency = fValue;
                m_errorLast = enumErrorCodes.ERR_NOERROR;
            }
            else
                m_errorLast = (enumErrorCodes)(int)fValue;
            return m_errorLast;
        }

        // Loads the equalizer settings from a file
        public enumErrorCodes EqualizerLoadFromFile( string strPathname )
        {
            strPathname = CheckUnicodePathname( strPathname, false );
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerLoad( m_nRecorderIndex, strPathname );
            return m_errorLast;
        }

        // Loads the equalizer settings from a memory stream
        public enumErrorCodes EqualizerLoadFromMemoryStream( MemoryStream ms )
        {
            // ToArray copies the data, also from a stream built over a given array, whose
            // GetBuffer throws.
            byte[] buffer = ms.ToArray();
            // ToArray returns exactly Length bytes, so nLength equals buffer.Length.
            int nLength = (int)ms.Length;
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerLoadFromBuffer( m_nRecorderIndex, buffer, nLength );
            return m_errorLast;
        }

        // Saves the equalizer settings to a file
        public enumErrorCodes EqualizerSaveToFile( string strPathname )
        {
            // Converted with bForSave true, so a non-ASCII target path is created empty before its
            // short form is taken.
            strPathname = CheckUnicodePathname( strPathname, true );
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerSave( m_nRecorderIndex, strPathname );
            return m_errorLast;
        }

        // Saves the equalizer settings to a memory stream
        public enumErrorCodes EqualizerSaveToMemoryStream( MemoryStream ms )
        {
            int nLength = 0;
            // This works in two steps: ask DJ for the size, then resize the stream and let DJ
            // write into its buffer. A failure in the first step returns before the stream is
            // touched.
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerSaveToBufferGetLength( m_nRecorderIndex, ref nLength );
            if( m_errorLast != enumErrorCodes.ERR_NOERROR )
                return m_errorLast;

            // GetBuffer returns the stream's own array, which can be longer than Length, so
            // nLength is re-read from Length, and DJ writes straight into the stream without a
            // copy. A stream built over a fixed array throws when SetLength exceeds its capacity,
            // and GetBuffer throws when that array is not publicly visible. Position is not reset
            // here.
            ms.SetLength( nLength );
            byte[] buffer = ms.GetBuffer();
            nLength = (int)ms.Length;
            m_errorLast = (enumErrorCodes)DJ.RecorderEqualizerSaveToBuffer( m_nRecorderIndex, buffer, nLength );
            return m_errorLast;
        }

        // Applies effects also to the spectrum feedback
        public void EffectsOnSpectrumEnable( bool bEnable )
        {
            DJ.RecFeedbacksWithDspFx( bEnable );
        }

        // Enables or disables the internal encoders
        public void EnableInternalEncoders( bool bEnable )
        {
            DJ.EnableInternalEncoders( bEnable );
        }

        // Sets the folder for temporary files
        public enumErrorCodes SetFolderForTempFiles( string strPath )
        {
            m_errorLast = (enumErrorCodes)DJ.SetFolderForTempFiles( strPath );
            return m_errorLast;
        }

        // Returns the type of an input device
        public enumErrorCodes GetInputDeviceType( Int16 nInputDevice, ref enumCoreAudioDeviceTypes nDeviceType, ref bool bIsLoopback )
        {
            int nType = 0;
            // nType is read through an int and cast to enumCoreAudioDeviceTypes even on failure;
            // bIsLoopback passes straight through.
            m_errorLast = (enumErrorCodes)DJ.GetInputDeviceType( nInputDevice, ref nType, ref bIsLoopback );
            nDeviceType = (enumCoreAudioDeviceTypes)nType;
            return m_errorLast;
        }

        // Starts a split recording session from an ASIO device
        public enumErrorCodes StartSplitFromAsioDevice( Int16 nDeviceIndex, Int16 nFirstChannel, string strOutputPathLeft, string strOutputPathRight )
        {
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            // Both branches pass a fixed channel count of 2, starting at nFirstChannel.
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromAsioDeviceW( m_nRecorderIndex, EncodeFormats.m_nResampleNativeFormat,
                                                    nDeviceIndex, nFirstChannel, 2, strOutputPaths );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromAsioDeviceW( m_nRecorderIndex, EncodeFormats.m_nResampleCustomFrequency,
                                                    EncodeFormats.m_nResampleCustomChannels, -1, nDeviceIndex, nFirstChannel, 2, strOutputPaths );
            return m_errorLast;
        }

        // Starts a recording session from a player
        public enumErrorCodes StartFromDjStudioPlayer( int nPlayerHandle, bool bApplyBeforeEffects, string strOutputPath )
        {
            strOutputPath = CheckUnicodePathname( strOutputPath, true );
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            // nPlayerHandle and bApplyBeforeEffects pass unchanged to both branches.
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromPlayerW( m_nRecorderIndex, nPlayerHandle, bApplyBeforeEffects,
                                                    EncodeFormats.m_nResampleNativeFormat, strOutputPath );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromPlayerW( m_nRecorderIndex, nPlayerHandle, bApplyBeforeEffects,
                                                    EncodeFormats.m_nResampleCustomFrequency, EncodeFormats.m_nResampleCustomChannels, -1, strOutputPath );
            return m_errorLast;
        }

        // Starts a split recording session from a player
        public enumErrorCodes StartSplitFromDjStudioPlayer( int nPlayerHandle, bool bApplyBeforeEffects, string strOutputPathLeft, string strOutputPathRight )
        {
            strOutputPathLeft = CheckUnicodePathname( strOutputPathLeft, true );
            strOutputPathRight = CheckUnicodePathname( strOutputPathRight, true );
            string strOutputPaths = strOutputPathLeft;
            strOutputPaths += "|@#|";
            strOutputPaths += strOutputPathRight;
            SendRecordingParameters();
            DJ.CloseSound( m_nPlayerIndex );
            if( EncodeFormats.m_nResampleMode == enumResampleModes.RESAMPLE_MODE_NATIVE_FORMAT )
                m_errorLast = (enumErrorCodes)DJ.RecorderStartFromPlayerW( m_nRecorderIndex, nPlayerHandle, bApplyBeforeEffects,
                                                    EncodeFormats.m_nResampleNativeFormat, strOutputPaths );
            else
                m_errorLast = (enumErrorCodes)DJ.RecorderStartParamFromPlayerW( m_nRecorderIndex, nPlayerHandle, bApplyBeforeEffects,
                                                    EncodeFormats.m_nResampleCustomFrequency, EncodeFormats.m_nResampleCustomChannels, -1, strOutputPaths );
            return m_errorLast;
        }

        // Indicates whether a tag of the given type is available
        public Int16 IsTagAvailable( enumTagTypes nTagType )
        {
            // On failure this returns 0, not the negative code, so a 0 result means either no tag
            // or an error; LastError tells which.
            Int16 nAvailable = (Int16)DJ.IsTagAvailable( (Int16)(m_nRecorderIndex+1000), (Int16)nTagType );
            if( nAvailable >= 0 )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nAvailable;
            }

            // Failure
            m_errorLast = (enumErrorCodes)nAvailable;
            return 0;
        }

        // Returns a string of a tag
        public string GetTagString( enumTagTypes nTagType, Int16 nStringIndex )
        {
            // Tag strings get a 20480-character buffer, twenty times the usual 1024, and the text
            // is trimmed the same way.
            char[] tChars = new char[20480];
            uint nErrorCode = DJ.GetTagStringDotNet( (Int16)(m_nRecorderIndex+1000), (Int16)nTagType, nStringIndex, tChars, 20480 );
            if( 0 == nErrorCode )
            {
                // Successful
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string( tChars ).TrimEnd( '\0' ).Trim();
            }
            else
            {
                // Failure
                m_errorLast = (enumErrorCodes)nErrorCode;
                return "";
            }
        }

        // Converts a color into its RGB integer value, -1 for an empty color
        internal int ColorToInt( Color color )
        {
            // The layout is 0x00BBGGRR, as in a Win32 COLORREF, so R=0x12, G=0x34, B=0x56 gives
            // 0x563412. Alpha is dropped, and because a real color never exceeds 0xFFFFFF, -1
            // stays free to mean Color.Empty.
            if( color.IsEmpty )
                return -1;
            return color.R | ( color.G << 8 ) | ( color.B << 16 );
        }

        // Converts a RGB integer value into a color, -1 gives an empty color
        internal void IntToColor( int color32, ref Color color )
        {
            if( color32 == -1 )
            {
                color = Color.Empty;
                return;
            }
            // Reverses ColorToInt with alpha forced to 255, so 0x563412 gives R=0x12, G=0x34,
            // B=0x56. Bits above 0xFFFFFF are masked away.
            color = Color.FromArgb( 255, color32 & 0xFF, ( color32 & 0xFF00 ) >> 8, ( color32 & 0xFF0000 ) >> 16 );
        }

        // Splits a RGB integer value into its components
        internal bool GetRGB( int colorRGB, out int red, out int green, out int blue )
        {
            // All three outputs are zeroed first, so for -1 the method returns false with every
            // component 0.
            red = 0;
            green = 0;
            blue = 0;
            if( colorRGB == -1 )
                return false;
            red = colorRGB & 0xFF;
            green = ( colorRGB & 0xFF00 ) >> 8;
            blue = ( colorRGB & 0xFF0000 ) >> 16;
            return true;
        }

        // Allows attaching a window handle (or window parent handle) to a feedback class instance inside the engine
        internal enumErrorCodes CreateFeedback(
                                            enumFeedbacks nType,
                                            IntPtr hWndTarget )
        {
            // A FBK_SPECTRUM feedback and a FBK_VUMETER feedback skip the window check. Every other
            // type requires a live window handle.
            if( ( nType != enumFeedbacks.FBK_VUMETER ) && ( nType != enumFeedbacks.FBK_SPECTRUM ) )
            {
                // The handle is checked against 0 before IsWindow is called. This early
                // ERR_INVALID_WINDOW return is not stored in m_errorLast, unlike DJ's result
                // below.
                if( ( hWndTarget.ToInt32() == 0 ) || ( IsWindow( hWndTarget ) == 0 ) )
                    return enumErrorCodes.ERR_INVALID_WINDOW;
            }
            m_errorLast = (enumErrorCodes)( DJ.CreateFeedback( (Int16)(m_nRecorderIndex+1000), (Int16)nType, hWndTarget ) );
            return m_errorLast;
        }

        // Allows attaching a window handle (or window parent handle) to a feedback class instance inside the engine
        internal enumErrorCodes CreateFeedbackEx(
                                            enumFeedbacks nType,
                                            IntPtr hWndParent, int nLeft, int nTop,
                                            int nWidth, int nHeight )
        {
            // Same window rule as CreateFeedback, applied to the parent handle.
            if( ( nType != enumFeedbacks.FBK_VUMETER ) && ( nType != enumFeedbacks.FBK_SPECTRUM ) )
            {
                if( ( hWndParent.ToInt32() == 0 ) || ( IsWindow( hWndParent ) == 0 ) )
                    return enumErrorCodes.ERR_INVALID_WINDOW;
            }

            // The parent handle is narrowed with ToInt32, which throws OverflowException in a
            // 64-bit process when the value does not fit.
            m_errorLast = (enumErrorCodes)( DJ.CreateFeedbackEx(
                                            (Int16)(m_nRecorderIndex+1000),
                                            (Int16)nType,
                                            hWndParent.ToInt32(),
                                            nLeft, nTop, nWidth, nHeight ) );
            return m_errorLast;
        }

        // Force the resizing of a feedback windows that is embedded inside the engine
        internal enumErrorCodes ResizeFeedback( enumFeedbacks nType, int nWidth, int nHeight )
        {
            // Width and height are cast to uint without a check, so -1 arrives as 4294967295.
            m_errorLast = (enumErrorCodes)( DJ.ResizeFeedback( (Int16)(m_nRecorderIndex+1000), (Int16)nType,
                                                                (uint)nWidth, (uint)nHeight ) );
            return m_errorLast;
        }

        // Changes the visibility of a feedback window
        internal enumErrorCodes ShowFeedback( enumFeedbacks nType, bool bShow )
        {
            m_errorLast = (enumErrorCodes)( DJ.ShowFeedback( (Int16)(m_nRecorderIndex+1000), (Int16)nType, bShow ) );
            return m_errorLast;
        }

        // Allows to reset the notification window after a feedback is created
        internal enumErrorCodes SetFeedbackHwnd( enumFeedbacks nType, IntPtr hWndTarget )
        {
            // Replaces the target handle without the IsWindow check that CreateFeedback applies.
            m_errorLast = (enumErrorCodes)( DJ.SetFeedbackHwnd( (Int16)(m_nRecorderIndex+1000), (Int16)nType, hWndTarget ) );
            return m_errorLast;
        }

        // Get VU Meter configuration parameters
        internal void GetConfigFeedback( ref AdjMmsEngWrapper.VU_PARAMS_DESC config )
        {
            // The four GetConfigFeedback overloads are picked at compile time by descriptor type,
            // each calling the matching DJ getter with the +1000 id. They return nothing and leave
            // m_errorLast alone, while the SetConfigFeedback overloads below store the code.
            DJ.GetConfigVuMeter( (Int16)(m_nRecorderIndex+1000), config );
        }

        // Get Spectrum Analyzer configuration parameters
        internal void GetConfigFeedback( ref AdjMmsEngWrapper.SPECTR_PARAMS_DESC config )
        {
            DJ.GetConfigSpectrum( (Int16)(m_nRecorderIndex+1000), config );
        }

        // Get Oscilloscope configuration parameters
        internal void GetConfigFeedback( ref AdjMmsEngWrapper.OSCILL_PARAMS_DESC config )
        {
            DJ.GetConfigOscilloscope( (Int16)(m_nRecorderIndex+1000), config );
        }
        
        // Get Waveform configuration parameters
        internal void GetConfigFeedback( ref AdjMmsEngWrapper.WAVEFORM_DISPLAY_DESC config )
        {
            DJ.GetConfigWaveform( (Int16)(m_nRecorderIndex+1000), config );
        }
        
        // Set VU Meter configuration parameters
        internal enumErrorCodes SetConfigFeedback( ref AdjMmsEngWrapper.VU_PARAMS_DESC config )
        {
            m_errorLast = (enumErrorCodes)( DJ.SetConfigVuMeter( (Int16)(m_nRecorderIndex+1000), config ) );
            return m_errorLast;
        }
        
        // Set Spectrum Analyze configuration parameters
        internal enumErrorCodes SetConfigFeedback( ref AdjMmsEngWrapper.SPECTR_PARAMS_DESC config )
        {
            m_errorLast = (enumErrorCodes)( DJ.SetConfigSpectrum( (Int16)(m_nRecorderIndex+1000), config ) );
            return m_errorLast;
        }
        
        // Set Oscilloscope configuration parameters
        internal enumErrorCodes SetConfigFeedback(  ref AdjMmsEngWrapper.OSCILL_PARAMS_DESC config )
        {
            m_errorLast = (enumErrorCodes)( DJ.SetConfigOscilloscope( (Int16)(m_nRecorderIndex+1000), config ) );
            return m_errorLast;
        }
        
        // Set Waveform configuration parameters
        internal enumErrorCodes SetConfigFeedback(  ref AdjMmsEngWrapper.WAVEFORM_DISPLAY_DESC config )
        {
            m_errorLast = (enumErrorCodes)( DJ.SetConfigWaveform( (Int16)(m_nRecorderIndex+1000), config ) );
            return m_errorLast;
        }
        
        // Sends the stored recording parameters to the player component
        // They will be applied for the next file generated
        internal void SendRecordingParameters()
        {
            // Standard encodings
            AdjMmsEngWrapper.RECORDING_DESC pParameters = new AdjMmsEngWrapper.RECORDING_DESC();
            // Builds one descriptor per encoder family and hands each to DJ in turn: the main
            // block (formats, WMA, OGG, MP3, CDDB tag flag), then AAC, MP2, OPUS, AACPlus, the
            // misc container modes, RAW endianness and finally ACM. Enum values are narrowed to
            // Int16, and booleans are written as 1 or 0.
            pParameters.nEncodeFormatForCdRipping = (Int16)EncodeFormats.m_nForCdRipping;
            pParameters.nEncodeFormatForRecording = (Int16)EncodeFormats.m_nForRecording;
            
            pParameters.nEncodeWmaMode = (Int16)EncodeFormats.WMA.m_nEncodeMode;
            pParameters.nEncodeWmaVBRQuality = EncodeFormats.WMA.m_nQuality;
            pParameters.nEncodeWmaCBR = EncodeFormats.WMA.m_nCBR;
            pParameters.nEncodeOggMode = (Int16)EncodeFormats.OGG.m_nEncodeMode;
            pParameters.fEncodeOggQuality = EncodeFormats.OGG.m_fQuality;
            pParameters.nEncodeOggBitrate = EncodeFormats.OGG.m_nBitrate;
            pParameters.nEncodeOggResampleFreq = EncodeFormats.OGG.m_nResampleFrequency;
            if( EncodeFormats.OGG.m_bDownmix == true )
                pParameters.bEncodeOggDownmix = 1;
            else
                pParameters.bEncodeOggDownmix = 0;
            pParameters.nEncodeMp3Mode = (Int16)EncodeFormats.MP3.m_nEncodeMode;
            pParameters.nEncodeMp3Presets = (Int16)EncodeFormats.MP3.m_nPreset;
            pParameters.nEncodeMp3ABR = EncodeFormats.MP3.m_nABR;
            pParameters.nEncodeMp3CBR = EncodeFormats.MP3.m_nCBR;
            if( EncodeFormats.MP3.m_bDownmix == true )
                pParameters.bEncodeMp3Downmix = 1;
            else
                pParameters.bEncodeMp3Downmix = 0;
            if( m_bCddbAddTagOnCdRipping == true )
                pParameters.bCddbAddTagOnCdRipping = 1;
            else
                pParameters.bCddbAddTagOnCdRipping= 0;
            pParameters.strEncodeOggCustomString = EncodeFormats.OGG.m_strCustomString;
            pParameters.strEncodeMp3CustomString = EncodeFormats.MP3.m_strCustomString;
            pParameters.nEncodeWmaProfile = EncodeFormats.WMA.m_nProfile;

            // Apply all of them
            DJ.SetRecordingParameters( m_nRecorderIndex, pParameters );
        
            // AAC encoding
            AdjMmsEngWrapper.RECORDING_AAC_DESC pParametersAac = new AdjMmsEngWrapper.RECORDING_AAC_DESC();
            // AAC settings go in their own descriptor, with m_bWrapInMP4 turned into 1 or 0 like
            // the other flags.
            pParametersAac.nEncodeAacMode = (Int16)EncodeFormats.AAC.m_nEncodeMode;
            pParametersAac.fEncodeAacQuality = EncodeFormats.AAC.m_fQuality;
            if( EncodeFormats.AAC.m_bWrapInMP4 == true )
                pParametersAac.bEncodeAacWrapMp4 = 1;
            else
                pParametersAac.bEncodeAacWrapMp4 = 0;
            pParametersAac.strEncodeAacCustomString = EncodeFormats.AAC.m_strCustomString;
            DJ.SetRecordingParametersAac( m_nRecorderIndex, pParametersAac );

            // MP2 encoding
            AdjMmsEngWrapper.RECORDING_MP2_DESC pParametersMp2 = new AdjMmsEngWrapper.RECORDING_MP2_DESC();
            pParametersMp2.nEncodeMp2Mode = (Int16)EncodeFormats.MP2.m_nEncodeMode;
            pParametersMp2.nEncodeMp2CBR = EncodeFormats.MP2.m_nCBR;
            if( EncodeFormats.MP2.m_bDownmix == true )
                pParametersMp2.bEncodeMp2Downmix = 1;
            else
                pParametersMp2.bEncodeMp2Downmix = 0;
            pParametersMp2.strEncodeMp2CustomString = EncodeFormats.MP2.m_strCustomString;
            DJ.SetRecordingParametersMp2( m_nRecorderIndex, pParametersMp2 );

            // OPUS encoding
            AdjMmsEngWrapper.RECORDING_OPUS_DESC pParametersOpus = new AdjMmsEngWrapper.RECORDING_OPUS_DESC();
            // Opus carries a downmix mode, narrowed to Int16, rather than a 1/0 downmix flag.
            pParametersOpus.nEncodeOpusMode = (Int16)EncodeFormats.OPUS.m_nEncodeMode;
            pParametersOpus.nEncodeOpusBitrate = EncodeFormats.OPUS.m_nBitrate;
            pParametersOpus.nEncodeOpusDownmixMode = (Int16)EncodeFormats.OPUS.m_nDownmixMode;
            pParametersOpus.strEncodeOpusCustomString = EncodeFormats.OPUS.m_strCustomString;
            DJ.SetRecordingParametersOpus( m_nRecorderIndex, pParametersOpus );

            // AACP encoding
            AdjMmsEngWrapper.RECORDING_AACP_DESC pParametersAacPlus = new AdjMmsEngWrapper.RECORDING_AACP_DESC();
            pParametersAacPlus.nEncodeMode = (Int16)EncodeFormats.AACPlus.m_nEncodeMode;
            pParametersAacPlus.nEncodeBitrate = EncodeFormats.AACPlus.m_nEncodeCBR;
            pParametersAacPlus.strEncodeCustomString = EncodeFormats.AACPlus.m_strCustomString;
            DJ.SetRecordingParametersAacPlus( m_nRecorderIndex, pParametersAacPlus );

            // Various encodings
            AdjMmsEngWrapper.ENCODING_MODES_DESC pMisc = new AdjMmsEngWrapper.ENCODING_MODES_DESC();
            // The container modes, and the endianness and ACM settings below, use the +1000 id,
            // whereas the descriptors above use m_nRecorderIndex.
            pMisc.nWavMode = (Int16)EncodeFormats.WAV.m_nEncodeMode;
            pMisc.nW64Mode = (Int16)EncodeFormats.W64.m_nEncodeMode;
            pMisc.nAIFFMode = (Int16)EncodeFormats.AIFF.m_nEncodeMode;
            pMisc.nAUMode = (Int16)EncodeFormats.AU.m_nEncodeMode;
            pMisc.nPAFMode = (Int16)EncodeFormats.PAF.m_nEncodeMode;
            pMisc.nSVXMode = (Int16)EncodeFormats.SVX.m_nEncodeMode;
            pMisc.nNISTMode = (Int16)EncodeFormats.NIST.m_nEncodeMode;
            pMisc.nVOCMode = (Int16)EncodeFormats.VOC.m_nEncodeMode;
            pMisc.nIRCAMMode = (Int16)EncodeFormats.IRCAM.m_nEncodeMode;
            pMisc.nPVFMode = (Int16)EncodeFormats.PVF.m_nEncodeMode;
            pMisc.nCAFMode = (Int16)EncodeFormats.CAF.m_nEncodeMode;
            pMisc.nRAWMode = (Int16)EncodeFormats.RAW.m_nEncodeMode;
            pMisc.nFLACMode = (Int16)EncodeFormats.FLAC.m_nEncodeMode;
            DJ.SetMiscEncodingModes( (Int16)(m_nRecorderIndex+1000), pMisc );

            // RAW endianness
            Int16 nEndianType = 0;
            // nEndianType is 1 for big-endian and 0 otherwise.
            if( EncodeFormats.RAW.m_bUseBigEndian == true )
                nEndianType = 1;
            DJ.SetRawEndianness( (Int16)(m_nRecorderIndex+1000), nEndianType );

            // Finally, ACM encode mode
            switch( EncodeFormats.ACM.m_nEncodeMode )
            {
                // Only these two ACM modes lead to a SetCodecACM call; any other value makes none.
                case enumAcmEncodeModes.ACM_ENCODE_USE_CODEC_INDEX:

                    DJ.SetCodecACM( (Int16)(m_nRecorderIndex+1000),
                                    EncodeFormats.ACM.m_nCodecIndex,
                                    EncodeFormats.ACM.m_nCodecFormatIndex );
                    break;

                case enumAcmEncodeModes.ACM_ENCODE_USE_WAV_FORMAT:

                    // The WAV-format mode sends -2 for both arguments in place of the stored codec
                    // and format indexes.
                    DJ.SetCodecACM( (Int16)(m_nRecorderIndex+1000),
                                    -2, -2 );
                    break;
            }
        }

        // Sets the background picture of a feedback from a file
        internal enumErrorCodes SetFeedbackBackPictureFromFile( enumFeedbacks nFeedbackType, string strPathname )
        {
            strPathname = CheckUnicodePathname( strPathname, false );
            m_errorLast = (enumErrorCodes)DJ.SetFeedbackBackPictureFromFile( (Int16)(m_nRecorderIndex+1000), (Int16)nFeedbackType, strPathname );
            return m_errorLast;
        }

        // Sets the background picture of a feedback from a bitmap handle
        internal enumErrorCodes SetFeedbackBackPictureFromHandle( enumFeedbacks nFeedbackType, IntPtr hBitmap )
        {
            // The bitmap handle is narrowed with ToInt32, like the other handles passed as int.
            m_errorLast = (enumErrorCodes)DJ.SetFeedbackBackPictureFromHandle( (Int16)(m_nRecorderIndex+1000), (Int16)nFeedbackType, hBitmap.ToInt32() );
            return m_errorLast;
        }

        // Returns the pathname unchanged if it only contains ASCII characters,
        // otherwise its short form, which the engine can handle
        internal string CheckUnicodePathname( string strPathname, bool bForSave )
        {
            // Verify if the current characters set will cover this string
            if( strPathname == System.Text.Encoding.ASCII.GetString( System.Text.Encoding.ASCII.GetBytes( strPathname ) ) )
                return strPathname; // <---- FAST

            // If it's a file to be created, make sure it exists before proceeding
            FileInfo info;
            // The fast check encodes to ASCII and back, turning any non-ASCII character into '?':
            // "C:\é.wav" reads back as "C:\?.wav", no longer matches, and falls through to here. A
            // null pathname throws ArgumentNullException from GetBytes before that.
            if( bForSave == true )
            {
                // Check if this file exists, ifn't create an empty file and close it
                info = new FileInfo( strPathname );
                if( info.Exists == false )
                {
                    // Create returns an open FileStream that is closed at once, leaving a
                    // zero-length file, so the path exists for GetShortPathName.
                    FileStream fs = info.Create();
                    fs.Close();
                }
            }

            // We also need to convert the pathname to ANSI. The file has to exist
            // because API GetShortPathName returns an error on a non-existing file
            System.Text.StringBuilder sb = new System.Text.StringBuilder( 255 );
            // The builder's capacity of 255 is passed as the buffer size and GetShortPathName's
            // return value is not examined, so the result is whatever the builder holds, empty if
            // nothing was written. On volumes without 8.3 names the long path comes back as is.
            GetShortPathName( strPathname, sb, sb.Capacity );
            return sb.ToString();
        }

        // Spectrum analyze values output
        internal enumErrorCodes GetSpectrumTable( Int16[] tableValues, int nTableLength )
        {
            // Both overloads read spectrum values into caller storage by the +1000 id.
            // nTableLength is cast to uint, so a negative length becomes a very large count.
            m_errorLast = (enumErrorCodes)DJ.GetSpectrumTable( (Int16)(m_nRecorderIndex+1000), tableValues, (uint)nTableLength );
            return m_errorLast;
        }
        
        // Spectrum analyze values output into unmanaged memory
        internal enumErrorCodes GetSpectrumTable( IntPtr tableValues, int nTableLength )
        {
            m_errorLast = (enumErrorCodes)DJ.GetSpectrumTable( (Int16)(m_nRecorderIndex+1000), tableValues, (uint)nTableLength );
            return m_errorLast;
        }

        /// <summary>
        /// Must be static because addrCallbackSetLastError is built in a field initializer, where
        /// no instance method can be named. That field keeps the delegate reachable for as long as
        /// this object is. The callback writes to g_this, the last instance whose
        /// InitRecordingSystem reached the registration.
        /// </summary>
        private static void SetLastErrorCallback( int nLastError )
        {
            g_this.m_errorLast = (enumErrorCodes) nLastError;
        }        
    }
}
