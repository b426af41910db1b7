/*
 * Turns a job's configured report interval into concrete local start and end times and, when daily
 * splitting is asked for, into one range per calendar day. TryGetReportIntervals resolves the
 * interval type against today's date, GetEndOfDay closes each range at the last millisecond of its
 * day, and GetStartEndDays returns the ranges as a dictionary keyed by start time, one entry per
 * output file.
 */
using System;
using System.Collections.Generic;
using CustomReportDownloaderTool.DomainModel;
using GenericFramework;

namespace CustomReportDownloaderTool.BLL.ReportDownloadHelper
{
    public static class DateHelper
    {
        /// <summary>
        /// Returns null only when the interval cannot be resolved. With no splitting the dictionary
        /// holds one entry; for a split type other than None or Daily it stays empty, so the caller
        /// downloads nothing.
        /// </summary>
        public static Dictionary<DateTime, DateTime> GetStartEndDays(Job config)
        {
            DateTime reportStartDay;
            DateTime reportEndDay;

            if (!TryGetReportIntervals(config.ReportInterval, out reportStartDay, out reportEndDay))
            {
                return null;
            }

            var result = new Dictionary<DateTime, DateTime>();
            if (config.ReportDownloadResultSplitType == ReportDownloadResultSplitType.None)
            {
                //put the single report dates into a dictionary just like the others, so the same code handles report downloading
                result.Add(reportStartDay, reportEndDay);
            }
            else if (config.ReportDownloadResultSplitType == ReportDownloadResultSplitType.Daily)
            {
                // Steps one day at a time from the start, keeping the start's time of day; a
                // three-day range from midnight gives three entries, each ending at 23:59:59.999
                // of its own day. If the start lies after the end, nothing is added.
                for (DateTime day = reportStartDay; day <= reportEndDay; day = day.AddDays(1))
                {
                    DateTime dayStart = day;
                    DateTime dayEnd = GetEndOfDay(day);
                    result.Add(dayStart, dayEnd);
                }
            }

            return result;
        }

