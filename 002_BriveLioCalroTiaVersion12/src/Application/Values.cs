/*
 * Static state shared by the application: the current UserSettings, the Runtime state, and the
 * settings file path. UserSettingsVars stays null until something assigns it, e.g.
 * LoadUserSettings when the file exists.
 */
using BriveLio.CalroTia.Version1_2.Enums;
using System;
using System.IO;

namespace BriveLio.CalroTia.Version1_2.Application
{
    public class Values
    {

        public static UserSettings UserSettingsVars;

        public static Runtime RunTimeVars;

        #region Internal

        private static string _userconfigurationfile; // internal storage for property
        public static string UserConfigurationFile
        {
            get
            {
                // The path is built on first read, creating both folders under the machine-wide
                // common application data if they are missing; later reads return the cached path.
                // A value set beforehand skips this step, and its folders are not created.
                if (_userconfigurationfile == null)
                {
                    _userconfigurationfile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    _userconfigurationfile = Path.Combine(_userconfigurationfile, "JalleRio");
                    if (!Directory.Exists(_userconfigurationfile))
                    {
                        Directory.CreateDirectory(_userconfigurationfile);
                    }

                    _userconfigurationfile = Path.Combine(_userconfigurationfile, "PELLAREL Silcence Detection");
                    if (!Directory.Exists(_userconfigurationfile))
                    {
                        Directory.CreateDirectory(_userconfigurationfile);
                    }

                    // Example result: the common data folder, then "JalleRio", then "PELLAREL
                    // Silcence Detection", then "UserSettings.xml".
                    _userconfigurationfile = Path.Combine(_userconfigurationfile, "UserSettings.xml");
                }
                return _userconfigurationfile;
            }
            set
            {
                _userconfigurationfile = value;
            }
        }

        /// <summary>
        /// Numbered 0–2, but the XML stores the member name, which is why LoadUserSettings rewrites
        /// "Default Windows", a name that is not a member here.
        /// </summary>
        public enum TypeAudioDevice : int { DirectSound, WASAPI, ASIO }

        #endregion

    }
}
