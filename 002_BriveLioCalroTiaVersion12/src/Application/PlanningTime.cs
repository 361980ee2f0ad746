/*
 * Describes one planned time window and tells, for a given moment, whether that moment lies inside
 * the window and when the window next starts or ends. A window is either a single Period between
 * two dates or a Repeatedly window. A Repeatedly window has a daily start and end time and applies
 * on listed weekdays, in listed months, or between a yearly start and end date.
 * CalcStartOrStopTime holds all the logic, and the two public queries each pick one of its
 * outputs. The string constructor and ToDataString convert to and from one semicolon-separated
 * text, and ToString gives a localized summary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace BriveLio.CalroTia.Version1_2.Application
{
    public class PlanningTime : ICloneable
    {
        /// <summary>
        /// Base for Period dates in the stored text, which keeps them as seconds since this local
        /// moment; e.g. 3600 reads back as 1 January 1970, 01:00.
        /// </summary>
        private readonly DateTime Zero = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);

        public PlanningTime()
        {
            Init();
        }

        public PlanningTime(string FromApplicationSettings)
        {
            Init();

            // Field 0 is the type. A Period reads fields 1–2 and a Repeatedly value reads fields
            // 1–9; a shorter text throws IndexOutOfRangeException. Numbers are parsed with the
            // current culture, the same culture ToDataString writes with.
            String[] lValues = FromApplicationSettings.Split(new char[] { ';' });

            Type = (PlanningTimeType)Convert.ToInt32(lValues[0]);

            if (Type == PlanningTimeType.Period)
            {
                PeriodStartDate = Zero.AddSeconds(Convert.ToDouble(lValues[1]));
                PeriodEndDate = Zero.AddSeconds(Convert.ToDouble(lValues[2]));                
            }
            else
            {
                RepeatedlyType = (PlanningTimeRepeatedlyType)Convert.ToInt32(lValues[1]);

                string[] lTime = lValues[2].Split(new char[] { ':' });
                // Exactly three colon-separated parts are read, so "08:00" throws.
                RepeatedlyStartTime = new TimeSpan(Convert.ToInt32(lTime[0]), Convert.ToInt32(lTime[1]), Convert.ToInt32(lTime[2]));

                lTime = lValues[3].Split(new char[] { ':' });
                RepeatedlyEndTime = new TimeSpan(Convert.ToInt32(lTime[0]), Convert.ToInt32(lTime[1]), Convert.ToInt32(lTime[2]));

                // An empty field keeps the empty list from Init, so
                // "1;0;08:00:00;17:00:00;;;0;0;0;0" has no weekdays and no months.
                if (lValues[4].Length > 0)
                    { RepeatedlyDayOfWeeks = lValues[4].Split(new char[] { ',' }).Select(s => Convert.ToInt32(s)).ToList(); }

                if (lValues[5].Length > 0)
                    { RepeatedlyMonths = lValues[5].Split(new char[] { ',' }).Select(s => Convert.ToInt32(s)).ToList(); }

                RepeatedlyStartDateDay = Convert.ToInt32(lValues[6]);
                RepeatedlyStartDateMonth = Convert.ToInt32(lValues[7]);
                RepeatedlyEndDateDay = Convert.ToInt32(lValues[8]);
                RepeatedlyEndDateMonth = Convert.ToInt32(lValues[9]);

            }

        }

        /// <summary>
        /// Both lists start empty rather than null, so Contains, Join and the search loops work on
        /// a new instance.
        /// </summary>
        private void Init()
        {
            RepeatedlyDayOfWeeks = new List<int>();
            RepeatedlyMonths = new List<int>();
        }


        /// <summary>
        /// True only inside a window, where the calculation points to the window's end. It is false
        /// before a start and after a Period is over.
        /// </summary>
        public bool CurrentlyInPlanningsTime(DateTime pDateTime)
        {

            ReturnTypeTime lReturnTypeTime = ReturnTypeTime.Unknown;
            DateTime lCalc;

            CalcStartOrStopTime(pDateTime, out lReturnTypeTime, out lCalc);

            return (lReturnTypeTime == ReturnTypeTime.IsStopTime);
        }

        /// <summary>
        /// Returns the next start when outside a window and the end when inside. For a Period that
        /// is already over, it returns PeriodEndDate, which lies in the past.
        /// </summary>
        public DateTime GetStartOrStopTime(DateTime pDateTime)
        {

            ReturnTypeTime lReturnTypeTime = ReturnTypeTime.Unknown;
            DateTime lCalc;

            CalcStartOrStopTime(pDateTime, out lReturnTypeTime, out lCalc);

            return lCalc;
        }

        private void CalcStartOrStopTime(DateTime pDateTime, out ReturnTypeTime TypeTime, out DateTime StartOrEndTime)
        {

            TypeTime = ReturnTypeTime.Unknown;
            StartOrEndTime = pDateTime; // base point

            if (Type == PlanningTimeType.Period)
            {

                // The bounds are half-open: exactly at PeriodStartDate the moment counts as
                // inside, and exactly at PeriodEndDate as over.
                if (pDateTime < this.PeriodStartDate)
                {
                    TypeTime = ReturnTypeTime.IsStartTime;
                    StartOrEndTime = this.PeriodStartDate;
                }
                else if (pDateTime < this.PeriodEndDate)
                {
                    TypeTime = ReturnTypeTime.IsStopTime;
                    StartOrEndTime = this.PeriodEndDate;
                }
                else
                {
                    TypeTime = ReturnTypeTime.PeriodOver;
                    StartOrEndTime = this.PeriodEndDate;
                }

            }
            else if (this.RepeatedlyType == PlanningTimeRepeatedlyType.Weekly)
            {
                var lStart = new DateTime(pDateTime.Year, pDateTime.Month, pDateTime.Day, RepeatedlyStartTime.Hours, RepeatedlyStartTime.Minutes, RepeatedlyStartTime.Seconds);
                var lEnd = new DateTime(pDateTime.Year, pDateTime.Month, pDateTime.Day, RepeatedlyEndTime.Hours, RepeatedlyEndTime.Minutes, RepeatedlyEndTime.Seconds);

                // DayOfWeek numbers run from 0 for Sunday to 6 for Saturday; RepeatedlyDayOfWeeks
                // must hold these values.
                if (RepeatedlyDayOfWeeks.Contains((int)lStart.DayOfWeek)) // it is Submitting day
                {

                    if (lStart.TimeOfDay > pDateTime.TimeOfDay) // still until Opening Time
                    {
                        TypeTime = ReturnTypeTime.IsStartTime;
                        StartOrEndTime = lStart;
                        return;
                    }
                    else if (lEnd.TimeOfDay > pDateTime.TimeOfDay) // At time
                    {
                        TypeTime = ReturnTypeTime.IsStopTime;
                        StartOrEndTime = lEnd;
                        return;
                    }

                }

                // Search next Date
                lStart = lStart.AddDays(1); // go to next day
                // Checks the next six days and stops on the seventh, the same weekday again.
                // Example: Monday 10:00, only Wednesday (3) listed, start time 08:00. Tuesday is
                // skipped, and Wednesday 08:00 breaks the loop and becomes the next start. With an
                // empty list, the result is the same weekday a week later at the start time.
                while (lStart.DayOfWeek != pDateTime.DayOfWeek)
                {
                    if (RepeatedlyDayOfWeeks.Contains((int)lStart.DayOfWeek))
                        {  break; }

                    lStart = lStart.AddDays(1);
                }

                StartOrEndTime = lStart;
                TypeTime = ReturnTypeTime.IsStartTime;

            }
            else if (this.RepeatedlyType == PlanningTimeRepeatedlyType.Monthly)
            {

                var lStart = new DateTime(pDateTime.Year, pDateTime.Month, pDateTime.Day, RepeatedlyStartTime.Hours, RepeatedlyStartTime.Minutes, RepeatedlyStartTime.Seconds);
                var lEnd = new DateTime(pDateTime.Year, pDateTime.Month, pDateTime.Day, RepeatedlyEndTime.Hours, RepeatedlyEndTime.Minutes, RepeatedlyEndTime.Seconds);

                // Every day of a listed month counts, so the window opens each day throughout that
                // month.
                if (RepeatedlyMonths.Contains(lStart.Month)) // it is Submitting day
                {

                    if (lStart.TimeOfDay > pDateTime.TimeOfDay) // still until Opening Time
                    {
                        TypeTime = ReturnTypeTime.IsStartTime;
                        StartOrEndTime = lStart;
                        return;
                    }
                    else if (lEnd.TimeOfDay > pDateTime.TimeOfDay) // At time
                    {
                        TypeTime = ReturnTypeTime.IsStopTime;
                        StartOrEndTime = lEnd;
                        return;
                    }
                }

                // Search next Date
                lStart = lStart.AddDays(1); // go to next day
                // Searches at most one year of days; with no month listed, the result is one year
                // after the next day. E.g. 31 January 23:00 with only February (2) listed gives 1
                // February at the start time.
                var lTimeOutCalc = lStart.AddYears(1);
                while (lStart < lTimeOutCalc)
                {
                    if (RepeatedlyMonths.Contains(lStart.Month))
                    { break; }

                    lStart = lStart.AddDays(1);
                }

                TypeTime = ReturnTypeTime.IsStartTime;
                StartOrEndTime = lStart;
            }
            else if (this.RepeatedlyType == PlanningTimeRepeatedlyType.Annually)
            {

                // Month and day are placed in the moment's year. A stored 29 February therefore
                // throws ArgumentOutOfRangeException in a non-leap year, and so do the default
                // zero day and month.
                var lStart = new DateTime(pDateTime.Year, RepeatedlyStartDateMonth, RepeatedlyStartDateDay, RepeatedlyStartTime.Hours, RepeatedlyStartTime.Minutes, RepeatedlyStartTime.Seconds);
                var lEnd = new DateTime(pDateTime.Year, RepeatedlyEndDateMonth, RepeatedlyEndDateDay, RepeatedlyEndTime.Hours, RepeatedlyEndTime.Minutes, RepeatedlyEndTime.Seconds);
                // A window over the new year (end date before start date) ends in the year after its start.
                if (lEnd.Date < lStart.Date)
                {
                    if (pDateTime <= lEnd) lStart = lStart.AddYears(-1);
                    else lEnd = lEnd.AddYears(1);
                }

                // Before the first day's start time, that start is returned. After the last day's
                // end time, the same dates one year on are returned.
                if (pDateTime < lStart)
                {
                    TypeTime = ReturnTypeTime.IsStartTime;
                    StartOrEndTime = lStart;
                }
                else if (lEnd < pDateTime) // Next year
                {
                    lStart = lStart.AddYears(1);
                    lEnd = lEnd.AddYears(1);

                    TypeTime = ReturnTypeTime.IsStartTime;
                    StartOrEndTime = lStart;
                }
                else
                {
                    // Inside the date range, the loop walks day by day from the moment. Example:
                    // range 1–31 March, 08:00–17:00, moment 10 March 18:00. That day is past both
                    // times, so the loop moves to 11 March 08:00, which matches the first branch
                    // and is returned as the next start.
                    DateTime lLooper = pDateTime;
                    while (lLooper < lEnd)
                    {
                        if (lLooper.Date >= lStart.Date && lLooper.Date <= lEnd.Date) // Found in the right period
                        {

                            if (lLooper.TimeOfDay <= lStart.TimeOfDay) // it is Submitting day
                            {
                                TypeTime = ReturnTypeTime.IsStartTime;
                                StartOrEndTime = lLooper.Date + lStart.TimeOfDay;
                                return;
                            }
                            else if (lLooper.TimeOfDay < lEnd.TimeOfDay) // still until Opening Time
                            {
                                TypeTime = ReturnTypeTime.IsStopTime;
                                // From the second day on, the loop always carries the start time
                                // and so matches the first branch. This branch is therefore
                                // reached only on the moment's own date, which is why that date is
                                // used.
                                StartOrEndTime = new DateTime(pDateTime.Year, pDateTime.Month, pDateTime.Day, RepeatedlyEndTime.Hours, RepeatedlyEndTime.Minutes, RepeatedlyEndTime.Seconds);
                                return;
                            }
                        }

                        lLooper = new DateTime(lLooper.Year, lLooper.Month, lLooper.Day, RepeatedlyStartTime.Hours, RepeatedlyStartTime.Minutes, RepeatedlyStartTime.Seconds).AddDays(1);
                    }

                    // Fell back
                    TypeTime = ReturnTypeTime.IsStartTime;
                    // Reached when the walk hits the window's end without a match, e.g. exactly at
                    // the last day's end time; the next start is then one year on.
                    StartOrEndTime = lStart.AddYears(1);
                }
            }

        }


        #region Implementation Properties

        public PlanningTimeType Type { get; set; }
        public PlanningTimeRepeatedlyType RepeatedlyType { get; set; }

        public DateTime PeriodStartDate { get; set; }
        public DateTime PeriodEndDate { get; set; }

        public TimeSpan RepeatedlyStartTime { get; set; }
        public TimeSpan RepeatedlyEndTime { get; set; }

        public List<int> RepeatedlyDayOfWeeks { get; set; }
        public List<int> RepeatedlyMonths { get; set; }

        public int RepeatedlyStartDateDay { get; set; }
        public int RepeatedlyStartDateMonth { get; set; }
        public int RepeatedlyEndDateDay { get; set; }
        public int RepeatedlyEndDateMonth { get; set; }

        #endregion

        #region Extended Methods

        public override string ToString()
        {
            // The UI culture decides the names, e.g. "Mo,We" or "Jan" under English.
            System.Globalization.CultureInfo lCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            if (Type == PlanningTimeType.Period)
            { return String.Format("{0} - {1}", PeriodStartDate.ToString(), PeriodEndDate.ToString()); }
            else
            {
                StringBuilder lSb = new StringBuilder();
                lSb.Append(String.Format("{0}:{1}:{2} - {3}:{4}:{5} ", RepeatedlyStartTime.ToString("hh"), RepeatedlyStartTime.ToString("mm"), RepeatedlyStartTime.ToString("ss"),
                                        RepeatedlyEndTime.ToString("hh"), RepeatedlyEndTime.ToString("mm"), RepeatedlyEndTime.ToString("ss")));


                bool lGoOn = true;

                switch (this.RepeatedlyType)
                {
                    case PlanningTimeRepeatedlyType.Weekly:
                        foreach (var item in this.RepeatedlyDayOfWeeks)
                        {
                            if (lGoOn) { lGoOn = false; } else { lSb.Append(",");}
                            lSb.Append(lCulture.DateTimeFormat.GetShortestDayName((DayOfWeek)item));
                        }
                        break;

                    case PlanningTimeRepeatedlyType.Monthly:
                        foreach (var item in this.RepeatedlyMonths)
                        {
                            if (lGoOn) { lGoOn = false; } else { lSb.Append(","); }
                            lSb.Append(lCulture.DateTimeFormat.GetAbbreviatedMonthName(item));
                        }
                        break;

                    case PlanningTimeRepeatedlyType.Annually:
                        // When the start and end dates are equal, one date is printed, e.g. "24
                        // Dec"; otherwise a range.
                        if (RepeatedlyStartDateDay == RepeatedlyEndDateDay && RepeatedlyStartDateMonth == RepeatedlyEndDateMonth)
                            { lSb.AppendFormat("{0} {1}", RepeatedlyStartDateDay, lCulture.DateTimeFormat.GetAbbreviatedMonthName(RepeatedlyStartDateMonth)); }
                        else
                            { lSb.AppendFormat("{0} {1} - {2} {3}" , RepeatedlyStartDateDay, lCulture.DateTimeFormat.GetAbbreviatedMonthName(RepeatedlyStartDateMonth), RepeatedlyEndDateDay, lCulture.DateTimeFormat.GetAbbreviatedMonthName(RepeatedlyEndDateMonth)); }
                        break;
                }


                return lSb.ToString();
            }
        }

        /// <summary>
        /// Writes the text that the string constructor reads. Weekly 08:00–17:00 on Monday and
        /// Wednesday gives "1;0;08:00:00;17:00:00;1,3;;0;0;0;0". A Period gives "0;" followed by
        /// both dates as seconds since Zero.
        /// </summary>
        public string ToDataString()
        {
            if (Type == PlanningTimeType.Period)
            { return ((int)Type).ToString() + ";" + (PeriodStartDate - Zero).TotalSeconds.ToString() + ";" + (PeriodEndDate - Zero).TotalSeconds.ToString(); }
            else
            {

                return ((int)Type).ToString() + ";"
                        + ((int)RepeatedlyType).ToString() + ";"
                        + String.Format("{0}:{1}:{2}", RepeatedlyStartTime.ToString("hh"), RepeatedlyStartTime.ToString("mm"), RepeatedlyStartTime.ToString("ss")) + ";"
                        + String.Format("{0}:{1}:{2}", RepeatedlyEndTime.ToString("hh"), RepeatedlyEndTime.ToString("mm"), RepeatedlyEndTime.ToString("ss")) + ";"
                        + string.Join(",", RepeatedlyDayOfWeeks.ToArray()) + ";"
                        + string.Join(",", RepeatedlyMonths.ToArray()) + ";"
                        + RepeatedlyStartDateDay + ";"
                        + RepeatedlyStartDateMonth + ";"
                        + RepeatedlyEndDateDay + ";"
                        + RepeatedlyEndDateMonth;
            }
        }

        public object Clone()
        {
            var lReturn = new PlanningTime();
            lReturn.Type = this.Type;
            lReturn.RepeatedlyType = this.RepeatedlyType;
            lReturn.PeriodStartDate = this.PeriodStartDate;
            lReturn.PeriodEndDate = this.PeriodEndDate;
            lReturn.RepeatedlyStartTime = this.RepeatedlyStartTime;
            lReturn.RepeatedlyEndTime = this.RepeatedlyEndTime;

            // The lists are assigned, not copied, so the original and the clone share them; a
            // change to one's days or months shows in both.
            lReturn.RepeatedlyDayOfWeeks = this.RepeatedlyDayOfWeeks;
            lReturn.RepeatedlyMonths = this.RepeatedlyMonths;

            lReturn.RepeatedlyStartDateDay = this.RepeatedlyStartDateDay;
            lReturn.RepeatedlyStartDateMonth = this.RepeatedlyStartDateMonth;
            lReturn.RepeatedlyEndDateDay = this.RepeatedlyEndDateDay;
            lReturn.RepeatedlyEndDateMonth = this.RepeatedlyEndDateMonth;
            return lReturn;
        }

        #endregion

        #region Enums

        /// <summary>
        /// ToDataString stores these by number (Period 0, Repeatedly 1; Weekly 0, Monthly 1,
        /// Annually 2), so reordering the members changes how saved texts read back.
        /// </summary>
        public enum PlanningTimeType { Period, Repeatedly }
        public enum PlanningTimeRepeatedlyType { Weekly, Monthly, Annually }

        /// <summary>
        /// PeriodOver arises only for a finished Period; Unknown is only the starting value.
        /// </summary>
        public enum ReturnTypeTime { IsStartTime, IsStopTime, PeriodOver, Unknown }

        #endregion

    }
}