        /// <summary>
        /// Both outputs start as the current time so they are assigned on every path, but they mean
        /// something only when the method returns true. Unknown interval types, and exceptions such
        /// as reading an unset nullable value, give false.
        /// </summary>
        private static bool TryGetReportIntervals(ReportInterval interval, out DateTime reportStartDay, out DateTime reportEndDay)
        {
            var getReportIntervalSuccessful = true;
            reportStartDay = DateTime.Now;
            reportEndDay = DateTime.Now;
            try
            {
                LogUtils.Log("", "GetReportIntervals started");

                switch (interval.Type)
                {
                    case ReportIntervalType.Custom:
                        // Custom bounds are used exactly as stored, times included, and a missing
                        // value throws into the catch below.
                        reportStartDay = interval.CustomStartDay.Value;
                        reportEndDay = interval.CustomEndDay.Value;
                        break;

                    case ReportIntervalType.Today:
                        reportStartDay = DateTime.Today;
                        reportEndDay = GetEndOfDay(reportStartDay);
                        break;

                    case ReportIntervalType.Yesterday:
                        reportStartDay = DateTime.Today.AddDays(-1);
                        reportEndDay = GetEndOfDay(reportStartDay);
                        break;

                    case ReportIntervalType.ThisWeek:
                        var thisWeekEnd = DateTime.Today;
                        // DayOfWeek counts Sunday as 0, so adding 6 modulo 7 gives the days since
                        // Monday: Wednesday (3) gives 2, Sunday (0) gives 6.
                        reportStartDay = thisWeekEnd.AddDays(-1 * ((((int)thisWeekEnd.DayOfWeek) + 6) % 7));
                        reportEndDay = GetEndOfDay(thisWeekEnd);
                        break;

                    case ReportIntervalType.ThisMonth:
                        var thisMonthEnd = DateTime.Today;
                        reportStartDay = new DateTime(thisMonthEnd.Year, thisMonthEnd.Month, 1);
                        reportEndDay = GetEndOfDay(thisMonthEnd);
                        break;

                    case ReportIntervalType.ThisQuarter:
                        var thisQuarterEnd = DateTime.Today;
                        // Maps months 1-3 to quarter 1, 4-6 to 2 and so on; month 5 gives (5+2)/3
                        // = 2 and a start month of 3*2-2 = 4.
                        var q = (thisQuarterEnd.Month + 2) / 3;
                        var quarterStartMonth = 3 * q - 2;
                        reportStartDay = new DateTime(thisQuarterEnd.Year, quarterStartMonth, 1);
                        reportEndDay = GetEndOfDay(thisQuarterEnd);
                        break;

                    case ReportIntervalType.ThisYear:
                        var thisYearEnd = DateTime.Today;
                        reportStartDay = new DateTime(thisYearEnd.Year, 1, 1);
                        reportEndDay = GetEndOfDay(thisYearEnd);
                        break;

                    case ReportIntervalType.PreviousDays:
                        var previousDaysEnd = DateTime.Today;
                        // Counts back N days from today and ends at the end of today, so N = 7
                        // covers eight calendar days.
                        reportStartDay = previousDaysEnd.AddDays(interval.PreviousDaysAmount.Value * -1);
                        reportEndDay = GetEndOfDay(previousDaysEnd);
                        break;

                    case ReportIntervalType.LastWeek:
                        var firstDayOfWeek = DayOfWeek.Monday;
                        DateTime thisWeekStart = DateTime.Today;
                        // Walks back to this week's Monday, or stays on today if it is Monday;
                        // last week is then the Monday through Sunday before it.
                        while (thisWeekStart.DayOfWeek != firstDayOfWeek)
                            thisWeekStart = thisWeekStart.AddDays(-1);

                        var lastWeekStart = thisWeekStart.AddDays(-7);
                        reportStartDay = lastWeekStart;
                        reportEndDay = GetEndOfDay(lastWeekStart.AddDays(6));
                        break;

                    case ReportIntervalType.LastMonth:
                        var now = DateTime.Today;
                        var lastMonth = now.AddMonths(-1);
                        reportStartDay = new DateTime(lastMonth.Year, lastMonth.Month, 1, 0,0,0);
                        // One month after the first of last month, minus a day, is the last day of
                        // last month whatever its length.
                        reportEndDay = GetEndOfDay(reportStartDay.AddMonths(1).AddDays(-1));
                        break;
                    case ReportIntervalType.LastQuarter:
                        var currentQuarterDay = DateTime.Today;
                        var currentQuarter = (currentQuarterDay.Month + 2) / 3;
                        var currentQuarterStartMonth = 3 * currentQuarter - 2;
                        var currentQuarterStart = new DateTime(currentQuarterDay.Year, currentQuarterStartMonth, 1);
                        // In the first quarter this wraps to October of the previous year; the end
                        // is the day before the current quarter starts.
                        reportStartDay = currentQuarterStart.AddMonths(-3);
                        reportEndDay = GetEndOfDay(currentQuarterStart.AddDays(-1));
                        break;

                    case ReportIntervalType.LastYear:
                        var currentYearDay = DateTime.Today;
                        var thisYearStart = new DateTime(currentYearDay.Year, 1, 1);
                        reportStartDay = thisYearStart.AddYears(-1);
                        reportEndDay = GetEndOfDay(thisYearStart.AddDays(-1));
                        break;

                    default:
                        getReportIntervalSuccessful = false;
                        break;
                }

            }
            catch (Exception e)
            {
                LogUtils.Log("", "GetReportIntervals failed, exception: " + e, LogUtils.LogLevel.ERROR);
                getReportIntervalSuccessful = false;
            }

            if (getReportIntervalSuccessful)
            {
                LogUtils.Log("", $"GetReportIntervals ended, ReportStartDay: {reportStartDay}, ReportEndDay: {reportEndDay}");
            }

            return getReportIntervalSuccessful;
        }

        /// <summary>
        /// Keeps the calendar day, drops the time and sets 23:59:59.999, the inclusive upper bound
        /// every range uses.
        /// </summary>
        private static DateTime GetEndOfDay(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59, 999);
        }

    }
}
