/*
 * Converts between UTC and a client's local time and derives calendar ranges (work day, week,
 * month, quarter and year) from a local "now". The TimeZoneInfo overloads read the clock through
 * GetLocalNow, which shifts DateTime.UtcNow by the zone's offset, and then pass that value,
 * directly or through other overloads, to the DateTime overloads, so both paths share one
 * calculation. The range methods build the period start first and derive the end from it. With
 * endAfterLastDay set, the end is the first day after the period; otherwise it is the last day of
 * the period. The TimeZoneInfo range overloads always use the last day. The Last* methods step the
 * This* start or end back by one period.
 */
using System;
using System.Linq;

namespace SharedBLL
{
    public static class TimeZoneHelper
    {
        /// <summary>
        /// Returns the date of the work day that the zone's current time belongs to, where a work
        /// day starts endOfDayInMinutes after local midnight instead of at midnight. Example: with
        /// 300 (05:00), 03:00 local on the 10th is before that day's 05:00 boundary, so the 9th is
        /// returned; at 06:00 the 10th is returned.
        /// </summary>
        public static DateTime GetActualLocalWorkDay(short endOfDayInMinutes, TimeZoneInfo tzi)
        {
            var localNow = GetLocalNow(tzi);

            // Negative settings are moved into the 0..1439 range one day at a time. The boundary
            // moves a day later, so "now" moves a day later too for each step and the comparison
            // below still lines up. Example: -60 (23:00 of the day before) at 12:00 on the 10th
            // gives the 10th.
            while (endOfDayInMinutes < 0)
            {
                endOfDayInMinutes += 1440; //add the minutes of one day
                localNow = localNow.AddDays(1);
            }

            // The boundary is placed on the same calendar date as the (possibly shifted) local
            // now, so the comparison only has to choose between that date and the one before it.
            var localWorkDayStart = GetLocalWorkDayStart(localNow.Date, endOfDayInMinutes, tzi);

            // A time exactly at the boundary already counts as the new work day, because only a
            // strictly earlier now selects the previous date.
            return localNow < localWorkDayStart ? localWorkDayStart.AddDays(-1).Date : localWorkDayStart.Date;
        }


        /// <summary>
        /// Helper function for getting the datetime of the begin of the local workday in local time
        /// </summary>
        /// <param name="day">Day in local time</param>
        /// <param name="endOfDayInMinutes">Client local End of day setting</param>
        /// <param name="tzi">Timezoneinfo object for the client timezone</param>
        /// <returns></returns>
        public static DateTime GetLocalWorkDayStart(DateTime day, short endOfDayInMinutes, TimeZoneInfo tzi)
        {
            // Only the date part of day is used, and the start is that midnight plus the minutes,
            // so 300 gives 05:00 of that day.
            return day.Date.AddMinutes(endOfDayInMinutes);
        }

        /// <summary>
        /// Helper functoin which returns a local DateTime based on current utc time
        /// </summary>
        /// <param name="tzi"></param>
        /// <returns></returns>
        public static DateTime GetLocalNow(TimeZoneInfo tzi)
        {
            return UtcToLocalDate(DateTime.UtcNow, tzi);
        }

        /// <summary>
        /// Adds the UTC offset the zone reports for utcDate. Example: 10:00 with an offset of
        /// +02:00 gives 12:00, and with -05:00 it gives 05:00.
        /// </summary>
        public static DateTime UtcToLocalDate(DateTime utcDate, TimeZoneInfo tzi)
        {
            return utcDate.AddMinutes(tzi.GetUtcOffset(utcDate).TotalMinutes);
        }

