/*
 * Static helpers that open the vendor's web pages in the desktop browser and that save and load
 * the user settings as XML. Both web methods put a URL into a Process's FileName, pass the process
 * through UseDesktopOpener, and only then start it. SaveUserSettings and LoadUserSettings use the
 * same file from Values.UserConfigurationFile and the same XML namespace, and both work on the
 * shared Values.UserSettingsVars.
 */
using PELLARELCodeLibrary.Licence;
using System;

namespace BriveLio.CalroTia.Version1_2.Application
{
    class ApplicationMethods
    {
        private static string BASE64_ENCRYPT_KEY = "<ENCRYPT_KEY>";

        public static void GoToWebsiteJalleRio(bool ToSupportSite)
        {
            // Any hyphen is stripped so the code fits the query string, e.g. "de" for German.
            string lCode = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.Replace("-", "");

            // Setting a URL as FileName hands it to the shell's default browser on Windows (elsewhere
            // see UseDesktopOpener); no process is waited on or disposed here.
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            if (!ToSupportSite)
            {
                p.StartInfo.FileName = "https://www.jallerio.example/redirect?id=103&lang=" + lCode;
            }
            else
            {
                p.StartInfo.FileName = "https://www.jallerio.example/redirect?support=1&id=103&lang=" + lCode;
            }
            UseDesktopOpener(p);
            p.Start();
        }

        public static void GoToWebsiteForLicense()
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            // The product ID fills the pk slot. The language comes from the saved settings, cut at
            // the first hyphen and lowercased, so "de-DE" gives "de". UserSettingsVars must
            // already be loaded, or this line throws.
            p.StartInfo.FileName = string.Format("https://order.jallerio.example/calrotia/start?culture={1}&pk={0}",
                ReadAssemblyInfo.ProductID,
                Application.Values.UserSettingsVars.Language.Split('-')[0].ToLower());
            UseDesktopOpener(p);
            p.Start();
        }

        /// <summary>
        /// Mono cannot hand a URL set as FileName to a browser, so outside Windows the URL goes to
        /// xdg-open, the desktop's opener.
        /// </summary>
        private static void UseDesktopOpener(System.Diagnostics.Process p)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // The old FileName becomes xdg-open's argument, so this must run after the URL is
                // set and before Start.
                p.StartInfo = new System.Diagnostics.ProcessStartInfo("xdg-open", p.StartInfo.FileName);
            }
        }

        public static void SaveUserSettings()
        {
            System.Xml.Serialization.XmlSerializer writer = new System.Xml.Serialization.XmlSerializer(typeof(UserSettings),"http://www.jallerio.example/xml/ns/CalroTiav1");
            // StreamWriter creates or overwrites the file, so all earlier settings are replaced.
            System.IO.StreamWriter file = new System.IO.StreamWriter(Values.UserConfigurationFile);
            writer.Serialize(file, Values.UserSettingsVars);
            file.Close();
        }

        public static void LoadUserSettings()
        {

            try
            {
                if (System.IO.File.Exists(Values.UserConfigurationFile))
                {
                    string lStringXML = System.IO.File.ReadAllText(Values.UserConfigurationFile);
                    // "Default Windows" is no TypeAudioDevice member and would make Deserialize
                    // throw. Rewriting it and saving the file keeps the other stored options
                    // instead of dropping to defaults.
                    lStringXML = lStringXML.Replace("<TypeAudio>Default Windows</TypeAudio>", "<TypeAudio>WASAPI</TypeAudio>");
                    System.IO.File.WriteAllText(Values.UserConfigurationFile, lStringXML);
                    System.Xml.Serialization.XmlSerializer reader = new System.Xml.Serialization.XmlSerializer(typeof(UserSettings), "http://www.jallerio.example/xml/ns/CalroTiav1");
                    using (System.IO.StreamReader file = new System.IO.StreamReader(Values.UserConfigurationFile))
                    {
                        // When the file does not exist, nothing is assigned and UserSettingsVars
                        // keeps its previous value.
                        Values.UserSettingsVars = (UserSettings)reader.Deserialize(file);
                    }
                }

            }
            catch
            {
                // Any read, write or parse failure drops every stored value and falls back to the
                // UserSettings field defaults.
                Values.UserSettingsVars = new UserSettings();
            }

        }
    }
}
