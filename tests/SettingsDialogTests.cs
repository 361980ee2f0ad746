/*
 * Opens windows from FormMain's menus and answers them through a queue of steps. Menu puts its
 * steps into the static list, clicks an item, then rethrows the first error that a step or the
 * poll recorded and asserts that every step was used. WithMain starts the application and runs a
 * 50 ms timer on the UI thread: it takes the topmost visible modal form, hands it to the first
 * step if that step's test matches, and never hands the same window over twice. Do turns short
 * action strings into changes on controls found by field name. Afterwards the tests check
 * UserSettingsVars, labels, log files and the local servers' queues.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BriveLio.CalroTia.Version1_2;
using BriveLio.CalroTia.Version1_2.Application;
using BriveLio.CalroTia.Version1_2.Classes;
using BriveLio.CalroTia.Version1_2.Enums;
using BriveLio.CalroTia.Version1_2.Forms;
using BriveLio.CalroTia.Version1_2.Forms.NoLicense;
using BriveLio.CalroTia.Version1_2.Forms.Settings;
using BriveLio.CalroTia.Version1_2.Forms.Settings.Alarm;
using BriveLio.CalroTia.Version1_2.Forms.Settings.Planning;
using BriveLio.CalroTia.Version1_2.Helpers;
using MenuControls;
using PerpetuumSoft.Widgets;
using Xunit;
using static BriveLio.CalroTia.Version1_2.Application.Values;
using Step = System.ValueTuple<System.Func<System.Windows.Forms.Form, bool>, System.Action<System.Windows.Forms.Form>>;
using WinApp = System.Windows.Forms.Application;

namespace Tests;

// Each window opened from FormMain's menus as a user does, filled, OK or Cancel, then what the settings,
// the main window and detection do with it.
public class SettingsDialogTests
{
    /// <summary>
    /// Shared by Menu and the poll timer; each Menu call replaces the list.
    /// </summary>
    static List<Step> steps = new List<Step>();
    /// <summary>
    /// Only the first error is kept; later ones would hide it.
    /// </summary>
    static Exception error;

    // Each step acts on the next top modal window it matches, once per window; a window no step takes is closed after 10 s.
    static Step On<T>(Action<T> act) where T : Form => (f => f is T, f => act((T)f));
    static Step On<T>(params string[] acts) where T : Form => On<T>(f => Do(f, acts));
    /// <summary>
    /// Matches the framework's message box by type name, records its text from the msgbox_text
    /// field, then closes it.
    /// </summary>
    static Step Message(List<string> said) => (f => f.GetType().Name == "MessageBoxForm", f => { said.Add(G<string>(f, "msgbox_text")); f.Close(); });

    // FormMain shown as Program.Main shows it after the start (licence check included); closed after the test.
    static void WithMain(Action<FormMain> test)
    {
        App.OnUiThread(() =>
        {
            App.Start();
            // Windows already handed to a step; a window that stays open after its step, such as
            // one whose OK was refused, is never given to a second step.
            var done = new HashSet<Form>();
            // stuck and since measure how long the same top window has gone without a step.
            Form stuck = null;
            var since = Stopwatch.StartNew();
            // Polled by a timer, which ticks in every modal loop; each step runs after the tick, so the windows it opens are polled too.
            var poll = new System.Windows.Forms.Timer { Interval = 50 };
            poll.Tick += (s, e) =>
            {
                // OpenForms keeps opening order, so the last visible modal form is the topmost
                // one.
                Form top = WinApp.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (top == null) return;
                // Only the first step in the list is tried, so steps must be listed in the order
                // their windows open.
                if (!done.Contains(top) && steps.Count > 0 && steps[0].Item1(top))
                {
                    var step = steps[0];
                    steps.RemoveAt(0);
                    done.Add(top);
                    // BeginInvoke runs the step after the tick returns; a step that opens another
                    // modal window blocks inside that window's loop, where the timer keeps
                    // ticking. On an exception the window is closed so that its modal loop ends
                    // and Menu can return.
                    top.BeginInvoke(new Action(() => { try { step.Item2(top); } catch (Exception x) { error = error ?? x; top.Close(); } }));
                }
                else if (top != stuck) { stuck = top; since.Restart(); }
                else if (since.ElapsedMilliseconds > 10000) { error = error ?? new Exception("No step for " + top); top.Close(); }
            };
            FormMain main = null;
            // Started before ShowMain, so windows opened during startup are answered as well.
            poll.Start();
            try
            {
                main = App.ShowMain();
                test(main);
            }
            finally
            {
                // The poll goes first so that it hands no more windows to steps; then detection is
                // stopped, the alarm window disposed, the main window closed and the input feed
                // reset for the next test.
                poll.Dispose();
                Menu(main, 0, 1);
                G<Form>(main, "formAlarm").Dispose();
                App.Close(main);
                TestWav.Feed(null);
            }
        });
    }

    // Clicks FormMain's menu item (j < 0: the top item itself); the steps answer the windows it opens.
    static void Menu(FormMain main, int i, int j, params Step[] answers)
    {
        // The error is reset together with the steps, so an error from an earlier call cannot fail
        // this one.
        steps = answers.ToList();
        error = null;
        FlatMenuItem item = G<FlatMenuBar>(main, "MainMenuBar").MenuItems.GetAt(i);
        (j < 0 ? item : item.MenuItems.GetAt(j)).PerformClick();
        // ExceptionDispatchInfo rethrows with the step's own stack trace.
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        // A step left over means a window it expected never opened.
        Assert.Empty(steps);
    }

    static T G<T>(object o, string field) => App.Get<T>(o, field);

    // What a user does on window f: "+Box"/"-Box" ticks/clears a check or radio box (or a checked list's selected item),
    // "@Link" clicks a link (it must be enabled), "!Button" clicks a button, "Box=text" types into a text, number or date box, "List#2" selects an item.
    static void Do(Form f, params string[] acts)
    {
        foreach (string a in acts)
        {
            // For "=" and "#" actions the name is taken again below, up to that sign.
            string name = a.Substring(1);
            // IndexOf gives -1 for a sign that is absent; an action that has no prefix and no "="
            // has to hold "#".
            int set = a.IndexOf('='), pick = a.IndexOf('#');
            if (a[0] == '+' || a[0] == '-')
            {
                Control c = G<Control>(f, name);
                // For a checked list the item ticked is the selected one, so a "List#n" action has
                // to come first, as in the weekday steps.
                if (c is RadioButton r) r.Checked = a[0] == '+';
                else if (c is CheckedListBox l) l.SetItemChecked(l.SelectedIndex, a[0] == '+');
                else ((CheckBox)c).Checked = a[0] == '+';
            }
            else if (a[0] == '!') G<Button>(f, name).PerformClick();
            else if (a[0] == '@')
            {
                LinkLabel l = G<LinkLabel>(f, name);
                Assert.True(l.Enabled, name);
                // LinkLabel has no public way to click a link, so the protected OnLinkClicked is
                // called with the first link.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(l, new object[] { new LinkLabelLinkClickedEventArgs(l.Links[0]) });
            }
            else if (set > 0)
            {
                Control c = G<Control>(f, a.Remove(set));
                string v = a.Substring(set + 1);
                // Number boxes take a decimal; date boxes use DateTime.Parse, so both "01:00" and
                // sortable "s" strings work, and a time alone gets today's date.
                if (c is NumericUpDown n) n.Value = decimal.Parse(v);
                else if (c is DateTimePicker d) d.Value = DateTime.Parse(v);
                else c.Text = v;
            }
            else G<ListControl>(f, a.Remove(pick)).SelectedIndex = int.Parse(a.Substring(pick + 1));
        }
    }

    /// <summary>
    /// Calls a protected On method with EventArgs.Empty, for controls that have no public way to
    /// raise the event.
    /// </summary>
    static void Raise(object o, string method) =>
        o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(o, new object[] { EventArgs.Empty });
    /// <summary>
    /// The test takes "??" as what GetString answers for a key it has no text for, and fails on it.
    /// </summary>
    static string Msg(string key)
    {
        string text = LanguageMessages.GetString(key);
        Assert.NotEqual("??", text);
        return text;
    }

    [Fact]
    public void GeneralSettingsRefuseAutostartInTheTrialAndSendTheLogToTheChosenFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "logs" + Guid.NewGuid().ToString("N"));
        var said = new List<string>();
        WithMain(main =>
        {
            Menu(main, 1, 0, On<FormGeneralSettings>(f =>
            {
                // In the trial the autostart box unticks itself and a message says why; that
                // message is the one Message records.
                Do(f, "+CheckBoxStartDetection");
                Assert.False(G<CheckBox>(f, "CheckBoxStartDetection").Checked);
                Do(f, "+CheckBoxLogfiles", "TextBoxLogfilesLocation=" + folder, "+CheckBoxInNotificationArea", "!ButtonOK");
            }), Message(said));
            // Unticking and then cancelling must leave logging on.
            Menu(main, 1, 0, On<FormGeneralSettings>("-CheckBoxLogfiles", "!ButtonCancel"));
            // Starting detection writes to the log, and WithMain's cleanup stops it, so both lines
            // end up in the file.
            Menu(main, 0, 0);
        });

        Assert.Equal(new[] { Msg("FormGeneralSettings_NoLicense") }, said);
        Assert.True(UserSettingsVars.Logfiles && UserSettingsVars.InNotificationArea && !UserSettingsVars.StartDetectionByStartApplication);
        // The log file is named from the assembly short name, an underscore, today's date as
        // ddMMyy and ".txt".
        string log = File.ReadAllText(Path.Combine(folder, ReadAssemblyInfo.AssemblyShortName + "_" + DateTime.Now.ToString("ddMMyy") + ".txt"));
        Assert.Contains(Msg("Detection_DetectionStarted"), log);
        Assert.Contains(Msg("Detection_DetectionStopped"), log);
    }

    [Fact]
    public void SoundcardDriverTypeChangeListsItsDevicesAndDetectionListensToTheChosenInput()
    {
        WithMain(main =>
        {
            // Choosing another driver type and cancelling keeps DirectSound and its device list.
            Menu(main, 1, 1, On<FormSoundcard>("ComboBoxDriverType#1", "!ButtonCancel"));
            Assert.Equal(TypeAudioDevice.DirectSound, UserSettingsVars.TypeAudio);
            Assert.Equal(new[] { "Stand-in Line In" }, MMSoundSystemHelpers.SoundDevices.Select(d => d.Description));

            Menu(main, 1, 1, On<FormSoundcard>(f =>
            {
                Do(f, "ComboBoxDriverType#1");
                ComboBox source = G<ComboBox>(f, "ComboBoxSource");
                // The source is picked by its description among the WASAPI capture devices.
                source.SelectedItem = source.Items.Cast<SoundDevice>().Single(d => d.Description == "Stand-in Line In (capture)");
                Do(f, "!ButtonOK");
            }));
            Assert.Equal(TypeAudioDevice.WASAPI, UserSettingsVars.TypeAudio);
            Assert.Equal("Stand-in Line In (capture)", G<Label>(main, "LabelSoundcardText").Text);
            // The WASAPI list also holds loopback devices beside the capture ones.
            Assert.Contains(MMSoundSystemHelpers.SoundDevices, d => d.Description == "Stand-in Speakers (loopback)");

            // The feed is set before detection starts; a level above -20 dB shows the chosen input
            // is being read.
            TestWav.Feed(TestWav.Make(3000));
            Menu(main, 0, 0);
            Assert.True(App.PumpUntil(() => G<AdvancedLevel>(main, "AdvancedLevelLeft").Value > -20));
            Assert.Equal(Msg("FormMain_DetectionActive"), G<Label>(main, "LabelStatusText").Text);
        });
    }

    [Fact]
    public void SilenceSettingsSetTheCountdownAndTheAlarmFollowsThatSilence()
    {
        WithMain(main =>
        {
            // 0 min 1 s gives 1000 ms; channel item 2 is Right; modulation 500 ms.
            Menu(main, 1, 3, On<FormSilentSettings>("NumericUpDownSilenceMinutes=0", "NumericUpDownSilenceSeconds=1", "NumericUpDownDb=-40",
                "ComboboxChannel#2", "NumericUpDownModulationDetected=500", "!ButtonOK"));
            // A cancelled 30 s must not replace the 1 s saved before.
            Menu(main, 1, 3, On<FormSilentSettings>("NumericUpDownSilenceSeconds=30", "!ButtonCancel"));

            Assert.Equal((1000, -40, ChannelDetection.Right, 500),
                (UserSettingsVars.MaxMsOfSilent, UserSettingsVars.DbSilent, UserSettingsVars.ChannelDetection, UserSettingsVars.MinMsByModulation));
            // The countdown shows the new one second at once, and the meter's warning value
            // follows the -40 dB threshold.
            Assert.Equal("00:01", G<Control>(main, "DigitalLED").Text);
            Assert.Equal(-40, G<AdvancedLevel>(main, "AdvancedLevelLeft").WarningValue);
            Menu(main, 0, 0);
            // One second of silence must open the alarm window within 4 s.
            Assert.True(App.PumpUntil(() => G<Form>(main, "formAlarm").Visible, 4000));
        });
    }

    [Fact]
    public void AlarmSettingsWriteWhatTheAlarmAndTheSoundBackThenDo()
    {
        using var smtp = new SmtpRecorder();
        using var http = new HttpRecorder();
        string url = HttpRecorder.Url;
        var said = new List<string>();
        string ran = Path.GetTempFileName();
        // Builds an API URL step: path, verb index, and "+" or "-" for the by-alarm and
        // by-modulation boxes.
        Func<string, int, string, string, Step> api = (path, verb, byAlarm, byBack) =>
            On<FormApiUrl>("TextBoxUrl=" + url + path, "ComboBoxVerb#" + verb, byAlarm + "CheckBoxByAlarm", byBack + "CheckBoxByModulation", "!ButtonOK");

        WithMain(main =>
        {
            UserSettingsVars.MaxMsOfSilent = 1000;
            UserSettingsVars.MinMsByModulation = 100;
            // Windows in the order they open: nested windows come before the rest of their
            // parent's actions.
            Menu(main, 1, 4,
                On<FormModulationSettingsMain>("@LinkLabelAlarm", "@LinkLabelActionsModulation", "!ButtonOK"),
                On<FormAlarmSettings>(f =>
                {
                    // The e-mail settings link stays disabled until e-mail is ticked.
                    Assert.False(G<LinkLabel>(f, "LinkLabelEmailSettings").Enabled);
                    // The e-mail settings link is clicked twice: the first window adds an address
                    // and is cancelled, the second is the one kept.
                    Do(f, "+CheckBoxEmail", "@LinkLabelEmailSettings", "@LinkLabelEmailSettings", "+CheckBoxEmailRepeat", "+CheckBoxSMS", "@LinkLabelSMSSettings",
                        "+CheckBoxBeep", "+CheckBoxRun", "TextBoxRun=/bin/sh", $"TextBoxRunParameters=-c \"echo silence >> {ran}\"",
                        "+checkBoxApiCalls", "@linkLabelApiCall", "!ButtonOK");
                }),
                On<FormEmailGeneralSettings>("@LinkLabelAdd", "!ButtonCancel"),
                On<FormEmail>("TextBoxEmail=old@example.test", "!ButtonOK"),
                On<FormEmailGeneralSettings>(f =>
                {
                    // The panel header repeats the window title.
                    Assert.Equal(f.Text, G<PureComponents.NicePanel.NicePanel>(f, "NicePanel").HeaderText);
                    // The username box stays disabled while SMTP authorisation is off.
                    Assert.False(G<TextBox>(f, "TextboxSMTPUsername").Enabled);
                    // The test button sends a mail to the local SMTP server and shows a message
                    // box, which Message records.
                    Do(f, "TextBoxSMTPServer=127.0.0.1", "TextBoxSMTPServerPort=" + smtp.Port, "textBox1=alarm@example.test", "@LinkLabelAdd", "!buttonTest");
                    // OK comes once the window is back in its own loop after the test, as a user presses it.
                    f.BeginInvoke(new Action(() => { error = error ?? (f.Visible ? null : new Exception("Closed after the test")); Do(f, "!ButtonOK"); }));
                }),
                On<FormEmail>("TextBoxEmail=ops@example.test", "!ButtonOK"),
                Message(said),
                On<FormSMSGeneralSettings>("TextBoxToken=token1", "TextBoxTelNumber=+31600000001", "@LinkLabelAdd", "!ButtonOK"),
                // alarm, back, gone -> back up: back, alarm, gone -> alarm down: back, gone, alarm -> gone removed -> back changed.
                On<FormApi>("@LinkLabelAdd", "@LinkLabelAdd", "@LinkLabelAdd", "ListBoxApiUrls#1", "@linkLabelUp", "ListBoxApiUrls#1", "@linkLabelDown",
                    "ListBoxApiUrls#1", "@LinkLabelRemove", "ListBoxApiUrls#0", "@linkLabelChange", "!ButtonOK"),
                api("alarm", 0, "+", "-"), api("back", 0, "+", "+"), api("gone", 0, "+", "+"), api("back", 1, "-", "+"),
                On<FormModulationSettings>("+CheckBoxEmail", "+checkBoxApiCalls", "+CheckBoxRun", "TextBoxRun=/bin/sh",
                    $"TextBoxRunParameters=-c \"echo back >> {ran}\"", "!ButtonOK"));

            // The only message shown was the SMTP test's result.
            Assert.Equal(new[] { "OK" }, said);
            // Lists the alarm actions in force; the beep does not appear in the text, so it is
            // checked separately.
            Assert.Equal("E-mail, SMS, " + Msg("FormMain_RunProgram"), G<Label>(main, "LabelAlarmText").Text);
            Assert.True(UserSettingsVars.Beep);
            // After the list edits two entries remain, in this order: back as Post for the return
            // of sound only, then alarm as Get for the alarm only.
            Assert.Equal(new[] { $"{url}back|Post|False|True|0", $"{url}alarm|Get|True|False|1" }, UserSettingsVars.ApiCalls);

            // Silence and then sound, so both the alarm actions and the sound-back actions run.
            TestWav.Feed(TestWav.Make(0, 2500, 8000));
            Menu(main, 0, 0);
            Form alarm = G<Form>(main, "formAlarm");
            Assert.True(App.PumpUntil(() => alarm.Visible, 4000));
            Assert.True(App.PumpUntil(() => !alarm.Visible, 6000));
            // Three mails are expected: the test mail, the silence mail and the sound-back mail.
            Assert.True(App.PumpUntil(() => smtp.Messages.Count == 3 && File.ReadAllText(ran).Contains("back")));
        });

        // Read after WithMain has returned, once no more requests or mails are coming.
        string[] mails = smtp.Messages.ToArray(), calls = http.Requests.ToArray();
        // The test mail goes to the address added in the window that was kept.
        Assert.Contains("RCPT TO:<ops@example.test>", mails[0]);
        // The address added in the cancelled window is never sent to.
        Assert.DoesNotContain("old@example.test", string.Concat(mails));
        Assert.Contains(Msg("AlarmNoModulation_Email_SilenceSubject"), mails[1]);
        Assert.Contains(string.Format(Msg("AlarmNoModulation_Email_SilenceTextRepeatEmail"), 20), mails[1]);
        Assert.Contains(Msg("AlarmNoModulation_Email_ModBackSubject"), mails[2]);
        // The shell lines show the alarm run first and the sound-back run second.
        Assert.Equal(new[] { "silence", "back" }, File.ReadAllLines(ran));
        // Only method and path are compared, in order: alarm call, balance check, SMS send,
        // sound-back call.
        Assert.Equal(new[] { "GET /alarm", "GET /balance", "POST /messages", "POST /back" }, calls.Select(c => string.Join(" ", c.Split(' ').Take(2))));
        Assert.Contains("\"recipients\":[\"+31600000001\"]", calls[2]);
    }

    [Fact]
    public void PlanningPeriodsAndTypeDecideWhatTheStatusTellsNext()
    {
        DateTime now = DateTime.Now, end = now.AddMinutes(10), annual = now.AddDays(60);
        // The end is cut to whole seconds so that it equals the time the status label shows.
        end = end.AddTicks(-(end.Ticks % TimeSpan.TicksPerSecond));
        // Repeat over the whole day, shared by the repeat windows.
        string[] day = { "dateTimePickerRepeatStartTime=00:00:00", "dateTimePickerRepeatEndTime=23:59:59", "+radioButtonRepeat" };
        WithMain(main =>
        {
            // Four entries are added, entry 1 is changed and then entry 1 is removed.
            Menu(main, 1, 6,
                On<FormCalendar>("comboBoxPlanningType#1", "@LinkLabelAdd", "@LinkLabelAdd", "@LinkLabelAdd", "@LinkLabelAdd", "listBox1#1", "@linkLabel1",
                    "listBox1#1", "@LinkLabelRemove", "!ButtonOK"),
                On<FormTime>("+radioButtonPeriod", "dateTimePickerPeriodStartDate=" + now.AddHours(-1).ToString("s"), "dateTimePickerPeriodStartTime=" + now.AddHours(-1).ToString("s"),
                    "dateTimePickerPeriodEndDate=" + end.ToString("s"), "dateTimePickerPeriodEndTime=" + end.ToString("s"), "!ButtonOK"),
                On<FormTime>(day.Concat(new[] { "+radioButtonRepeatWeekly", "checkedListBoxWeekdays#" + (int)now.AddDays(2).DayOfWeek, "+checkedListBoxWeekdays", "!ButtonOK" }).ToArray()),
                On<FormTime>(day.Concat(new[] { "+radioButtonRepeatMonthly", "checkedListBoxRepeatMonthly#" + (now.AddMonths(2).Month - 1), "+checkedListBoxRepeatMonthly", "!ButtonOK" }).ToArray()),
                On<FormTime>(day.Concat(new[] { "+radioButtonRepeatAnnually", "numericUpDownStartDateDay=" + Math.Min(annual.Day, 28), "numericUpDownEndDateDay=" + Math.Min(annual.Day, 28),
                    "comboBoxStartDateMonth#" + (annual.Month - 1), "comboBoxEndDateMonth#" + (annual.Month - 1), "!ButtonOK" }).ToArray()),
                On<FormTime>(f =>
                {
                    Assert.True(G<RadioButton>(f, "radioButtonRepeatWeekly").Checked);
                    Do(f, "checkedListBoxWeekdays#" + (int)now.AddDays(3).DayOfWeek, "+checkedListBoxWeekdays", "!ButtonOK");
                }));

            Assert.Equal(PlanningTypes.DontDetectBut, UserSettingsVars.PlanningType);
            PlanningTime[] planning = UserSettingsVars.PlanningTimes.Select(p => new PlanningTime(p)).ToArray();
            // The expected order shows the changed weekly entry placed last and the monthly one
            // gone: Period, Weekly, Monthly, Annually becomes Period, Monthly, Annually, Weekly,
            // and removing index 1 leaves Period, Annually, Weekly.
            Assert.Equal("Period Repeatedly Annually Repeatedly Weekly",
                string.Join(" ", planning.Select(p => p.Type + (p.Type == PlanningTime.PlanningTimeType.Period ? "" : " " + p.RepeatedlyType))));
            // The change ticked a second weekday on the weekly entry.
            Assert.Equal(2, planning[2].RepeatedlyDayOfWeeks.Count);

            Menu(main, 0, 0);
            App.Pump(100);
            // The period began an hour ago and ends ten minutes from now, so the second status
            // line gives that end as the next change.
            Assert.Equal(Msg("FormMain_DetectionActive") + "|" + Msg("Detection_WhenNotDetect") + Environment.NewLine + end.ToString("ddd d MMM yyy HH:mm:ss"),
                G<Label>(main, "LabelStatusText").Text + "|" + G<Label>(main, "LabelStatusText2").Text);
        });
    }

    // Annual planning: before the daily start on a day inside its dates, the next start is that day's start time;
    // a window over the new year is active inside it on both sides of the new year, and starts again in November.
    [Fact]
    public void AnnualPlanningStartsAtTheDailyTimeAndRunsOverTheNewYear()
    {
        var june = new PlanningTime("1;2;08:00:00;17:00:00;;;1;6;30;6");
        // Before the daily start on a day inside its range the planning is not active, and the
        // next change is 08:00 that day.
        Assert.False(june.CurrentlyInPlanningsTime(new DateTime(2026, 6, 10, 6, 0, 0)));
        Assert.Equal(new DateTime(2026, 6, 10, 8, 0, 0), june.GetStartOrStopTime(new DateTime(2026, 6, 10, 6, 0, 0)));

        var winter = new PlanningTime("1;2;08:00:00;17:00:00;;;1;11;28;2");
        // Days on both sides of the new year are inside the window, and the next change is 17:00
        // that same day.
        foreach (DateTime day in new[] { new DateTime(2026, 12, 15, 12, 0, 0), new DateTime(2027, 1, 15, 12, 0, 0) })
        {
            Assert.True(winter.CurrentlyInPlanningsTime(day));
            Assert.Equal(day.Date.AddHours(17), winter.GetStartOrStopTime(day));
        }
        // From a midsummer day the next start is 1 November at 08:00.
        Assert.Equal(new DateTime(2027, 11, 1, 8, 0, 0), winter.GetStartOrStopTime(new DateTime(2027, 7, 1)));
    }

    [Fact]
    public void InfoShowsVersionAndProductIdCopiesTheIdAndOpensTheWebsites()
    {
        string shown = null, copied = null, path = Environment.GetEnvironmentVariable("PATH");
        // A stand-in desktop opener, first on PATH, writes down each URL it is given.
        string bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bin" + Guid.NewGuid().ToString("N"))).FullName, opened = Path.Combine(bin, "opened");
        // Each call appends its arguments as a line, so the number of lines counts the URLs
        // opened.
        File.WriteAllText(Path.Combine(bin, "xdg-open"), $"#!/bin/sh\necho \"$@\" >> {opened}\n");
        // The script has to be executable to be found on PATH.
        Process.Start("chmod", $"+x {bin}/xdg-open").WaitForExit();
        // The bin folder comes first, so its xdg-open is the one found.
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try
        {
            WithMain(main => Menu(main, 2, -1, On<FormInfo>(f =>
            {
                // Joins the version label, the licence label and whether the order button and the
                // website link are visible.
                shown = G<Label>(f, "LabelVersie").Text + "|" + G<Label>(f, "LabelLicentie").Text + "|" + G<Button>(f, "buttonOrderLicense").Visible + G<LinkLabel>(f, "LinkLabelWebsite").Visible;
                Do(f, "@linkLabel1");
                // The clipboard is read straight after the copy link is clicked.
                copied = Clipboard.GetText();
                Do(f, "@LinkLabelWebsite", "!buttonOrderLicense", "!ButtonOK");
            })));
        }
        finally { Environment.SetEnvironmentVariable("PATH", path); }

        // The part up to the first bar must end with the assembly version.
        Assert.EndsWith(typeof(MainEntry).Assembly.GetName().Version + "|", shown.Remove(shown.IndexOf('|') + 1));
        Assert.EndsWith(" " + ReadAssemblyInfo.ProductID + "|TrueTrue", shown);
        Assert.Equal(ReadAssemblyInfo.ProductID, copied);
        // The opener runs as separate processes, so both lines are waited for up to 5 s.
        Assert.True(SpinWait.SpinUntil(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 2, 5000));
        // Sorted because the two openings may be written in either order.
        Assert.Equal(new[] { "https://order.jallerio.example/calrotia/start?culture=" + UserSettingsVars.Language.Split('-')[0].ToLower() + "&pk=" + ReadAssemblyInfo.ProductID,
            "https://www.jallerio.example/redirect?id=103&lang=" + Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName }, File.ReadAllLines(opened).OrderBy(u => u));
    }

    [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
    [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
    [DllImport("libX11.so.6")] static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int count);
    [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

    [Fact]
    public void MinimizingGoesToTheNotificationAreaAndDoubleClickRestoresWithDetectionGoingOn()
    {
        WithMain(main =>
        {
            UserSettingsVars.InNotificationArea = true;
            NotifyIcon tray = G<NotifyIcon>(main, "notifyIcon1");
            Menu(main, 0, 0);
            // Minimising alone does not mark the window hidden under Xvfb; the property set below
            // does.
            main.WindowState = FormWindowState.Minimized;
            // Xvfb runs no window manager: mark the window hidden, as a window manager does on a minimize.
            object hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd").GetMethod("ObjectFromHandle").Invoke(null, new object[] { main.Handle });
            IntPtr x = XOpenDisplay(IntPtr.Zero), hidden = XInternAtom(x, "_NET_WM_STATE_HIDDEN", false);
            // Mode 0 replaces _NET_WM_STATE with a single 32-bit atom, _NET_WM_STATE_HIDDEN.
            XChangeProperty(x, G<IntPtr>(hwnd, "whole_window"), XInternAtom(x, "_NET_WM_STATE", false), XInternAtom(x, "ATOM", false), 32, 0, ref hidden, 1);
            XCloseDisplay(x);

            // Once hidden, the form shows the tray icon and leaves the taskbar.
            Assert.True(App.PumpUntil(() => tray.Visible));
            Assert.False(main.ShowInTaskbar);
            // The restore's ShowInTaskbar change recreates the window, and Mono raises Load again.
            Raise(tray, "OnDoubleClick");
            // A running countdown after the restore shows that detection went on through it.
            Assert.True(App.PumpUntil(() => G<Control>(main, "DigitalLED").Text == "00:57"));
            Assert.True(main.Visible && main.WindowState == FormWindowState.Normal && main.ShowInTaskbar && !tray.Visible);
        });
    }

    [Fact]
    public void ClickingTheCountdownRestartsIt()
    {
        WithMain(main =>
        {
            Control countdown = G<Control>(main, "DigitalLED");
            Menu(main, 0, 0);
            Assert.True(App.PumpUntil(() => countdown.Text == "00:57"));
            // A click restarts the countdown; 100 ms later it reads 01:00 or 00:59, depending on
            // when the next tick falls.
            Raise(countdown, "OnClick");
            App.Pump(100);
            Assert.Contains(countdown.Text, new[] { "01:00", "00:59" });
        });
    }

    [Fact]
    public void AnUnhandledErrorShowsTheErrorReport()
    {
        string report = null;
        App.OnUiThread(() =>
        {
            // thrown ensures the error is set up only once; widened marks that the width change
            // has returned.
            bool thrown = false, widened = false;
            // FormMain is closed only once the widening has returned: the reports' modal loops run inside it, and a window closed
            // there makes Mono's SetWindowPos throw out of Application.Run, which then leaves the closed FormMain as the thread's
            // main form (every later ContextMenuStrip reads its Handle: ObjectDisposedException, an error report, a hang).
            EventHandler idle = (s, e) =>
            {
                foreach (Form f in WinApp.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    if (f is FormNoLicense) f.Close();
                    else if (f is JalleRio.Lib.Classes.Forms.FormApplicationFailed) { report = report ?? f.Controls.OfType<TextBox>().First().Text; f.Close(); }
                    else if (f is FormMain && report != null && widened) f.Close();
                    else if (f is FormMain && !thrown)
                    {
                        thrown = true;
                        // The handler throws only while no report exists, so the report's own
                        // windows cannot set off a second one.
                        f.Resize += (p, a) => { if (report == null) throw new InvalidOperationException("test error"); };
                        f.Width += 10;
                        widened = true;
                    }
            };
            WinApp.Idle += idle;
            // Runs the real entry point with a fresh config file and English; it returns once
            // FormMain closes.
            try { MainEntry.Main(new[] { "/config:" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), "/lang:en" }); }
            finally { WinApp.Idle -= idle; }
        });
        Assert.Contains("InvalidOperationException: test error", report);
    }

    [Fact]
    public void DialogsRefuseEmptyOrWrongFields()
    {
        var said = new List<string>();
        var errors = new List<string>();
        WithMain(main =>
        {
            // Typed into the boxes' text, as a user types: after the refusal the corrected time is taken.
            Menu(main, 1, 3, On<FormSilentSettings>(f =>
            {
                // Minutes set to 0 with the seconds at 0 gives the zero-time refusal; 9 seconds
                // then gives 9000 ms.
                G<NumericUpDown>(f, "NumericUpDownSilenceMinutes").Text = "0";
                Do(f, "!ButtonOK");
                G<NumericUpDown>(f, "NumericUpDownSilenceSeconds").Text = "9";
                Do(f, "!ButtonOK");
            }), Message(said));
            // WASAPI is chosen but no source, so OK is refused; cancelling keeps DirectSound.
            Menu(main, 1, 1, On<FormSoundcard>("ComboBoxDriverType#1", "!ButtonOK", "!ButtonCancel"), Message(said));
            // Port "25x" is refused, port 25 with authorisation but no username is refused, and a
            // test without a sender address is refused; the three Message steps record these in
            // that order.
            Menu(main, 1, 4,
                On<FormModulationSettingsMain>("@LinkLabelAlarm", "!ButtonOK"),
                On<FormAlarmSettings>("+CheckBoxEmail", "@LinkLabelEmailSettings", "+checkBoxApiCalls", "@linkLabelApiCall", "!ButtonCancel"),
                On<FormEmailGeneralSettings>("TextBoxSMTPServerPort=25x", "!ButtonOK", "TextBoxSMTPServerPort=25", "+CheckBoxSMTPAutorisation", "!ButtonOK",
                    "-CheckBoxSMTPAutorisation", "!buttonTest", "@LinkLabelAdd", "!ButtonCancel"),
                Message(said), Message(said), Message(said),
                On<FormEmail>("TextBoxEmail=ops at example", "!ButtonOK", "!ButtonCancel"),
                Message(said),
                On<FormApi>("@LinkLabelAdd", "!ButtonCancel"),
                On<FormApiUrl>("TextBoxUrl=ftp://127.0.0.1/x", "!ButtonOK", "!ButtonCancel"),
                Message(said));
            Menu(main, 1, 6,
                On<FormCalendar>("@LinkLabelAdd", "!ButtonCancel"),
                On<FormTime>(f =>
                {
                    // Each OK is refused: the dialog marks the field with the error and stays open.
                    Action<string, string[]> ok = (control, acts) =>
                    {
                        Do(f, acts.Concat(new[] { "!ButtonOK" }).ToArray());
                        errors.Add(G<ErrorProvider>(f, "errorProvider1").GetError(G<Control>(f, control)));
                    };
                    // A period whose end date is yesterday.
                    ok("dateTimePickerPeriodEndTime", new[] { "+radioButtonPeriod", "dateTimePickerPeriodEndDate=" + DateTime.Now.AddDays(-1).ToString("s") });
                    // A repeat that ends at 00:30, before its 01:00 start.
                    ok("dateTimePickerRepeatEndTime", new[] { "+radioButtonRepeat", "dateTimePickerRepeatStartTime=01:00", "dateTimePickerRepeatEndTime=00:30" });
                    // With the times put right, the error moves to the annual option.
                    ok("radioButtonRepeatAnnually", new[] { "dateTimePickerRepeatEndTime=02:00" });
                    // Weekly and monthly with no day ticked are both refused.
                    ok("checkedListBoxWeekdays", new[] { "+radioButtonRepeatWeekly" });
                    ok("checkedListBoxRepeatMonthly", new[] { "+radioButtonRepeatMonthly" });
                    Assert.True(f.Visible);
                    Do(f, "!ButtonCancel");
                }));
        });

        // Refusals in the order their windows showed them.
        Assert.Equal(new[] { "SilentSettings_SilenceTimeIsZero", "SoundcardSettings_WrongSoundcardSource", "FormEmailGeneralSettings_IncorrectSMTPPort",
            "FormEmailGeneralSettings_NoSMTPUsername", "FormEmailGeneralSettings_NoFromAddress", "EmailGeneralSettings_IllegalEmail",
            "ApiCallUrlGeneralSettings_IllegalUrl" }.Select(Msg), said);
        // Each of the five refused OKs put the same validation text on its field.
        Assert.Equal(Enumerable.Repeat(Msg("Planning_ValidationError"), 5), errors);
        // Only the corrected silence time was saved, and the refused driver change was not.
        Assert.True(UserSettingsVars.MaxMsOfSilent == 9000 && UserSettingsVars.TypeAudio == TypeAudioDevice.DirectSound);
        Assert.Empty(UserSettingsVars.PlanningTimes.Concat(UserSettingsVars.ApiCalls));
    }
}