        /// <summary>
        /// Subtracts the zone's offset for the local time, so 12:00 local at +02:00 gives 10:00
        /// UTC.
        /// </summary>
        public static DateTime LocalToUtcDate(DateTime localDate, TimeZoneInfo tzi)
        {
            // A wall-clock time that occurs twice when clocks are set back maps to more than one
            // offset, so one of them has to be chosen.
            if (tzi.IsAmbiguousTime(localDate))
            {
                var offsets = tzi.GetAmbiguousTimeOffsets(localDate);
                if (offsets.Length > 1)
                {
                    // The offset with the largest magnitude is used. Example: with +01:00 and
                    // +02:00, +02:00 wins and 02:30 local becomes 00:30 UTC; with -04:00 and
                    // -05:00, -05:00 wins and 01:30 local becomes 06:30 UTC.
                    return localDate.AddMinutes(-1 * offsets.OrderBy(t => Math.Abs(t.TotalMinutes)).Last().TotalMinutes);
                }
                else
                {
                    return localDate.AddMinutes(-1 * tzi.GetUtcOffset(localDate).TotalMinutes);
                }
            }
            else
            {
                return localDate.AddMinutes(-1 * tzi.GetUtcOffset(localDate).TotalMinutes);
            }
        }

        #region Week

        /// <summary>
        /// If endAfterLastDay is true, the end is seven days after the start, the first day of the
        /// next week, which suits an exclusive end. If it is false, the end is the last day of the
        /// week, six days after the start.
        /// </summary>
        public static StartEndDateTime ThisWeek(DateTime localNow, string cultureCode, bool endAfterLastDay)
        {
            var start = ThisWeekStart(localNow, cultureCode);

            return new StartEndDateTime(start, endAfterLastDay ? start.AddDays(7) : start.AddDays(6));
        }

        public static StartEndDateTime ThisWeek(DateTime localNow, string cultureCode)
        {
            return ThisWeek(localNow, cultureCode, false);
        }

        /// <summary>
        /// Unlike the DateTime overloads, this has no endAfterLastDay choice: the end is always six
        /// days after the start.
        /// </summary>
        public static StartEndDateTime ThisWeek(TimeZoneInfo tzi, string cultureCode)
        {
            var start = ThisWeekStart(tzi, cultureCode);

            return new StartEndDateTime(start, start.AddDays(6));
        }

        public static DateTime ThisWeekStart(TimeZoneInfo tzi, string cultureCode)
        {
            return ThisWeekStart(GetLocalNow(tzi), cultureCode);
        }

        /// <summary>
        /// Only the exact string "en-US" makes Sunday the first day; any other code, including
        /// null, makes it Monday.
        /// </summary>
        public static DateTime ThisWeekStart(DateTime localNow, string cultureCode)
        {
            if (cultureCode == "en-US")
            {
                return ThisWeekStart(localNow, DayOfWeek.Sunday);
            }
            else
            {
                return ThisWeekStart(localNow, DayOfWeek.Monday);
            }
        }

        /// <summary>
        /// The index is how many days localNow lies after the first day of its week. For a
        /// Sunday-first week it is DayOfWeek itself (Sunday 0 to Saturday 6). Any other
        /// firstDayOfWeek value takes the Monday-first branch.
        /// </summary>
        public static DateTime ThisWeekStart(DateTime localNow, DayOfWeek firstDayOfWeek = DayOfWeek.Monday)
        {
            int firstDayIndex;
            if (firstDayOfWeek == DayOfWeek.Sunday)
            {
                firstDayIndex = (int)localNow.DayOfWeek;
            }
            else
            {
                // Renumbers the days so that Monday is 0 and Sunday is 6. Example: Wednesday (3)
                // gives (6 + 3) % 7 = 2, so two days are subtracted; Sunday (0) gives 6.
                firstDayIndex = (6 + (int)localNow.DayOfWeek) % 7;
            }

            // Only whole days are subtracted, so the result keeps the time of day of localNow.
            return localNow.AddDays(-firstDayIndex);
        }

        /// <summary>
        /// Six days after the week start, which is the last day of the week, with the same time of
        /// day.
        /// </summary>
        public static DateTime ThisWeekEnd(DateTime localNow, string cultureCode)
        {
            return ThisWeekStart(localNow, cultureCode).AddDays(6);
        }

