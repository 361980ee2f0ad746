/*
 * Holds every option the user can set, saved and loaded as XML by ApplicationMethods through its
 * public read-write properties. XmlSerializer builds the object first and then sets only the
 * elements it finds. So the field initializers are the defaults both for a fresh instance and for
 * options missing from a file. Three getters change what they return:
 * StartDetectionByStartApplication reads false while ReadAssemblyInfo.IsTrial holds,
 * LogfilesLocation can fall back to the default folder, and MinMsByModulation enforces a floor of
 * 100.
 */
using BriveLio.CalroTia.Version1_2.Enums;
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections;

namespace BriveLio.CalroTia.Version1_2.Application
{
    public class UserSettings
    {

        /// <summary>
        /// A fixed folder under the user's roaming application data, used as the initial log
        /// location and whenever a stored location contains "...".
        /// </summary>
        public static string DefaultLogfileLocation()
        {
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"PELLAREL Silence Detection");
        }

        private bool _LanguageAsk = true;
        /// <summary>
        /// The two-letter code of the UI culture at construction, e.g. "en"; a loaded file
        /// overrides it.
        /// </summary>
        private string _Language = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
        private bool _StartDetectionByStartApplication = false;

        private bool _Logfiles = false;
        private string _LogfilesLocation = DefaultLogfileLocation();
        private int _SoundcardRecord;

        private bool _ShowErrorMessageAboutInput = true;

        /// <summary>
        /// The defaults are 60 000 ms (one minute) here, 300 ms for MinMsByModulation, and -50 for
        /// DbSilent.
        /// </summary>
        private int _MaxMsOfSilent = 60000;
        private int _MinMsByModulation = 300;
        private int _DbSilent = -50;
        // ChannelDetection
        private ChannelDetection _ChannelDetection = ChannelDetection.LeftRight;
        private bool _CloseWindowByModulation = true;
        private bool _Beep = false;
        private bool _BeepByModulation = false;

        private bool _EmailBySilence = false;
        private string _EmailSMTPServer = "";
        private int _EmailSMTPServerPort = 25;
        private bool _EmailSMTPAutorisation = false;
        private string _EmailSMTPUsername = string.Empty;
        private string _EmailSMTPPassword = string.Empty;
        /// <summary>
        /// Address and number lists start empty rather than null, so they can be iterated on a
        /// fresh instance.
        /// </summary>
        private ArrayList _EmailAddresses = new ArrayList();
        private bool _EmailRepeatSending = false;
        private int _EmailRepeateInterval = 20;
        private bool _EmailSendWhenModulationBack = false;

        private bool _SMSBySilence = false;
        private ArrayList _SMSTelephoneNumbers = new ArrayList();

        private bool _apiCallBySilence = false;

        private bool _SMSByModulation = false;

        private bool _apiCallByModulation = false;

        private bool _RunBySilence = false;
        private string _RunProgramBySilence = "";
        private string _RunProgramBySilenceArgs = "";

        private bool _RunByModulation = false;
        private string _RunProgramByModulation = "";
        private string _RunProgramByModulationArgs = "";

        private PlanningTypes _PlanningType = PlanningTypes.DetectExcept;
        /// <summary>
        /// Planning times and API calls are kept as plain strings and start as empty arrays.
        /// </summary>
        private string[] _PlanningTimes = new string[0];

        private string[] _ApiCalls = new string[0];

        private bool _InNotificationArea = false;


