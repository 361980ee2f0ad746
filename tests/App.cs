using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BriveLio.CalroTia.Version1_2;
using BriveLio.CalroTia.Version1_2.Application;
using BriveLio.CalroTia.Version1_2.License;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Runs 002 as Program.Main joins it: settings, messages and the licence check first, then WinForms on an STA thread.
    static class App
    {
        // Program.Main's steps before the main window: settings file, runtime values, messages, licence check.
        public static void Start()
        {
            Values.UserConfigurationFile = Path.Combine(Path.GetTempPath(), "settings" + Guid.NewGuid().ToString("N") + ".xml");
            Values.UserSettingsVars = new UserSettings();
            Values.RunTimeVars = new Runtime();
            Values.UserSettingsVars.Language = Thread.CurrentThread.CurrentUICulture.Name;
            LanguageMessages.ResLanguage = new ResourceManager("BriveLio.CalroTia.Version1_2.Messages.Messages", typeof(MainEntry).Assembly);
            Assert.True(new LicenseControl().CheckLicenseOnStartup(out _));
            Assert.True(ReadAssemblyInfo.IsTrial);
        }

        // One STA thread runs every test's windows, as in the program: Mono's WinForms ties its synchronisation
        // context to the first thread that creates a control, so detection's awaits resume only there.
        static readonly System.Collections.Concurrent.BlockingCollection<Action> work = new System.Collections.Concurrent.BlockingCollection<Action>();

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XWarpPointer(IntPtr display, IntPtr source, IntPtr target, int sourceX, int sourceY, uint width, uint height, int x, int y);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

        static App()
        {
            // The pointer goes to the screen's corner, away from every window: Mono hands late pointer moves to closed windows.
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XWarpPointer(display, IntPtr.Zero, XDefaultRootWindow(display), 0, 0, 0, 0, 1279, 1023);
            XCloseDisplay(display);

            var thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            // An error report that no test closes would hang the run (it is modal): one still open at the next tick is closed and fails the test.
            work.Add(() =>
            {
                var seen = new System.Collections.Generic.HashSet<Form>();
                var poll = new System.Windows.Forms.Timer { Interval = 2000 };
                poll.Tick += (s, e) =>
                {
                    foreach (Form f in System.Windows.Forms.Application.OpenForms.OfType<JalleRio.Lib.Classes.Forms.FormApplicationFailed>().Where(f => f.Visible && !seen.Add(f)).ToList())
                    {
                        stuckReport = stuckReport ?? f.Controls.OfType<TextBox>().First().Text;
                        f.Close();
                    }
                };
                poll.Start();
            });
        }

        static string stuckReport;

        // Runs the action on the UI thread and rethrows what it threw, or fails on an error report left open meanwhile.
        public static void OnUiThread(Action action)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            string report = Interlocked.Exchange(ref stuckReport, null);
            if (report != null) throw new Exception("Error report left open: " + report);
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        // Pumps the message loop until the condition holds; false when the time runs out.
        public static bool PumpUntil(Func<bool> condition, int milliseconds = 5000)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.ElapsedMilliseconds > milliseconds) return false;
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }

        public static void Pump(int milliseconds) => PumpUntil(() => false, milliseconds);

        // FormMain as Program.Main shows it, in the screen's other corner.
        public static BriveLio.CalroTia.Version1_2.Forms.FormMain ShowMain()
        {
            var main = new BriveLio.CalroTia.Version1_2.Forms.FormMain { StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(0, 0) };
            main.Show();
            Assert.True(PumpUntil(() => Get<Control>(main, "DigitalLED").Text != ""));
            return main;
        }

        // Closes a window once the messages already sent to it are handled.
        public static void Close(Form form)
        {
            form.Hide();
            Pump(50);
            form.Close();
            Pump(50);
        }

        public static T Get<T>(object target, string field) =>
            (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        public static T Open<T>() where T : Form => System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
    }
}