        public static DateTime ThisWeekEnd(TimeZoneInfo tzi, string cultureCode)
        {
            return ThisWeekStart(tzi, cultureCode).AddDays(6);
        }

        public static DateTime ThisWeekEnd(DateTime localNow, DayOfWeek firstDayOfWeek = DayOfWeek.Monday)
        {
            return ThisWeekStart(localNow, firstDayOfWeek).AddDays(6);
        }




        public static StartEndDateTime LastWeek(TimeZoneInfo tzi, string cultureCode)
        {
            var start = LastWeekStart(tzi, cultureCode);
            return new StartEndDateTime(start, start.AddDays(6));
        }

        /// <summary>
        /// One week before ThisWeekStart. The end follows the same endAfterLastDay rule as
        /// ThisWeek.
        /// </summary>
        public static StartEndDateTime LastWeek(DateTime localNow, string cultureCode, bool endAfterLastDay)
        {
            var start = LastWeekStart(localNow, cultureCode);
            return new StartEndDateTime(start, endAfterLastDay ? start.AddDays(7) : start.AddDays(6));
        }

        public static StartEndDateTime LastWeek(DateTime localNow, string cultureCode)
        {
            return LastWeek(localNow, cultureCode, false);
        }

        public static DateTime LastWeekStart(TimeZoneInfo tzi, string cultureCode)
        {
            return ThisWeekStart(tzi, cultureCode).AddDays(-7);
        }

        public static DateTime LastWeekStart(DateTime localNow, string cultureCode)
        {
            return ThisWeekStart(localNow, cultureCode).AddDays(-7);
        }

        /// <summary>
        /// Seven days before ThisWeekEnd, which is the same day as LastWeekStart plus six.
        /// </summary>
        public static DateTime LastWeekEnd(TimeZoneInfo tzi, string cultureCode)
        {
            return ThisWeekEnd(tzi, cultureCode).AddDays(-7);
        }

        public static DateTime LastWeekEnd(DateTime localNow, string cultureCode)
        {
            return ThisWeekEnd(localNow, cultureCode).AddDays(-7);
        }

        #endregion

        #region Month

        /// <summary>
        /// The end is found by adding one month to the 1st and stepping back one day, which works
        /// for months of 28 to 31 days. Example: February 1 in a leap year gives March 1, then
        /// February 29.
        /// </summary>
        public static StartEndDateTime ThisMonth(TimeZoneInfo tzi)
        {
            var start = ThisMonthStart(tzi);
            
            return new StartEndDateTime(start, start.AddMonths(1).AddDays(-1));
        }

        public static StartEndDateTime ThisMonth(DateTime localNow, bool endAfterLastDay)
        {
            var start = ThisMonthStart(localNow);

            // With endAfterLastDay set, the end is the 1st of the next month instead.
            return new StartEndDateTime(start, endAfterLastDay ? start.AddMonths(1) : start.AddMonths(1).AddDays(-1));
        }

        public static StartEndDateTime ThisMonth(DateTime localNow)
        {
            return ThisMonth(localNow, false);
        }

        public static DateTime ThisMonthStart(TimeZoneInfo tzi)
        {
            return ThisMonthStart(GetLocalNow(tzi));
        }

        public static DateTime ThisMonthStart(DateTime localNow)
        {
            // Builds the date from year and month only, so the time of day is dropped and the
            // start is at midnight.
            return new DateTime(localNow.Year, localNow.Month, 1);
        }

        public static DateTime ThisMonthEnd(TimeZoneInfo tzi)
        {
            var start = ThisMonthStart(tzi);

            return start.AddMonths(1).AddDays(-1);
        }

        public static DateTime ThisMonthEnd(DateTime localNow)
        {
            var start = ThisMonthStart(localNow);

            return start.AddMonths(1).AddDays(-1);
        }


        public static StartEndDateTime LastMonth(TimeZoneInfo tzi)
        {
            var start = LastMonthStart(tzi);

            return new StartEndDateTime(start, start.AddMonths(1).AddDays(-1));
        }