        public bool InNotificationArea { get => _InNotificationArea; set => _InNotificationArea = value; }
        public PlanningTypes PlanningType { get => _PlanningType; set => _PlanningType = value; }
        public string[] PlanningTimes { get => _PlanningTimes; set => _PlanningTimes = value; }
        public string[] ApiCalls { get => _ApiCalls; set => _ApiCalls = value; }
        public bool LanguageAsk { get => _LanguageAsk; set => _LanguageAsk = value; }
        public string Language { get => _Language; set => _Language = value; }
        public bool RunBySilence { get => _RunBySilence; set => _RunBySilence = value; }
        public string RunProgramBySilence { get => _RunProgramBySilence; set => _RunProgramBySilence = value; }
        public string RunProgramBySilenceArgs { get => _RunProgramBySilenceArgs; set => _RunProgramBySilenceArgs = value; }
        public bool RunByModulation { get => _RunByModulation; set => _RunByModulation = value; }
        public string RunProgramByModulation { get => _RunProgramByModulation; set => _RunProgramByModulation = value; }
        public string RunProgramByModulationArgs { get => _RunProgramByModulationArgs; set => _RunProgramByModulationArgs = value; }
        public bool SMSBySilence { get => _SMSBySilence; set => _SMSBySilence = value; }
        public bool ApiCallBySilence { get => _apiCallBySilence; set => _apiCallBySilence = value; }
        public ArrayList SMSTelephoneNumbers { get => _SMSTelephoneNumbers; set => _SMSTelephoneNumbers = value; }
        public string MessageBirdApiToken { get; set; } = "";
        public bool SMSByModulation { get => _SMSByModulation; set => _SMSByModulation = value; }
        public bool ApiCallByModulation { get => _apiCallByModulation; set => _apiCallByModulation = value; }
        public bool EmailBySilence { get => _EmailBySilence; set => _EmailBySilence = value; }
        public string EmailSMTPServer { get => _EmailSMTPServer; set => _EmailSMTPServer = value; }
        public int EmailSMTPServerPort { get => _EmailSMTPServerPort; set => _EmailSMTPServerPort = value; }
        public bool EmailSMTPAutorisation { get => _EmailSMTPAutorisation; set => _EmailSMTPAutorisation = value; }
        public string EmailSMTPUsername { get => _EmailSMTPUsername; set => _EmailSMTPUsername = value; }
        public string EmailSMTPPassword { get => _EmailSMTPPassword; set => _EmailSMTPPassword = value; }
        public bool EmailSMTPSsl { get; set; }
        /// <summary>
        /// EmailAddressFrom and SoundDeviceInput have no initializer and start null; EmailSMTPSsl
        /// starts false.
        /// </summary>
        public string EmailAddressFrom { get; set; }
        public ArrayList EmailAddresses { get => _EmailAddresses; set => _EmailAddresses = value; }
        public bool EmailRepeatSending { get => _EmailRepeatSending; set => _EmailRepeatSending = value; }
        public int EmailRepeateInterval { get => _EmailRepeateInterval; set => _EmailRepeateInterval = value; }
        public bool EmailSendWhenModulationBack { get => _EmailSendWhenModulationBack; set => _EmailSendWhenModulationBack = value; }
        /// <summary>
        /// Under a trial this reads false. XmlSerializer saves through the getter, so saving during
        /// a trial also writes false.
        /// </summary>
        public bool StartDetectionByStartApplication { get => ReadAssemblyInfo.IsTrial ? false : _StartDetectionByStartApplication; set => _StartDetectionByStartApplication = value; }
        public bool Logfiles { get => _Logfiles; set => _Logfiles = value; }
        /// <summary>
        /// A stored path containing "..." reads as the default folder, and saving then writes the
        /// default. E.g. "C:\...\Logs" reads as the application-data folder.
        /// </summary>
        public string LogfilesLocation { get => _LogfilesLocation.Contains("...") ? DefaultLogfileLocation() : _LogfilesLocation; set => _LogfilesLocation = value; }
        /// <summary>
        /// Has no initializer, so a fresh instance gets DirectSound, the first TypeAudioDevice
        /// member.
        /// </summary>
        public Values.TypeAudioDevice TypeAudio { get; set; }
        public string SoundDeviceInput { get; set; }
        public int MaxMsOfSilent { get => _MaxMsOfSilent; set => _MaxMsOfSilent = value; }
        /// <summary>
        /// The getter raises values below 100 to 100 and stores that. E.g. 50 reads as 100 and
        /// stays 100 afterwards; values of 100 or more pass unchanged.
        /// </summary>
        public int MinMsByModulation { get => (_MinMsByModulation < 100 ? (_MinMsByModulation = 100) : _MinMsByModulation); set => _MinMsByModulation = value; }
        public int DbSilent { get => _DbSilent; set => _DbSilent = value; }
        public ChannelDetection ChannelDetection { get => _ChannelDetection; set => _ChannelDetection = value; }
        public bool CloseWindowByModulation { get => _CloseWindowByModulation; set => _CloseWindowByModulation = value; }
        public bool Beep { get => _Beep; set => _Beep = value; }
        public bool BeepByModulation { get => _BeepByModulation; set => _BeepByModulation = value; }
    }
}
