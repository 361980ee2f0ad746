/*
 * Watches an audio input for silence, raising NoSoundAlarm when the level stays under the
 * configured threshold too long and SoundBack when sound or planning ends that alarm. Init
 * prepares the recorder and registers a VU-meter callback. Start opens the chosen ASIO, WASAPI or
 * DirectSound device and runs an unawaited async loop that calls CheckAudio about every 10 ms
 * until Stop clears pBusy. CheckAudio decides from the planning windows whether detection applies,
 * drives the meters and status light, and keeps the silence and modulation times in RunTimeVars.
 * ShowTimerLabel reads the same state to draw the countdown and status labels.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AudioSoundRecorderApi;
using PerpetuumSoft.Widgets;
using BriveLio.CalroTia.Version1_2.Application;
using static BriveLio.CalroTia.Version1_2.Application.Values;
using BriveLio.CalroTia.Version1_2.Classes;
using BriveLio.CalroTia.Version1_2.Enums;
using BriveLio.CalroTia.Version1_2.Helpers;

namespace BriveLio.CalroTia.Version1_2.Classes
{
    class SoundDetection : IDisposable
    {
        /// <summary>
        /// Keeps the delegate handed to the recorder referenced for as long as it is registered.
        /// </summary>
        private CallbackVuMeterValueChange addrCallbackVuMeterValueChange;

        public event NoSoundAlarm NoSoundAlarm;
        public event SoundBack SoundBack;

        /// <summary>
        /// Must run before Start. It stores the recorder and initialises the sound system for the
        /// configured audio type, returning false if that fails. Only then does it register the
        /// VU-meter callback and load the planning.
        /// </summary>
        public bool Init(AudioSoundRecorderApiObj audioSoundRecorderApiObj)
        {
            _audioSoundRecorderApiObj = audioSoundRecorderApiObj;

            if (!MMSoundSystemHelpers.InitSoundSystem(_audioSoundRecorderApiObj, UserSettingsVars.TypeAudio))
                return false;

            addrCallbackVuMeterValueChange = CallbackVuMeterValueChange;
            _audioSoundRecorderApiObj.CallbackVuMeterValueChangeSet(addrCallbackVuMeterValueChange);

            ResetCounters();

            return true;
        }

        /// <summary>
        /// Returns null on success, and also when already running. Otherwise it returns an error
        /// text for the caller to show. Each branch sets pBusy only after its device start and
        /// listen calls report ERR_NOERROR.
        /// </summary>
        public string Start()
        {
            if (pBusy)
                return null;

            // Reset counters
            ResetCounters();

            // Running-status logging is read from app settings on every start. A missing or
            // unparsable flag leaves it off, and an interval that fails to parse becomes 0, which
            // also switches it off.
            bool.TryParse(ConfigurationManager.AppSettings["Log.RunningProcess.Enabled"], out pPingInLogEnabled);
            if (pPingInLogEnabled)
            {
                int.TryParse(ConfigurationManager.AppSettings["Log.RunningProcess.Interval"], out pPingInLogIntervalSecond);
                if (pPingInLogIntervalSecond <= 0)
                {
                    pPingInLogEnabled = false;
                }
            }

            _audioSoundRecorderApiObj.EncodeFormats.ForRecording = enumEncodingFormats.ENCODING_FORMAT_MP3;

            // The device is matched by its exact description against the saved input name, so a
            // renamed or absent device ends the start here.
            _soundDevice = MMSoundSystemHelpers.SoundDevices
                .FirstOrDefault(sd => sd.Description == UserSettingsVars.SoundDeviceInput);

            if (_soundDevice == null)
            {
                return "Selected soundcard device not found.";
            }

            if (UserSettingsVars.TypeAudio == TypeAudioDevice.ASIO)
            {
                // An ASIO device that is already started is reused; only a stopped one is started
                // first.
                if (!_audioSoundRecorderApiObj.ASIO.DeviceIsStarted(_soundDevice.IndexDevice))
                {
                    if (_audioSoundRecorderApiObj.ASIO.DeviceStart(
                            _soundDevice.IndexDevice,
                            0,
                            enumAsioChannelModes.Stereo,
                            0) != enumErrorCodes.ERR_NOERROR)
                    {
                        return
                            $"Cannot start ASIO device. {_audioSoundRecorderApiObj.LastError}";
                    }
                }

                if (_audioSoundRecorderApiObj.ASIO.DeviceListenInputStart(
                        _soundDevice.IndexDevice,
                        _soundDevice.AsioIndexChannel,
                        _soundDevice.AsioIndexChannel, // Voor de zekerheid alleen het eerste
                        1
                    ) != enumErrorCodes.ERR_NOERROR)
                {
                    return
                        $"Cannot start listening ASIO device. {_audioSoundRecorderApiObj.LastError}";
                }

                pBusy = true;
            }
            else if (UserSettingsVars.TypeAudio == TypeAudioDevice.WASAPI)
            {
                int latency = 0;

                // Shared mode is started only when the device is not yet running, using the
                // latency the device reports.
                if (!_audioSoundRecorderApiObj.WASAPI.DeviceIsStarted(
                        _soundDevice.IndexDevice,
                        _soundDevice.WasapiDeviceType
                    ))
                {
                    _audioSoundRecorderApiObj.WASAPI.DeviceLatencyGet(
                        _soundDevice.IndexDevice,
                        _soundDevice.WasapiDeviceType,
                        ref latency);

                    if (latency == 0)
                    {
                        latency = 0;
                    }

                    if (_audioSoundRecorderApiObj.WASAPI.DeviceStartShared(
                            _soundDevice.IndexDevice,
                            _soundDevice.WasapiDeviceType,
                            enumWasapiChannelModes.Stereo,
                            latency,
                            0
                        ) != enumErrorCodes.ERR_NOERROR)
                    {
                        return string.Format("Cannot start WASAPI device. {0}",
                            _audioSoundRecorderApiObj.LastError);
                    }
                }

                // Capture devices are recorded directly; any other WASAPI type is opened as a
                // loopback device.
                if (_soundDevice.WasapiDeviceType == enumWasapiDeviceTypes.Capture)
                {
                    if (_audioSoundRecorderApiObj.StartFromWasapiCaptureDevice(
                            _soundDevice.IndexDevice,
                            string.Empty) != enumErrorCodes.ERR_NOERROR)
                    {
                        return $"Cannot start listening WASAPI device. {_audioSoundRecorderApiObj.LastError}";
                    }
                }
                else if (_audioSoundRecorderApiObj.StartFromWasapiLoopbackDevice(
                             _soundDevice.IndexDevice,
                             string.Empty) != enumErrorCodes.ERR_NOERROR)
                {
                    return string.Format("Cannot start listening WASAPI device. {0}",
                        _audioSoundRecorderApiObj.LastError);
                }

                pBusy = true;
            }
            else
            {
                if (_audioSoundRecorderApiObj.StartFromDirectSoundDevice(
                        (short) _soundDevice.IndexDevice,
                        0,
                        string.Empty) != enumErrorCodes.ERR_NOERROR)
                {
                    return string.Format("Cannot start listening DirectSound device. {0}",
                        _audioSoundRecorderApiObj.LastError);
                }

                pBusy = true;
            }

            // A start call can succeed without the recorder reaching Listening. That case counts
            // as a failure and resets pBusy.
            if (pBusy && _audioSoundRecorderApiObj.Status != enumRecorderStates.Listening)
            {
                pBusy = false;
                return "Not the status ready.";
            }

            if (pBusy)
            {
                // The loop task is not awaited, so Start returns while the loop keeps running. Its
                // first CheckAudio executes synchronously before the first delay.
                _cancellationToken = new CancellationToken();
                CheckAudioThread(_cancellationToken);
            }

            return pBusy ? null : "Not started.";
        }

        /// <summary>
        /// Clearing pBusy is what ends the polling loop, at its next iteration. The recorder is
        /// stopped and the meters dropped to -90 only while its status is still Listening.
        /// </summary>
        public void Stop()
        {
            if (!pBusy)
            {
                return;
            }

            pBusy = false;

            // Stop recorder (proc kan erg lang duren)
            if (_audioSoundRecorderApiObj.Status != enumRecorderStates.Listening)
            {
                return;
            }

            _audioSoundRecorderApiObj.Stop();

            // Reset peak
            pAmpBarLeft.Value = -90;
            pAmpBarRight.Value = -90;
        }

        /// <summary>
        /// Puts detection into its starting state. Both RunTimeVars timers go to DateTime.MinValue,
        /// which the code treats as not running. The planning is rebuilt from the saved strings, so
        /// edits apply at the next Start. Sound is assumed present and no alarm is active.
        /// </summary>
        public void ResetCounters()
        {
            pCurrentDateTime = DateTime.Now;

            RunTimeVars.SilenceSince = DateTime.MinValue;
            RunTimeVars.ModulationSince = DateTime.MinValue;

            pPlanning.Clear();

            foreach (string pe in UserSettingsVars.PlanningTimes)
            {
                pPlanning.Add(new PlanningTime(pe));
            }

            pPlanningType = UserSettingsVars.PlanningType;

            pSoundDetected = true;
            
            pAlarm = false;
        }

        /// <summary>
        /// A second call returns at once. The first call stops detection and unregisters both
        /// recorder callbacks, so the recorder no longer calls into this object.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }
            
            Stop();

            _audioSoundRecorderApiObj.CallbackForRecorderEventsSet(null);
            _audioSoundRecorderApiObj.CallbackVuMeterValueChangeSet(null);

            _isDisposed = true;
        }

        /// <summary>
        /// Stores the latest VU-meter peaks in static fields, so all instances share them.
        /// CheckAudio only tests them against zero and takes its dB values from
        /// StreamPeakLevelsGet.
        /// </summary>
        public void CallbackVuMeterValueChange(short nPeakLeft, short nPeakRight)
        {
            _callbackPeakLeft = nPeakLeft;
            _callbackPeakRight = nPeakRight;
        }

        private async Task CheckAudioThread(CancellationToken cancellationToken)
        {
            // pBusy is re-read on every pass, so after Stop the loop ends once the current delay
            // finishes.
            while (pBusy && !cancellationToken.IsCancellationRequested)
            {
                CheckAudio();
                await Task.Delay(TimeSpan.FromMilliseconds(10), cancellationToken);
            }
        }

        private void CheckAudio()
        {
            // pCurrentDateTime is the single timestamp for this pass, and ShowTimerLabel also
            // reads it later.
            pCurrentDateTime = DateTime.Now;

            // DetectExcept starts detectionOn as true, and the loop below flips it when a window's
            // CurrentlyInPlanningsTime is true, so detection pauses inside windows. Any other type
            // starts false and detects only inside a window.
            bool detectionOn = pPlanningType == PlanningTypes.DetectExcept;

            if (!pBusy)
            {
                pAmpBarLeft.Value = -90;
                pAmpBarRight.Value = -90;

                return;
            }

            if (pPlanning.Count > 0)
            {
                foreach (PlanningTime t in pPlanning)
                {
                    if (!t.CurrentlyInPlanningsTime(pCurrentDateTime))
                    {
                        continue;
                    }

                    // Only the first matching window counts, so overlapping windows still flip the
                    // state just once.
                    detectionOn = !detectionOn;
                    break;
                }
            }

            // Detectionscan...
            if (detectionOn)
            {
                pNotDetectionBecauseOfPlanning = false;

                _audioSoundRecorderApiObj.StreamPeakLevelsGet(
                    peakLevels,
                    100,
                    false,
                    false,
                    enumVolumeScales.LogarithmicDecibel);

                if (_callbackPeakLeft == 0)
                {
                    pLeft = -90;
                }
                else
                {
                    // peakLevels holds the level in dB of full scale, as asked with
                    // LogarithmicDecibel. A callback peak of zero forces -90 dB instead.
                    pLeft = (int) peakLevels[0];
                }

                if (_callbackPeakRight == 0)
                {
                    pRight = -90;
                }
                else
                {
                    pRight = (int) peakLevels[1];
                }

                // pDbMiddle is the level tested against DbSilent. LeftRight uses the integer mean:
                // left -20 and right -31 give -51/2 = -25, truncated toward zero. Meter values
                // above 0 are clamped to 0, and the meter of an unused channel shows -90.
                switch (UserSettingsVars.ChannelDetection)
                {
                    case ChannelDetection.LeftRight:
                        pDbMiddle = (pLeft + pRight)/2;

                        if (pAmpBarLeft != null)
                        {
                            pAmpBarLeft.Value = pLeft > 0 ? 0 : pLeft;
                        }

                        if (pAmpBarRight != null)
                        {
                            pAmpBarRight.Value = pRight > 0 ? 0 : pRight;
                        }

                        break;

                    case ChannelDetection.Left:
                        pDbMiddle = pLeft;

                        if (pAmpBarLeft != null)
                        {
                            pAmpBarLeft.Value = pLeft > 0 ? 0 : pLeft;
                        }

                        if (pAmpBarRight != null)
                        {
                            pAmpBarRight.Value = -90;
                        }

                        break;

                    case ChannelDetection.Right:
                        pDbMiddle = pRight;

                        if (pAmpBarRight != null)
                        {
                            pAmpBarRight.Value = pRight > 0 ? 0 : pRight;
                        }

                        if (pAmpBarLeft != null)
                        {
                            pAmpBarLeft.Value = -90;
                        }

                        break;
                }

                // Example: with DbSilent at -40, a level of -25 counts as sound and -45 as
                // silence. A value equal to DbSilent counts as sound.
                if (pDbMiddle < UserSettingsVars.DbSilent)
                {
                    pSoundDetected = false;
                }
                else
                {
                    pSoundDetected = true;
                }
            }

            // Detectie in planning
            if (!detectionOn)
            {
                // While planning suspends detection, ModulationSince follows the clock. An alarm
                // still running is ended: SilencePeriod is measured up to now and SoundBack(true)
                // is raised.
                DetectionLight.ForeColor = System.Drawing.Color.Yellow;

                // Alles moet als in orde beschouwd, de timers moeten draaien, en de alarmmeldingen moeten als lopend beschouwd worden. Als we  die niet doen hebben we problemen straks met de endprocessmelding (als er een alarm draait)

                pSoundDetected = true;

                pNotDetectionBecauseOfPlanning = true;

                RunTimeVars.ModulationSince = pCurrentDateTime;

                if (pAlarm)
                {
                    RunTimeVars.SilencePeriod = pCurrentDateTime - RunTimeVars.SilenceSince;
                    SoundBack(true);
                }

                pAlarm = false;
            }

            //Niet detectie Pieptoon/Stilte
            else if (DateTime.Now >= _nextIntervalCheck)
            {
                // Visuele alarmmelding
                if (pSoundDetected)
                {
                    // The light is green for sound without an alarm, yellow for sound while an
                    // alarm still waits out MinMsByModulation, and red for silence.
                    if (pAlarm)
                    {
                        DetectionLight.ForeColor = System.Drawing.Color.Yellow;
                    }
                    else
                    {
                        DetectionLight.ForeColor = System.Drawing.Color.Green;
                    }
                }
                else
                {
                    DetectionLight.ForeColor = System.Drawing.Color.Red;
                }

                if (!pSoundDetected)
                {
                    // SilenceSince is stamped at the first silent pass and kept through later
                    // ones, so silence is measured from its start.
                    if (RunTimeVars.SilenceSince == DateTime.MinValue)
                    {
                        RunTimeVars.SilenceSince = pCurrentDateTime;
                    }

                    // The alarm fires once, because pAlarm blocks repeats. Example: with
                    // MaxMsOfSilent 30000 and silence from 10:00:00, NoSoundAlarm is raised at the
                    // first check at or after 10:00:30.
                    if (!pAlarm)
                    {
                        if ((pCurrentDateTime - RunTimeVars.SilenceSince).TotalMilliseconds >=
                            UserSettingsVars.MaxMsOfSilent)
                        {
                            pAlarm = true;
                            NoSoundAlarm();
                        }
                    }

                    // Any silent pass resets the modulation timer, so returning sound must be
                    // continuous to end an alarm.
                    RunTimeVars.ModulationSince = DateTime.MinValue;
                }
                else
                {
                    // Modulatietimer
                    if (RunTimeVars.ModulationSince == DateTime.MinValue)
                    {
                        RunTimeVars.ModulationSince = pCurrentDateTime;
                    }

                    // Modulatielimiet (terugermelden klik nadat): Alleen als alarm, oftewel er is actie ondernomen
                    if (pAlarm)
                    {
                        // Example: MinMsByModulation 5000, silence from 10:00:00, and sound from
                        // 10:02:00 held until 10:02:05. This gives a SilencePeriod of 2 minutes,
                        // clears SilenceSince and raises SoundBack(false).
                        if ((pCurrentDateTime - RunTimeVars.ModulationSince).TotalMilliseconds >=
                            UserSettingsVars.MinMsByModulation)
                        {
                            RunTimeVars.SilencePeriod = RunTimeVars.ModulationSince - RunTimeVars.SilenceSince;
                            RunTimeVars.SilenceSince = DateTime.MinValue;

                            pAlarm = false;

                            SoundBack(false);
                        }
                    }

                        // Reset het geluid weer in stilte. Anders trekt het stilte snel naar boven terwijl dat eigenlijk niet moet
                    else
                    {
                        RunTimeVars.SilenceSince = DateTime.MinValue;
                    }
                }

                // The timer logic runs at most once per 90 ms, so with the 10 ms loop, silence and
                // modulation are judged roughly every 100 ms while the meters update every pass.
                _nextIntervalCheck = DateTime.Now.AddMilliseconds(90);
            }

            // pPingInLogNextWrite starts at DateTime.MinValue, so the first pass with logging
            // enabled writes at once, then once per configured interval.
            if (pPingInLogEnabled && pPingInLogNextWrite <= DateTime.Now)
            {
                Logfiles.AddMessage(
                    $"Detection is running. Left: {pLeft} dB, Right: {pRight} dB, " +
                    $"Sound detected: {pSoundDetected}, Alarm: {pAlarm}, SilenceTimer: {RunTimeVars.SilenceSince}",
                    false);
                pPingInLogNextWrite = DateTime.Now.Add(TimeSpan.FromSeconds(pPingInLogIntervalSecond));
            }
        }

        /// <summary>
        /// Meant to be called repeatedly from outside. With no timer display assigned, it returns
        /// before updating any label. Its times come from the last CheckAudio snapshot in
        /// pCurrentDateTime, not from the clock.
        /// </summary>
        public void ShowTimerLabel()
        {
            if (pDisplayTimer == null)
            {
                return;
            }

            // Shows the full MaxMsOfSilent while not busy or not silent, otherwise the remaining
            // time clamped at zero. Example: 30000 ms with 12 s of silence shows 00:18. Only the
            // Minutes and Seconds parts are formatted, so hours are not shown.
            var showtime = TimeSpan.FromMilliseconds(UserSettingsVars.MaxMsOfSilent);

            if (pBusy && RunTimeVars.SilenceSince != DateTime.MinValue)
            {
                showtime = TimeSpan.FromMilliseconds(UserSettingsVars.MaxMsOfSilent) -
                           (pCurrentDateTime - RunTimeVars.SilenceSince);
            }

            if (showtime < TimeSpan.Zero)
            {
                showtime = TimeSpan.Zero;
            }

            pDisplayTimer.Text = showtime.Minutes.ToString("00") + ":" + showtime.Seconds.ToString("00");

            // Pairs each planning window with its next start or stop time from GetStartOrStopTime.
            // The earliest of these after now is shown as the next change.
            var orderedPlanning =
                pPlanning
                    .Select(
                        a => new
                        {
                            planning = a,
                            startstoptime = a.GetStartOrStopTime(pCurrentDateTime),
                            nowinplanning = a.CurrentlyInPlanningsTime(pCurrentDateTime)
                        })
                    .OrderBy(a => a.startstoptime)
                    .ToList();

            // While planning suspends detection, the second label tells when detection resumes, or
            // shows a fallback text when no future change is found.
            if (pBusy && pNotDetectionBecauseOfPlanning)
            {
                LabelStatus.Text = LanguageMessages.GetString("Detection_NotDetectionInPlanning");

                var notdetectednext = string.Empty;

                if (pPlanning.Count > 0)
                {
                    var nextChange = orderedPlanning
                        .Where(a => a.startstoptime > pCurrentDateTime)
                        .OrderBy(a => a.startstoptime)
                        .FirstOrDefault();

                    if (nextChange != null)
                        notdetectednext =
                            $"{LanguageMessages.GetString("Detection_WhenDetect")}{Environment.NewLine}{nextChange.startstoptime:ddd d MMM yyy HH:mm:ss}";
                    else
                        notdetectednext =
                            LanguageMessages.GetString(
                                "Detection_NoPlanningWhenNotDetect");
                }

                LabelStatus2.Text = notdetectednext;

                return;
            }

            // Otherwise the second label tells when detection will next pause for planning.
            LabelStatus.Text = LanguageMessages.GetString(pBusy ? "FormMain_DetectionActive" : "FormMain_DetectionDeactive");

            var detectednext = string.Empty;

            if (pPlanning.Count > 0)
            {
                var nextChange = orderedPlanning
                    .Where(a => a.startstoptime > pCurrentDateTime)
                    .OrderBy(a => a.startstoptime)
                    .FirstOrDefault();

                if (nextChange != null)
                    detectednext =
                        $"{LanguageMessages.GetString("Detection_WhenNotDetect")}{Environment.NewLine}{nextChange.startstoptime:ddd d MMM yyy HH:mm:ss}";
                else
                    detectednext =
                        LanguageMessages.GetString(
                            "Detection_NoPlanningWhenDetect");
            }

            LabelStatus2.Text = detectednext;
        }

        /// <summary>
        /// The meters, timer display, light and labels are assigned by the owner after
        /// construction; CheckAudio and ShowTimerLabel write to them.
        /// </summary>
        public AdvancedLevel AxLevelMeterLeft
        {
            get => pAmpBarLeft;
            set => pAmpBarLeft = value;
        }

        public AdvancedLevel AxLevelMeterRight
        {
            get => pAmpBarRight;
            set => pAmpBarRight = value;
        }

        public DigitalLED DisplayTimer
        {
            get => pDisplayTimer;
            set => pDisplayTimer = value;
        }

        public Label LabelStatus { get; set; }

        public Label LabelStatus2 { get; set; }

        public Light DetectionLight
        {
            get => pDetectionLight;

            set => pDetectionLight = value;
        }

        public bool Busy => pBusy;

        public bool Alarm => pAlarm;

        /// <summary>
        /// These static fields are shared by every SoundDetection instance.
        /// </summary>
        private static int pRight = 0;
        private static int pLeft = 0;
        private static int pDbMiddle = -90;
        private bool pBusy;
        /// <summary>
        /// Starts as true, but the ResetCounters call in Init sets it false. After that it is true
        /// from NoSoundAlarm until SoundBack, or until planning suspends detection.
        /// </summary>
        private bool pAlarm = true;
        private bool pSoundDetected;
        private AdvancedLevel pAmpBarLeft;
        private AdvancedLevel pAmpBarRight;
        private Light pDetectionLight;
        private DigitalLED pDisplayTimer;
        private PlanningTypes pPlanningType;
        private readonly List<PlanningTime> pPlanning = new List<PlanningTime>();

        /// <summary>
        /// Set on each pass by CheckAudio; ShowTimerLabel uses it to choose the planning-suspended
        /// status text.
        /// </summary>
        private bool pNotDetectionBecauseOfPlanning;

        private DateTime pCurrentDateTime;
        
        private bool pPingInLogEnabled = false;
        private int pPingInLogIntervalSecond = 60;
        private DateTime pPingInLogNextWrite = DateTime.MinValue;
        private float[] peakLevels = new float[2];

        private AudioSoundRecorderApiObj _audioSoundRecorderApiObj;
        private SoundDevice _soundDevice;
        private bool _isDisposed = false;
        /// <summary>
        /// Earliest time for the next silence and modulation evaluation in CheckAudio.
        /// </summary>
        private DateTime _nextIntervalCheck = DateTime.Now;
        private static short _callbackPeakLeft;
        private static short _callbackPeakRight;
        private CancellationToken _cancellationToken;
    }
}
