/*
 * Looks up localized text in the static ResLanguage, which must be assigned before any call. It
 * then fills placeholders: "$APP" becomes the assembly title, "$VER" the assembly version, and a
 * literal backslash-r-backslash-n becomes a real line break. A missing key yields "??", and an
 * empty entry comes back unchanged.
 */
using System;
using System.Linq;
using System.Text;
using System.Resources;
using System.ComponentModel;

namespace BriveLio.CalroTia.Version1_2.Application
{
    public class LanguageMessages
    {
        public static System.Resources.ResourceManager ResLanguage;

        public static string GetString(string Name)
        {
            if (ResLanguage.GetString(Name) == null)
            { return "??"; }

            string lMessage = ResLanguage.GetString(Name);
            if (string.IsNullOrEmpty(lMessage))
                { return lMessage; }

            if (lMessage.Contains("$APP"))
            { lMessage = lMessage.Replace("$APP", ReadAssemblyInfo.AssemblyTitle); }

            if (lMessage.Contains("$VER"))
            { lMessage = lMessage.Replace("$VER", ReadAssemblyInfo.AssemblyVersion());  }

            lMessage = lMessage.Replace("\\r\\n", Environment.NewLine);

            return lMessage;

        }

        /// <summary>
        /// Same lookup, keyed by the attribute's Description; e.g. ChannelDetection.Left looks up
        /// "EnumChannelDetection_Left".
        /// </summary>
        public static string GetString(DescriptionAttribute Name)
        {
            if (ResLanguage.GetString(Name.Description) == null)
            { return "??"; }

            string lMessage = ResLanguage.GetString(Name.Description);
            if (string.IsNullOrEmpty(lMessage))
                { return lMessage; }

            if (lMessage.Contains("$APP"))
            { lMessage = lMessage.Replace("$APP", ReadAssemblyInfo.AssemblyTitle); }

            if (lMessage.Contains("$VER"))
            { lMessage = lMessage.Replace("$VER", ReadAssemblyInfo.AssemblyVersion()); }

            lMessage = lMessage.Replace("\\r\\n", Environment.NewLine);

            return lMessage;

        }

    }


}
