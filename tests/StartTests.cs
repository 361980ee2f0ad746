/*
 * Runs the program's entry point on the UI thread and checks what its windows show and what it
 * saves. RunMain starts a 50 ms timer before calling Main, so the ticks fire while Main runs. Each
 * tick passes every visible window not already being closed to the test's callback, which reads it
 * and answers whether to close it. A window from another assembly that the callback declines is
 * recorded and closed, which fails the test. The first test starts the program twice on one
 * settings file, so the second start depends on what the first saved.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BriveLio.CalroTia.Version1_2;
using BriveLio.CalroTia.Version1_2.Application;
using BriveLio.CalroTia.Version1_2.Forms;
using BriveLio.CalroTia.Version1_2.Forms.NoLicense;
using MenuControls;
using Xunit;

namespace Tests
{
    // The program's own start, Program.Main, with its arguments; settings saved on exit.
    public class StartTests
    {
        // Runs Program.Main; onPoll sees each window as it opens and closes it. Any other window (an error report) fails the test.
        static void RunMain(string[] args, Func<Form, bool> onPoll)
        {
            // Written by the timer ticks and checked by the assert after the run; only the first
            // such window is kept.
            string unexpected = null;
            App.OnUiThread(() =>
            {
                var poll = new Timer { Interval = 50 };
                var closing = new System.Collections.Generic.HashSet<Form>();
                // Each window is closed once, after the tick: closing may open a question that the next ticks answer.
                Action<Form> close = f => { if (closing.Add(f)) f.BeginInvoke(new Action(f.Close)); };
                poll.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because closing a window or the callback's clicks
                    // can change OpenForms during the loop.
                    foreach (Form f in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                        if (!f.Visible || closing.Contains(f)) continue;
                        else if (onPoll(f)) close(f);
                        else if (f.GetType().Assembly != typeof(MainEntry).Assembly)
                        {
                            // The report is the title followed by each control's text, for example
                            // a window titled "Error" with a label "Failed" gives "ErrorFailed".
                            unexpected = unexpected ?? f.Text + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text));
                            close(f);
                        }
                };
                poll.Start();
                // Main sets this thread's culture from /lang:; set back for the later tests on this UI thread.
                CultureInfo culture = CultureInfo.CurrentCulture, uiCulture = CultureInfo.CurrentUICulture;
                // Main runs on this thread, so the timer's ticks are handled while it runs, and
                // the test ends only when Main returns.
                try { MainEntry.Main(args); }
                finally { poll.Dispose(); CultureInfo.CurrentCulture = culture; CultureInfo.CurrentUICulture = uiCulture; }
            });
            Assert.Null(unexpected);
        }

        [Fact]
        public void StartsAsTrialShowsTheMainWindowAndSavesTheSettingsOnExit()
        {
            // A fresh folder means the settings file starts absent, so File.Exists below proves
            // that exit wrote it.
            string config = Path.Combine(Path.GetTempPath(), "Start" + Guid.NewGuid().ToString("N"), "User Settings.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            bool sawTrialNotice = false, sawLanguageChoice = false;
            string device = null, countdown = null, status = null;

            RunMain(new[] { "/config:" + config }, f =>
            {
                if (f is FormLanguage) { sawLanguageChoice = true; return true; }
                if (f is FormNoLicense) { sawTrialNotice = true; return true; }
                // FormMain stays open until DigitalLED has text; returning false leaves it for a
                // later tick.
                if (!(f is FormMain) || App.Get<Control>(f, "DigitalLED").Text == "") return false;
                device = App.Get<Label>(f, "LabelSoundcardText").Text;
                countdown = App.Get<Control>(f, "DigitalLED").Text;
                status = App.Get<Label>(f, "LabelStatusText").Text;
                return true;
            });

            Assert.True(sawLanguageChoice);
            Assert.True(sawTrialNotice);
            Assert.True(ReadAssemblyInfo.IsTrial);
            Assert.Equal("Stand-in Line In", device);
            // The countdown starts at the silence limit in minutes and seconds, so 90000 ms would
            // read "01:30".
            Assert.Equal(TimeSpan.FromMilliseconds(Values.UserSettingsVars.MaxMsOfSilent).ToString(@"mm\:ss"), countdown);
            Assert.Equal(LanguageMessages.GetString("FormMain_DetectionDeactive"), status);
            Assert.True(File.Exists(config));
            Assert.False(Values.UserSettingsVars.LanguageAsk);

            // Next start: the saved settings are loaded; /lang: overrides the language. Closing while detecting asks first.
            Values.UserSettingsVars = null;
            sawLanguageChoice = false;
            bool asked = false;
            RunMain(new[] { "/config:" + config, "/lang:nl" }, f =>
            {
                sawLanguageChoice |= f is FormLanguage;
                // A window from the Windows Forms assembly itself is taken as the question asked
                // on closing, and is answered by closing it.
                if (f.GetType().Assembly == typeof(Form).Assembly) return asked = true;
                if (!(f is FormMain)) return true;
                // Once detection is busy, FormMain is closed, which raises the question; until
                // then the first item of the first menu is clicked and the window kept.
                if (App.Get<BriveLio.CalroTia.Version1_2.Classes.SoundDetection>(f, "pSoundDetectionMain").Busy) return true;
                App.Get<MenuControls.FlatMenuBar>(f, "MainMenuBar").MenuItems.GetAt(0).MenuItems.GetAt(0).PerformClick();
                return false;
            });
            Assert.False(sawLanguageChoice);
            Assert.True(asked);
            Assert.Equal("nl", Values.UserSettingsVars.Language);
            Assert.Equal("Stand-in Line In", Values.UserSettingsVars.SoundDeviceInput);
        }

        [Fact]
        public void WithTheLanguageNlTheWindowsReadDutch()
        {
            string trial = null, status = null, menu = null, dialog = null;
            RunMain(new[] { "/config:" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), "/lang:nl" }, f =>
            {
                if (f is FormNoLicense) { trial = f.Text; return true; }
                if (f is BriveLio.CalroTia.Version1_2.Forms.Settings.FormSilentSettings) { dialog = App.Get<Label>(f, "LabelAlarmSilence").Text; return true; }
                // FormMain is closed only after the silence dialog was read; the status check
                // makes the menu click happen once.
                if (!(f is FormMain) || App.Get<Control>(f, "DigitalLED").Text == "" || status != null) return dialog != null;
                status = App.Get<Label>(f, "LabelStatusText").Text;
                FlatMenuItem silence = App.Get<FlatMenuBar>(f, "MainMenuBar").MenuItems.GetAt(1).MenuItems.GetAt(3);
                menu = silence.Text;
                // BeginInvoke lets the tick return before the click opens the dialog.
                f.BeginInvoke(new Action(silence.PerformClick));
                return false;
            });
            Assert.Equal(("Proefversie", "Detectie niet actief", "Stilte...", "Alarm na stilte van:"), (trial, status, menu, dialog));
        }
    }
}