        public static StartEndDateTime LastMonth(DateTime localNow, bool endAfterLastDay)
        {
            var start = LastMonthStart(localNow);

            return new StartEndDateTime(start, endAfterLastDay ? start.AddMonths(1) : start.AddMonths(1).AddDays(-1));
        }

        public static StartEndDateTime LastMonth(DateTime localNow)
        {
            return LastMonth(localNow, false);
        }

        public static DateTime LastMonthStart(TimeZoneInfo tzi)
        {
            return ThisMonthStart(tzi).AddMonths(-1);
        }

        public static DateTime LastMonthStart(DateTime localNow)
        {
            // AddMonths(-1) crosses the year boundary, so a January date gives December 1 of the
            // previous year.
            return ThisMonthStart(localNow).AddMonths(-1);
        }

        public static DateTime LastMonthEnd(TimeZoneInfo tzi)
        {
            return ThisMonthStart(tzi).AddDays(-1);
        }

        /// <summary>
        /// The day before the 1st of the current month is the last day of the previous month,
        /// whatever its length.
        /// </summary>
        public static DateTime LastMonthEnd(DateTime localNow)
        {
            return ThisMonthStart(localNow).AddDays(-1);
        }

        #endregion

        #region Quarter

        /* quoter 1: 1-3
         * quoter 2: 4-6
         * quoter 3: 7-9
         * quoter 4: 10 - 12
         */


        public static StartEndDateTime ThisQuarter(TimeZoneInfo tzi)
        {
            var start = ThisQuarterStart(tzi);
           
            return new StartEndDateTime(start, start.AddMonths(3).AddDays(-1));
        }

        /// <summary>
        /// As with months, the end is three months after the start, minus one day unless
        /// endAfterLastDay is set.
        /// </summary>
        public static StartEndDateTime ThisQuarter(DateTime localNow, bool endAfterLastDay)
        {
            var start = ThisQuarterStart(localNow);

            return new StartEndDateTime(start, endAfterLastDay ? start.AddMonths(3) : start.AddMonths(3).AddDays(-1));
        }

        public static StartEndDateTime ThisQuarter(DateTime localNow)
        {
            return ThisQuarter(localNow, false);
        }

        public static DateTime ThisQuarterStart(TimeZoneInfo tzi)
        {
            return ThisQuarterStart(GetLocalNow(tzi));
        }

        /// <summary>
        /// (Month - 1) / 3 maps months 1-3, 4-6, 7-9 and 10-12 to 0 to 3. Example: May (5) gives 4
        /// / 3 = 1, so April 1 at midnight is returned.
        /// </summary>
        public static DateTime ThisQuarterStart(DateTime localNow)
        {
            switch ((localNow.Month - 1) / 3)
            {
                case 0:
                    return new DateTime(localNow.Year, 1, 1);
                case 1:
                    return new DateTime(localNow.Year, 4, 1);
                case 2:
                    return new DateTime(localNow.Year, 7, 1);
                case 3:
                    return new DateTime(localNow.Year, 10, 1);
                default:
                    throw new Exception("Invalid Date");
            }
        }

        public static DateTime ThisQuarterEnd(TimeZoneInfo tzi)
        {
            var start = ThisQuarterStart(tzi);

            return start.AddMonths(3).AddDays(-1);
        }

        public static DateTime ThisQuarterEnd(DateTime localNow)
        {
            var start = ThisQuarterStart(localNow);
            
            return start.AddMonths(3).AddDays(-1);
        }


        public static StartEndDateTime LastQuarter(TimeZoneInfo tzi)
        {
            var start = LastQuarterStart(tzi);

            return new StartEndDateTime(start, start.AddMonths(3).AddDays(-1));
        }

        public static StartEndDateTime LastQuarter(DateTime localNow, bool endAfterLastDay)
        {
            var start = LastQuarterStart(localNow);

            return new StartEndDateTime(start, endAfterLastDay ? start.AddMonths(3) : start.AddMonths(3).AddDays(-1));
        }

