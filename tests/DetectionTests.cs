/*
 * Drives FormMain through its menu and checks detection, the alarm window and the actions it runs.
 * Start feeds a WAV to the sound input, starts the application, shortens the silence and
 * modulation times, lets a test change more settings and then shows the main window. Menu clicks
 * by position: (0, 0) starts detection and (0, 1) stops it. The properties at the top look up
 * named fields of the forms on every access, so loops polled with App.PumpUntil see current
 * values. Outside services are replaced by HttpRecorder and SmtpRecorder, whose queues are read
 * once the UI part is done.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BriveLio.CalroTia.Version1_2;
using BriveLio.CalroTia.Version1_2.Application;
using BriveLio.CalroTia.Version1_2.Classes;
using BriveLio.CalroTia.Version1_2.Forms;
using BriveLio.CalroTia.Version1_2.Forms.NoLicense;
using MenuControls;
using PerpetuumSoft.Widgets;
using Xunit;
using static BriveLio.CalroTia.Version1_2.Application.Values;

namespace Tests
{
    // The main window at work: detection from the menu, the alarm and its actions, sound back, cancel, planning, stop, the trial limit.
    public class DetectionTests : IDisposable
    {
        /// <summary>
        /// Set by Start; it stays null until then, which Dispose checks for.
        /// </summary>
        FormMain main;
        SoundDetection Detection => App.Get<SoundDetection>(main, "pSoundDetectionMain");
        FormAlarm AlarmWindow => App.Get<FormAlarm>(main, "formAlarm");
        /// <summary>
        /// Texts of the alarm window's status lines, in list order.
        /// </summary>
        string[] AlarmLines => App.Get<ListView>(AlarmWindow, "ListViewStatus").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        /// <summary>
        /// Matches the translated text of the key anywhere in a line, so a line with extra text
        /// around the message still counts.
        /// </summary>
        bool Listed(string key) => AlarmLines.Any(l => l.Contains(LanguageMessages.GetString(key)));
        /// <summary>
        /// The tests read Green while sound comes in, Red in silence or alarm, and Yellow while
        /// planning has stopped detection.
        /// </summary>
        Color Lamp => App.Get<Light>(main, "DetectionLight").ForeColor;

        // The program's start with the stand-in sound card playing the given WAV, and short times.
        void Start(string wav, Action<UserSettings> settings = null)
        {
            // Tests that pass null expect silence from the first moment; the feed is set before
            // App.Start.
            TestWav.Feed(wav);
            App.Start();
            // 500 ms of silence and 100 ms of sound keep alarms and recoveries inside the tests'
            // timeouts; -40 dB is the threshold the level assertions compare against.
            UserSettingsVars.MaxMsOfSilent = 500;
            UserSettingsVars.MinMsByModulation = 100;
            UserSettingsVars.DbSilent = -40;
            // Runs after the defaults above, so a test can override them, for example
            // MaxMsOfSilent to 60000 or 1000.
            settings?.Invoke(UserSettingsVars);
            // The main window is created last, with the settings already in place.
            main = App.ShowMain();
        }

        /// <summary>
        /// Items are found by index, so reordering the menu changes what every test presses.
        /// </summary>
        void Menu(int top, int item) => App.Get<FlatMenuBar>(main, "MainMenuBar").MenuItems.GetAt(top).MenuItems.GetAt(item).PerformClick();

        // Stops detection and closes the windows, also after a failed test.
        public void Dispose() => App.OnUiThread(() =>
        {
            // main is null when Start never got to ShowMain, and disposed when a test has already
            // closed it.
            if (main == null || main.IsDisposed) return;
            // Detection is stopped before any window goes; the alarm window, held in FormMain's
            // field, is disposed explicitly.
            Menu(0, 1);
            AlarmWindow.Dispose();
            App.Close(main);
        });

        [Fact]
        public void StartFromTheMenuFollowsTheInputThenStopEndsIt()
        {
            // A fresh folder per run, so the single log file found after the UI part belongs to
            // this test.
            string logs = Path.Combine(Path.GetTempPath(), "logs" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(logs);
            App.OnUiThread(() =>
            {
                // The silence time of 60000 ms keeps the alarm away for the whole test, while the
                // countdown still starts running.
                Start(TestWav.Make(800), s => { s.Logfiles = true; s.LogfilesLocation = logs; s.MaxMsOfSilent = 60000; });
                Menu(0, 0);
                Assert.True(Detection.Busy);
                Assert.Equal(LanguageMessages.GetString("FormMain_DetectionActive"), App.Get<Label>(main, "LabelStatusText").Text);
                // Green together with a left level above -40 dB shows that the sound part is being
                // followed.
                Assert.True(App.PumpUntil(() => Lamp == Color.Green && App.Get<AdvancedLevel>(main, "AdvancedLevelLeft").Value > -40));
                // Red together with -90 on the meter shows the silent part.
                Assert.True(App.PumpUntil(() => Lamp == Color.Red && App.Get<AdvancedLevel>(main, "AdvancedLevelLeft").Value == -90));
                // A countdown that starts at one minute reads 00:59 after about a second of
                // silence; it is given up to 3000 ms.
                Assert.True(App.PumpUntil(() => App.Get<Control>(main, "DigitalLED").Text == "00:59", 3000));

                Menu(0, 1);
                Assert.False(Detection.Busy);
                Assert.Equal(LanguageMessages.GetString("FormMain_DetectionDeactive"), App.Get<Label>(main, "LabelStatusText").Text);
            });
            // Single asserts exactly one file in the folder; it is read after the UI block, so the
            // line written by the stop is in it.
            string log = File.ReadAllText(Directory.GetFiles(logs).Single());
            Assert.Contains(LanguageMessages.GetString("Detection_DetectionStarted"), log);
            Assert.Contains(LanguageMessages.GetString("Detection_DetectionStopped"), log);
        }

        [Fact]
        public void SilenceOpensTheAlarmWindowAndRunsEveryAction()
        {
            // A marker file that the shell writes only when the run action fires.
            string ran = Path.Combine(Path.GetTempPath(), "ran" + Guid.NewGuid().ToString("N"));
            using (var http = new HttpRecorder())
            using (var smtp = new SmtpRecorder())
            {
                App.OnUiThread(() =>
                {
                    Start(null, s =>
                    {
                        s.ApiCallBySilence = true;
                        // The API entry has to arrive at the local server as POST /alarm.
                        s.ApiCalls = new[] { HttpRecorder.Url + "alarm|Post|True|False|0" };
                        s.RunBySilence = true;
                        // The program to run is /bin/sh, and its argument makes it write the
                        // marker file.
                        s.RunProgramBySilence = "/bin/sh";
                        s.RunProgramBySilenceArgs = "-c \"echo alarm > " + ran + "\"";
                        s.EmailBySilence = true;
                        s.EmailSMTPServer = "127.0.0.1";
                        // The port is the one the SMTP listener was given when it started.
                        s.EmailSMTPServerPort = smtp.Port;
                        s.EmailAddresses = new ArrayList { "duty@example.com", "desk@example.com" };
                        s.SMSBySilence = true;
                        // The token reaches the SMS service as the Authorization header of its
                        // balance request.
                        s.MessageBirdApiToken = "token1";
                        s.SMSTelephoneNumbers = new ArrayList { "+31600000001" };
                        s.Beep = true;
                    });
                    Menu(0, 0);
                    // Waits up to 8 s for the SMS line; if it times out, the failure message lists
                    // the lines that were shown.
                    Assert.True(App.PumpUntil(() => AlarmWindow.Visible && Listed("AlarmNoModulation_SMS_Send"), 8000), string.Join("\n", AlarmLines));
                    Assert.True(Detection.Alarm);
                    Assert.Equal(Color.Red, Lamp);
                    Assert.True(Listed("AlarmNoModulation_Email_Sended"));
                    Assert.DoesNotContain(AlarmLines, l => l.Contains("ERROR"));
                });
                // Take waits for the next queued request; records read as method, path,
                // Authorization header and body, so an empty header and an empty body leave the
                // two trailing spaces.
                Assert.Equal("POST /alarm  ", http.Requests.Take());
                // The second request is the SMS balance check, carrying "AccessKey token1" as its
                // Authorization header.
                Assert.StartsWith("GET /balance AccessKey token1", http.Requests.Take());
                Assert.Contains("+31600000001", http.Requests.Take());
                // One mail holds both addresses as recipients.
                string mail = smtp.Messages.Take();
                Assert.Contains("duty@example.com", mail);
                Assert.Contains("desk@example.com", mail);
            }
            // The shell may still be running after the alarm lines appear, so the marker file is
            // waited for up to 5 s.
            Assert.True(SpinWait(() => File.Exists(ran)));
        }

        /// <summary>
        /// SpinUntil gives false after 5000 ms without the condition, which fails the caller's
        /// assertion.
        /// </summary>
        static bool SpinWait(Func<bool> condition) => System.Threading.SpinWait.SpinUntil(condition, 5000);

        [Fact]
        public void ActionsThatAreOnButNotSetUpListTheirErrorsAndTheOthersStillRun()
        {
            using (var http = new HttpRecorder())
                App.OnUiThread(() =>
                {
                    Start(null, s =>
                    {
                        s.EmailBySilence = true;
                        // An empty SMTP server, no SMS token and an empty program each list their
                        // own error, while the API call still has to run.
                        s.EmailSMTPServer = "";
                        s.SMSBySilence = true;
                        s.RunBySilence = true;
                        s.RunProgramBySilence = "";
                        s.ApiCallBySilence = true;
                        s.ApiCalls = new[] { HttpRecorder.Url + "alarm|Get|True|False|0" };
                    });
                    Menu(0, 0);
                    // More than three lines means the alarm actions have reported; the 300 ms pump
                    // lets the remaining lines arrive before they are checked.
                    Assert.True(App.PumpUntil(() => AlarmWindow.Visible && AlarmLines.Length > 3, 8000));
                    App.Pump(300);
                    Assert.True(Listed("AlarmNoModulation_Email_NoSMTPServer"));
                    Assert.True(Listed("AlarmNoModulation_SMS_NoUserOrPassword"));
                    Assert.True(Listed("AlarmNoModulation_Run_NoExecutable"));
                    Assert.True(Listed("ApiCall_Result"));
                });
        }

        // Repeat e-mails are on and the recovery e-mail off: the pending repeat stops when the sound is back.
        [Fact]
        public void SoundBackRunsItsActionsAndClosesTheAlarmWindow()
        {
            using (var http = new HttpRecorder())
            using (var smtp = new SmtpRecorder())
                App.OnUiThread(() =>
                {
                    // The input gives silence long enough for an alarm, then sound again.
                    Start(TestWav.Make(300, 1500, 8000), s =>
                    {
                        s.ApiCallByModulation = true;
                        // This API entry is for the return of sound only and arrives as GET /back.
                        s.ApiCalls = new[] { HttpRecorder.Url + "back|Get|False|True|0" };
                        s.CloseWindowByModulation = true;
                        s.BeepByModulation = true;
                        s.EmailBySilence = true;
                        s.EmailSMTPServer = "127.0.0.1";
                        s.EmailSMTPServerPort = smtp.Port;
                        s.EmailAddresses = new ArrayList { "duty@example.com" };
                        // Repeat sending enables pTmrEmailRepeater in the alarm panel once the
                        // silence e-mail goes out.
                        s.EmailRepeatSending = true;
                    });
                    Menu(0, 0);
                    Assert.True(App.PumpUntil(() => AlarmWindow.Visible, 4000));
                    var repeat = App.Get<System.Timers.Timer>(App.Get<AlarmNoModulation>(AlarmWindow, "pAlarmNoModulation"), "pTmrEmailRepeater");
                    // Waiting until the timer is on makes its being off later a result of the
                    // sound coming back.
                    Assert.True(App.PumpUntil(() => repeat.Enabled));
                    Assert.True(App.PumpUntil(() => !AlarmWindow.Visible, 4000));
                    Assert.False(Detection.Alarm);
                    Assert.True(Listed("AlarmNoMdoulation_ModulationBack"));
                    Assert.False(repeat.Enabled);
                    // The lamp turns green again only after the alarm window has closed.
                    Assert.True(App.PumpUntil(() => Lamp == Color.Green));
                    Assert.StartsWith("GET /back", http.Requests.Take());
                });
        }

        [Fact]
        public void CancellingTheAlarmNeedsAFullSilencePeriodForTheNextOne()
        {
            App.OnUiThread(() =>
            {
                // A silence period of 1000 ms.
                Start(null, s => s.MaxMsOfSilent = 1000);
                Menu(0, 0);
                Assert.True(App.PumpUntil(() => Detection.Alarm, 4000));
                // Cancelling ends the alarm at once.
                App.Get<Button>(AlarmWindow, "ButtonCancelAlarm").PerformClick();
                Assert.True(Listed("AlarmNoModulation_UserCancelAlarm"));
                Assert.False(Detection.Alarm);
                // 700 ms after the cancel is less than the 1000 ms period, so no new alarm may
                // start yet; one must come within the next 2 s, which shows that the silence count
                // started again at the cancel.
                App.Pump(700);
                Assert.False(Detection.Alarm);
                Assert.True(App.PumpUntil(() => Detection.Alarm, 2000));
            });
        }

        [Fact]
        public void PlanningStopsDetectionEndsTheRunningAlarmAndTellsWhenDetectionResumes()
        {
            App.OnUiThread(() =>
            {
                // A period from 2 s from now to an hour from now; with DetectExcept, detection
                // pauses inside it.
                var period = new PlanningTime { Type = PlanningTime.PlanningTimeType.Period, PeriodStartDate = DateTime.Now.AddSeconds(2), PeriodEndDate = DateTime.Now.AddHours(1) };
                Start(null, s => { s.PlanningType = BriveLio.CalroTia.Version1_2.Enums.PlanningTypes.DetectExcept; s.PlanningTimes = new[] { period.ToDataString() }; });
                Menu(0, 0);
                // Silence of 500 ms raises the alarm before the period begins 2 s in.
                Assert.True(App.PumpUntil(() => Detection.Alarm, 2000));
                // Before the period, the second status line tells when detection will stop.
                Assert.StartsWith(LanguageMessages.GetString("Detection_WhenNotDetect"), App.Get<Label>(main, "LabelStatusText2").Text);
                // When the period begins, the running alarm ends with the "by planning" line.
                Assert.True(App.PumpUntil(() => !Detection.Alarm, 4000));
                Assert.True(Listed("AlarmNoMdoulation_ModulationBackByPlanning"));
                // The alarm ran through the silence before the period began, so its total-silence
                // line must not end in zero seconds.
                Assert.DoesNotContain(AlarmLines, l => l.Contains(LanguageMessages.GetString("AlarmNoModulation_TotalTimeOfSilence")) && l.EndsWith(" 00s"));
                Assert.True(App.PumpUntil(() => App.Get<Label>(main, "LabelStatusText").Text == LanguageMessages.GetString("Detection_NotDetectionInPlanning")));
                // Inside the period the lamp is yellow and the second status line tells when
                // detection resumes.
                Assert.Equal(Color.Yellow, Lamp);
                Assert.StartsWith(LanguageMessages.GetString("Detection_WhenDetect"), App.Get<Label>(main, "LabelStatusText2").Text);
            });
        }

        [Fact]
        public void TrialStopsDetectionWhenItsTimeIsUsedAndRefusesANewStart()
        {
            App.OnUiThread(() =>
            {
                // Sound lasting well past the trial limit, so only the limit can stop detection.
                Start(TestWav.Make(60000));
                // Set after Start, so the value in force when detection starts is 2 s.
                RunTimeVars.WithoutLicensingDurationDetection = TimeSpan.FromSeconds(2);
                Menu(0, 0);
                Assert.True(Detection.Busy);
                // The no-licence window opening marks the end of the trial time; detection has to
                // be off by then.
                Assert.True(App.PumpUntil(() => App.Open<FormNoLicensingAfterDetection>() != null, 5000));
                Assert.False(Detection.Busy);
                var notice = App.Open<FormNoLicensingAfterDetection>();
                // Closed through Invoke on the form's own thread.
                notice.Invoke(new Action(notice.Close));

                string refused = null;
                // The refusal is a modal message box shown during Menu(0, 0); Idle runs inside its
                // loop, and this handler keeps the box's title and closes it.
                EventHandler idle = (s, e) =>
                {
                    // Only visible forms from the Windows Forms assembly other than main count,
                    // which picks the framework's message box and skips the application's own
                    // forms.
                    var box = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != main && f.GetType().Assembly == typeof(Form).Assembly);
                    if (box == null) return;
                    refused = box.Text;
                    box.Close();
                };
                System.Windows.Forms.Application.Idle += idle;
                Menu(0, 0);
                // Removed at once, so the handler does not close boxes in later tests.
                System.Windows.Forms.Application.Idle -= idle;
                Assert.False(Detection.Busy);
                Assert.Equal(LanguageMessages.GetString("Main_Error"), refused);
            });
        }
    }
}
