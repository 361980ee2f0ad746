/*
 * Holds one configured HTTP call (URL, verb, the ByAlarm and ByModulation flags and a list
 * position) and converts it to and from a pipe-separated data string, and to a display line built
 * from localized texts.
 */
using System;

namespace BriveLio.CalroTia.Version1_2.Application
{
    public class ApiCall
    {
        /// <summary>
        /// A new entry starts with an empty URL, GET, both flags on and position -1.
        /// </summary>
        public ApiCall()
        {
            Url = string.Empty;
            Verb = HttpMethod.Get;
            ByAlarm = true;
            ByModulation = true;
            Position = -1;
        }

        /// <summary>
        /// Reads the ToDataString format. For example, "api/ping|Post|True|False|3" gives Url
        /// api/ping, Verb Post, ByAlarm true, ByModulation false and Position 3. Blank input, or
        /// any field count other than five, returns with every property at its type default (Url
        /// null, Verb Get, flags false, Position 0). A bad field makes Enum.Parse, bool.Parse or
        /// int.Parse throw.
        /// </summary>
        public ApiCall(string values)
        {
            if (string.IsNullOrWhiteSpace(values))
                return;

            var elements = values.Split('|');
            if (elements.Length != 5)
                return;

            Url = elements[0];
            Verb = (HttpMethod) Enum.Parse(typeof(HttpMethod), elements[1]);
            ByAlarm = bool.Parse(elements[2]);
            ByModulation = bool.Parse(elements[3]);
            Position = int.Parse(elements[4]);
        }

        /// <summary>
        /// Needed to re-apply sorting
        /// </summary>
        public int Position { get; set; }

        public string Url { get; set; }
        public HttpMethod Verb { get; set; }
        public bool ByAlarm { get; set; }
        public bool ByModulation { get; set; }

        public override string ToString()
        {
            var actionsString =
                $"{Url} [{Verb}] - ";
            // When neither flag is set, the text ends after the dash.
            if (ByAlarm && ByModulation)
                actionsString +=
                    LanguageMessages.GetString("ApiCallUrlGeneralSettings_ActionsByAlarmAndModulation");
            else if (ByAlarm)
                actionsString +=
                    LanguageMessages.GetString("ApiCallUrlGeneralSettings_ActionsByAlarm");
            else if (ByModulation)
                actionsString +=
                    LanguageMessages.GetString("ApiCallUrlGeneralSettings_ActionsByModulation");

            return actionsString;
        }

        public string ToDataString()
        {
            return $"{Url}|{Verb}|{ByAlarm}|{ByModulation}|{Position}";
        }

        public enum HttpMethod
        {
            Get,
            Post,
            Put,
            Delete
        }
    }
}
