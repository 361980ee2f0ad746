/*
 * Starts the desktop application and reports its failures. It refuses Windows versions below major
 * 6, hooks the global exception handlers, reads the /config: and /lang: arguments, and loads the
 * user settings. It then sets the thread culture from the argument, from a language dialog or from
 * the stored setting. After the license check and an optional trial notice, it runs the main form
 * and saves settings once that form closes. Errors caught in Main show a failure window with a
 * fresh Guid, while unhandled ones go through RaiseApplException with Guid.Empty.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Globalization;

namespace BriveLio.CalroTia.Version1_2
{
  using License;
  using JalleRio.Lib.Classes.Forms;

  public class MainEntry
  {
    [STAThread]
    public static void Main(string[] args)
    {
      if (Environment.OSVersion.Version.Major < 6)
      {
        MessageBox.Show("This version doesn't support the current version of Windows. ");
        return;
      }      

      // Registered before any other work so that later failures, on the UI thread or elsewhere,
      // reach the failure window.
      AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
      System.Windows.Forms.Application.ThreadException += Application_ThreadException;

      try
      {
        string Language = string.Empty;

        foreach (string LCommandArg in args)
        {
          string Arg = LCommandArg.ToLower();

          if (Arg.StartsWith("/config:"))
          {
            // Split into at most two parts so that a path with a drive letter keeps its colon,
            // e.g. "/config:c:\a.xml" gives "c:\a.xml". The path is taken from the argument as
            // given, so it keeps its case.
            string[] ConfigParm = LCommandArg.Split(new[] { ':' }, 2);
            if (ConfigParm.Length == 2)
            {
              Application.Values.UserConfigurationFile = ConfigParm[1];
            }
          }

          // Is the language already selected??
          if (Arg.StartsWith("/lang:"))
          {
            // Arg is lower-cased, so "/lang:nl-NL" yields "nl-nl"; an argument with a second colon
            // gives three parts and is ignored.
            string[] LanguageParam = Arg.Split(':');
            if (LanguageParam.Length == 2)
            {
              Language = LanguageParam[1];
            }
          }
        }
        
        // The settings objects are created before LoadUserSettings runs.
        Application.Values.UserSettingsVars = new Application.UserSettings();
        Application.Values.RunTimeVars = new Application.Runtime();

        Application.ApplicationMethods.LoadUserSettings();

        // Using language from arg?
        if (Language != string.Empty)
        {
          // Applied after loading so the command-line language overrides the stored one and
          // suppresses the dialog.
          Application.Values.UserSettingsVars.Language = Language;
          Application.Values.UserSettingsVars.LanguageAsk = false;
        }

        // Set the language??
        if (Application.Values.UserSettingsVars.LanguageAsk)
        {
          Forms.FormLanguage LFormLanguage = new Forms.FormLanguage();
          LFormLanguage.ShowDialog();

          // Change language when selected...
          if (LFormLanguage.Language != "default")
          {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(LFormLanguage.Language);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(LFormLanguage.Language);
          }
          LFormLanguage.Dispose();
        }
        else
        {
          // Change to settings language.
          Thread.CurrentThread.CurrentUICulture = new CultureInfo(Application.Values.UserSettingsVars.Language);
          Thread.CurrentThread.CurrentCulture = new CultureInfo(Application.Values.UserSettingsVars.Language);
        }

        // Storing CultureInfo.Name normalises the text, e.g. "nl-nl" is saved as "nl-NL". With
        // LanguageAsk false the dialog is skipped on later starts.
        Application.Values.UserSettingsVars.Language = Thread.CurrentThread.CurrentUICulture.Name;
        Application.Values.UserSettingsVars.LanguageAsk = false;

        // Change the language of the messages.
        Application.LanguageMessages.ResLanguage = new System.Resources.ResourceManager("BriveLio.CalroTia.Version1_2.Messages.Messages", Assembly.GetExecutingAssembly());

        //Check user/pc can run the app for this licensekey..
        string LResult = string.Empty;
        LicenseControl license = new LicenseControl();
        // On failure the application stops before the main form and never reaches
        // SaveUserSettings.
        if (!license.CheckLicenseOnStartup(out LResult))
        {
          MessageBox.Show(LResult + Environment.NewLine + Environment.NewLine +
            string.Format("Product key: {0}", ReadAssemblyInfo.ProductID), 
            "Licentie", MessageBoxButtons.OK, MessageBoxIcon.Hand);

          return;
        }

        // Check for trial version...
        if (ReadAssemblyInfo.IsTrial)
        {
          using (Forms.NoLicense.FormNoLicense LFormLicense = new Forms.NoLicense.FormNoLicense())
            LFormLicense.ShowDialog();
        }

        // Blocks until the main form closes. An exception escaping Run jumps to the catch, so the
        // settings are then not saved.
        System.Windows.Forms.Application.Run(new Forms.FormMain());
        
        Application.ApplicationMethods.SaveUserSettings();
      }

      catch (Exception ex)
      {
        JalleRio.Lib.Classes.Forms.FormApplicationFailed LErrorWindow = new FormApplicationFailed();
        LErrorWindow.SetError(Guid.NewGuid(), ReadAssemblyInfo.AssemblyTitle, ReadAssemblyInfo.AssemblyVersion(), ex);
        LErrorWindow.ShowDialog();
        LErrorWindow.Dispose();
      }
    }

    static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
      RaiseApplException(e.Exception);
    }

    private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      // Only an object whose exact type is Exception is passed on unchanged. Any other object,
      // including derived exception types, is wrapped in a new Exception holding its ToString
      // text.
      if (e.ExceptionObject.GetType() == typeof (Exception))
      {
        RaiseApplException((Exception) e.ExceptionObject);
      }
      else
      {
        try
        {
          // Throwing and catching gives the wrapper a populated stack trace before it is reported.
          throw new Exception(e.ExceptionObject.ToString());
        }
        catch (Exception ex)
        {
          RaiseApplException(ex);
        }
      }
    }

    private static void RaiseApplException(Exception ex)
    {
      string MyVersion = System.Windows.Forms.Application.ProductVersion;
      // Any failure while building or showing the error window is swallowed, so reporting never
      // throws out of the exception handlers.
      try
      {
        JalleRio.Lib.Classes.Forms.FormApplicationFailed errorWindow = new FormApplicationFailed();

        errorWindow.SetError(Guid.Empty, "PELLAREL Silence Detection", MyVersion, ex);

        errorWindow.ShowDialog();
        errorWindow.Dispose();
      }
      catch (Exception)
      {
      }
    }

    public static bool SystemIsShuttingDown { get; set; }
  }
}
