/*
 * Appends one timestamped line to a daily text log when logging is enabled in the user settings.
 * The message is dropped without notice if the folder cannot be created or the file cannot be
 * written.
 */
using System;
using System.IO;
using static BriveLio.CalroTia.Version1_2.Application.Values;

namespace BriveLio.CalroTia.Version1_2.Classes
{
    public class Logfiles
    {
        /// <summary>
        /// Each line is "[dd.MM.yyyy HH:mm.ss] ", then "! " for errors or "- " otherwise, then the
        /// message. The file is opened in append mode on every call, so no handle stays open
        /// between messages.
        /// </summary>
        public static void AddMessage(string Message, bool Error = false)
        {
            if (!UserSettingsVars.Logfiles)
            {
                return;
            }

            // Create directory if not exists
            string path = UserSettingsVars.LogfilesLocation;

            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return;
                }
            }

            // Make valid path
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                path += Path.DirectorySeparatorChar.ToString();
            }

            // Gewone bestanden
            path = path + ReadAssemblyInfo.AssemblyShortName + "_";
            // The file name is the assembly short name, an underscore, the date as ddMMyy and
            // .txt, so every calendar day starts a new file.
            path += DateTime.Now.ToString("ddMMyy");
            path += ".txt";

            // Bestaand bestand: open om te schrijven
            try
            {
                using (var sw = new StreamWriter(path, true))
                {
                    // Tijd
                    sw.Write("[" + DateTime.Now.ToString("dd.MM.yyyy HH:mm.ss") + "] ");

                    // Zet er iets tussen? Een domme query en een error staan bijvoorbeel'n niet zo lelijk naast elkaar
                    if (Error)
                    {
                        sw.Write("! ");
                    }
                    else
                    {
                        sw.Write("- ");
                    }

                    sw.WriteLine(Message);
                    sw.Close();
                }
            }
            catch
            {
            }
        }
    }
}