        public static StartEndDateTime LastQuarter(DateTime localNow)
        {
            return LastQuarter(localNow, false);
        }

        public static DateTime LastQuarterStart(TimeZoneInfo tzi)
        {
            return ThisQuarterStart(tzi).AddMonths(-3);
        }

        /// <summary>
        /// Three months before the current quarter start, so a first-quarter date gives October 1
        /// of the previous year.
        /// </summary>
        public static DateTime LastQuarterStart(DateTime localNow)
        {
            return ThisQuarterStart(localNow).AddMonths(-3);
        }

        public static DateTime LastQuarterEnd(TimeZoneInfo tzi)
        {
            var start = LastQuarterStart(tzi);

            return start.AddMonths(3).AddDays(-1);
        }

        /// <summary>
        /// Quarter starts are always the 1st of a month, so adding three months to the last
        /// quarter's start lands exactly on the current quarter start, and one day earlier is the
        /// previous quarter's last day.
        /// </summary>
        public static DateTime LastQuarterEnd(DateTime localNow)
        {
            var start = LastQuarterStart(localNow);

            return start.AddMonths(3).AddDays(-1);
        }

        #endregion

        #region Year

        public static StartEndDateTime ThisYear(TimeZoneInfo tzi)
        {
            var start = ThisYearStart(tzi);
            
            return new StartEndDateTime(start, start.AddYears(1).AddDays(-1));
        }

        /// <summary>
        /// The end is one year after January 1, minus a day (December 31) unless endAfterLastDay is
        /// set.
        /// </summary>
        public static StartEndDateTime ThisYear(DateTime localNow, bool endAfterLastDay)
        {
            var start = ThisYearStart(localNow);
            
            return new StartEndDateTime(start, endAfterLastDay ? start.AddYears(1) : start.AddYears(1).AddDays(-1));
        }

        public static StartEndDateTime ThisYear(DateTime localNow)
        {
            return ThisYear(localNow, false);
        }

        public static DateTime ThisYearStart(TimeZoneInfo tzi)
        {
            return ThisYearStart(GetLocalNow(tzi));
        }

        public static DateTime ThisYearStart(DateTime localNow)
        {
            return new DateTime(localNow.Year, 1, 1);
        }

        public static DateTime ThisYearEnd(TimeZoneInfo tzi)
        {
            var start = ThisYearStart(tzi);

            return start.AddYears(1).AddDays(-1);
        }

        public static DateTime ThisYearEnd(DateTime localNow)
        {
            var start = ThisYearStart(localNow);

            return start.AddYears(1).AddDays(-1);
        }

        public static StartEndDateTime LastYear(TimeZoneInfo tzi)
        {
            var start = LastYearStart(tzi);
            
            return new StartEndDateTime(start, start.AddYears(1).AddDays(-1));
        }

        public static StartEndDateTime LastYear(DateTime localNow, bool endAfterLastDay)
        {
            var start = LastYearStart(localNow);
            
            return new StartEndDateTime(start, endAfterLastDay ? start.AddYears(1) : start.AddYears(1).AddDays(-1));
        }

        public static StartEndDateTime LastYear(DateTime localNow)
        {
            return LastYear(localNow, false);
        }

        public static DateTime LastYearStart(TimeZoneInfo tzi)
        {
            return ThisYearStart(tzi).AddYears(-1);
        }

        public static DateTime LastYearStart(DateTime localNow)
        {
            return ThisYearStart(localNow).AddYears(-1);
        }

        public static DateTime LastYearEnd(TimeZoneInfo tzi)
        {
            return ThisYearStart(tzi).AddDays(-1);
        }

        /// <summary>
        /// The day before January 1 of the current year, which is December 31 of the previous year.
        /// </summary>
        public static DateTime LastYearEnd(DateTime localNow)
        {
            return ThisYearStart(localNow).AddDays(-1);
        }

        #endregion
    }
}
