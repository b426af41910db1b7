/*
 * Models a working calendar that decides, day by day, whether work is expected and which time
 * settings apply. Settings are layered for each day. The layers start with a clone of the default
 * setting, whose daily minutes come from the latest target interval when the default defines them.
 * Then the weekday's setting is applied, then any exception for that exact date. A private
 * dictionary keyed by exception day backs both day queries and is built only by the parameterized
 * constructor and Clone. Clone copies every setting, interval and exception, so a copy can be
 * edited without touching the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenericFramework;

namespace SharedBLL.Calendar {
    #region ObjectTypes

    [Serializable]
    public class Calendar {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Changes to this list after construction are not seen by the private lookup, so day
        /// queries ignore them until Clone rebuilds the lookup for the copy.
        /// </summary>
        public List<CalendarException> CalendarExceptions;

        public int? InheritedFrom { get; set; }

        /// <summary>
        /// Maps each exception's Day to the exception. Keys compare on the full DateTime value, so
        /// a queried day that carries a time of day does not match an exception stored at midnight.
        /// </summary>
        private Dictionary<DateTime, CalendarException> CalendarExceptionsLookup;

        /// <summary>
        /// Default-Calendar are auto-generated Calendars if nobody explicitly provided calendar data
        /// </summary>
        public bool IsDefault;

        public WorktimeSetting DefaultWorktimeSettings;

        /// <summary>
        /// Maps the first day from which a target daily work time applies to that number of
        /// minutes. Both constructors leave it empty, and it is read only when the default setting
        /// defines DailyWorkTimeInMinutes.
        /// </summary>
        public Dictionary<DateTime, int> TargetWorkTimeIntervals;

        public WorktimeSetting MondayWorktimeSettings;
        public WorktimeSetting TuesdayWorktimeSettings;
        public WorktimeSetting WednesdayWorktimeSettings;
        public WorktimeSetting ThursdayWorktimeSettings;
        public WorktimeSetting FridayWorktimeSettings;
        public WorktimeSetting SaturdayWorktimeSettings;
        public WorktimeSetting SundayWorktimeSettings;

        /// <summary>
        /// Starts with empty exceptions, lookup and intervals, and with blank settings for the
        /// default and every weekday. Until settings are assigned, every day is therefore a
        /// non-workday, because IsWorkDay defaults to false.
        /// </summary>
        public Calendar() {
            CalendarExceptions = new List<CalendarException>();
            CalendarExceptionsLookup = new Dictionary<DateTime, CalendarException>();

            DefaultWorktimeSettings = new WorktimeSetting();

            TargetWorkTimeIntervals = new Dictionary<DateTime, int>();

            MondayWorktimeSettings = new WorktimeSetting();
            TuesdayWorktimeSettings = new WorktimeSetting();
            WednesdayWorktimeSettings = new WorktimeSetting();
            ThursdayWorktimeSettings = new WorktimeSetting();
            FridayWorktimeSettings = new WorktimeSetting();
            SaturdayWorktimeSettings = new WorktimeSetting();
            SundayWorktimeSettings = new WorktimeSetting();
        }

        public Calendar(int id, string name, int? inheritedFrom, List<CalendarException> calendarExceptions, WorktimeSetting mondayWorktimeSetting, WorktimeSetting tuesdayWorktimeSetting, WorktimeSetting wednesdayWorktimeSetting, WorktimeSetting thursdayWorktimeSetting, WorktimeSetting fridayWorktimeSetting, WorktimeSetting saturdayWorktimeSetting, WorktimeSetting sundayWorktimeSetting, WorktimeSetting defaultWorktimeSetting) {
            Id = id;
            Name = name;
            InheritedFrom = inheritedFrom;
            CalendarExceptions = calendarExceptions;

            // Throws if two exceptions share a Day, or if the list is null.
            CalendarExceptionsLookup = CalendarExceptions.ToDictionary(item => item.Day);

            // Only the default is replaced by a blank setting when null. Weekday settings are
            // stored as given and are later read without a null check.
            DefaultWorktimeSettings = defaultWorktimeSetting ?? new WorktimeSetting();
            TargetWorkTimeIntervals = new Dictionary<DateTime, int>();

            MondayWorktimeSettings = mondayWorktimeSetting;
            TuesdayWorktimeSettings = tuesdayWorktimeSetting;
            WednesdayWorktimeSettings = wednesdayWorktimeSetting;
            ThursdayWorktimeSettings = thursdayWorktimeSetting;
            FridayWorktimeSettings = fridayWorktimeSetting;
            SaturdayWorktimeSettings = saturdayWorktimeSetting;
            SundayWorktimeSettings = sundayWorktimeSetting;
        }

        /// <summary>
        /// Get list of Workdays between (and including) start- and enddate (dates should NOT be localized)
        /// If provided TimeZoneInfo will localize all dates
        /// </summary>
        public List<DateTime> GetWorkdaysBetweenDates(DateTime startDate, DateTime endDate, TimeZoneInfo tzi = null) {
            List<DateTime> result = new List<DateTime>();

            // Both ends are inclusive, and a start after the end yields an empty list. Each step
            // adds one day and keeps the time of day.
            for (DateTime current = startDate; current <= endDate; current = current.AddDays(1)) {
                if (IsWorkDay(current)) {
                    // The workday test runs on the unconverted date; only the stored value goes
                    // through the time zone helper.
                    result.Add(tzi == null ? current : TimeZoneHelper.LocalToUtcDate(current, tzi));
                }
            }

            return result;
        }

        /// <summary>
        /// An exception for the exact date decides on its own, even against its weekday. Otherwise
        /// the weekday's IsWorkDay flag is returned.
        /// </summary>
        public bool IsWorkDay(DateTime day) {
            //Check for calendarExceptions
            CalendarException exceptionForTheDay;
            if (this.CalendarExceptionsLookup.TryGetValue(day, out exceptionForTheDay)) {
                return exceptionForTheDay.WorktimeSetting.IsWorkDay;
            }

            //Check regular calendar
            switch (day.DayOfWeek) {
                case DayOfWeek.Monday:
                    return MondayWorktimeSettings.IsWorkDay;
                case DayOfWeek.Tuesday:
                    return TuesdayWorktimeSettings.IsWorkDay;
                case DayOfWeek.Wednesday:
                    return WednesdayWorktimeSettings.IsWorkDay;
                case DayOfWeek.Thursday:
                    return ThursdayWorktimeSettings.IsWorkDay;
                case DayOfWeek.Friday:
                    return FridayWorktimeSettings.IsWorkDay;
                case DayOfWeek.Saturday:
                    return SaturdayWorktimeSettings.IsWorkDay;
                case DayOfWeek.Sunday:
                    return SundayWorktimeSettings.IsWorkDay;
                default:
                    return false;
            }

        }

        /// <summary>
        /// Builds a fresh setting in layers, each overriding the previous one: the default, then
        /// the weekday, then the date's exception. Example: the default has Daily 480 and Start
        /// 480, Friday has Daily 360 and Start null, and there is no exception. A Friday then gets
        /// Daily 360, Start 480 and Friday's IsWorkDay.
        /// </summary>
        public WorktimeSetting GetWorktimeSettingsForDay(DateTime day) {
            // Cloning keeps the layering from writing into the calendar's own default setting.
            WorktimeSetting effectiveSettings = DefaultWorktimeSettings.Clone();

            //If targetWorkTimeIntervals are provided it takes precedence over the default settings
            if (DefaultWorktimeSettings.DailyWorkTimeInMinutes != null) {
                // The interval value replaces the default's daily minutes before the weekday layer
                // is applied. A weekday or exception that defines its own daily minutes therefore
                // still wins over it.
                effectiveSettings.DailyWorkTimeInMinutes = (short)GetTargetWorkTimeInMinutesForDay(DefaultWorktimeSettings.DailyWorkTimeInMinutes.Value, TargetWorkTimeIntervals, day);
            }

            switch (day.DayOfWeek) {
                case DayOfWeek.Monday:
                    OverwriteIfDefined(effectiveSettings, MondayWorktimeSettings);
                    break;
                case DayOfWeek.Tuesday:
                    OverwriteIfDefined(effectiveSettings, TuesdayWorktimeSettings);
                    break;
                case DayOfWeek.Wednesday:
                    OverwriteIfDefined(effectiveSettings, WednesdayWorktimeSettings);
                    break;
                case DayOfWeek.Thursday:
                    OverwriteIfDefined(effectiveSettings, ThursdayWorktimeSettings);
                    break;
                case DayOfWeek.Friday:
                    OverwriteIfDefined(effectiveSettings, FridayWorktimeSettings);
                    break;
                case DayOfWeek.Saturday:
                    OverwriteIfDefined(effectiveSettings, SaturdayWorktimeSettings);
                    break;
                case DayOfWeek.Sunday:
                    OverwriteIfDefined(effectiveSettings, SundayWorktimeSettings);
                    break;
            }

            CalendarException exceptionForTheDay;
            if (this.CalendarExceptionsLookup.TryGetValue(day, out exceptionForTheDay)) {
                // An exception also always replaces IsWorkDay, which matches the rule in IsWorkDay
                // that an exception decides.
                OverwriteIfDefined(effectiveSettings, exceptionForTheDay.WorktimeSetting);
            }

            return effectiveSettings;
        }

        /// <summary>
        /// Nullable values replace the current ones only when the stronger setting defines them;
        /// IsWorkDay is not nullable and is always replaced.
        /// </summary>
        private void OverwriteIfDefined(WorktimeSetting effectiveSettings, WorktimeSetting strongerSettings) {
            // Example: an effective StartTimeInMinutes of 480 stays 480 when the stronger value is
            // null, and becomes 540 when the stronger value is 540. A stronger IsWorkDay of false
            // turns a workday into a non-workday.
            effectiveSettings.IsWorkDay = strongerSettings.IsWorkDay;
            effectiveSettings.StartTimeInMinutes = strongerSettings.StartTimeInMinutes ?? effectiveSettings.StartTimeInMinutes;
            effectiveSettings.EndTimeInMinutes = strongerSettings.EndTimeInMinutes ?? effectiveSettings.EndTimeInMinutes;
            effectiveSettings.DailyWorkTimeInMinutes = strongerSettings.DailyWorkTimeInMinutes ?? effectiveSettings.DailyWorkTimeInMinutes;
            effectiveSettings.MinimumWorkTimeInMinutes = strongerSettings.MinimumWorkTimeInMinutes ?? effectiveSettings.MinimumWorkTimeInMinutes;
            effectiveSettings.ExtraWorktimeBeforeCoreTimeStartInMinutes = strongerSettings.ExtraWorktimeBeforeCoreTimeStartInMinutes ?? effectiveSettings.ExtraWorktimeBeforeCoreTimeStartInMinutes;
            effectiveSettings.ExtraWorktimeAfterCoreTimeEndInMinutes = strongerSettings.ExtraWorktimeAfterCoreTimeEndInMinutes ?? effectiveSettings.ExtraWorktimeAfterCoreTimeEndInMinutes;
            effectiveSettings.StartOffsetInMinutes = strongerSettings.StartOffsetInMinutes ?? effectiveSettings.StartOffsetInMinutes;
            effectiveSettings.EndOffsetInMinutes = strongerSettings.EndOffsetInMinutes ?? effectiveSettings.EndOffsetInMinutes;
        }

        /// <summary>
        /// Returns one independent setting for each day of the inclusive range, keyed by the loop
        /// dates. The dictionary is empty when the start is after the end.
        /// </summary>
        public Dictionary<DateTime, WorktimeSetting> GetWorktimeSettingsForDays(DateTime startDay, DateTime endDay) {
            Dictionary<DateTime, WorktimeSetting> workSettingsForDays = new Dictionary<DateTime, WorktimeSetting>();

            for (DateTime current = startDay; current <= endDay; current = current.AddDays(1)) {
                WorktimeSetting settingsForDay = this.GetWorktimeSettingsForDay(current);

                workSettingsForDays.Add(current, settingsForDay);
            }

            return workSettingsForDays;
        }

        public Calendar Clone() {
            // MemberwiseClone copies Id, Name, InheritedFrom and IsDefault. The reference fields
            // below are replaced, so the copy shares no settings, intervals or exceptions with the
            // source.
            Calendar cloneCalendar = (Calendar)this.MemberwiseClone();
            cloneCalendar.DefaultWorktimeSettings = this.DefaultWorktimeSettings.Clone();
            cloneCalendar.TargetWorkTimeIntervals = this.TargetWorkTimeIntervals.ToDictionary(t => t.Key, z => z.Value);

            cloneCalendar.MondayWorktimeSettings = this.MondayWorktimeSettings.Clone();
            cloneCalendar.TuesdayWorktimeSettings = this.TuesdayWorktimeSettings.Clone();
            cloneCalendar.WednesdayWorktimeSettings = this.WednesdayWorktimeSettings.Clone();
            cloneCalendar.ThursdayWorktimeSettings = this.ThursdayWorktimeSettings.Clone();
            cloneCalendar.FridayWorktimeSettings = this.FridayWorktimeSettings.Clone();
            cloneCalendar.SaturdayWorktimeSettings = this.SaturdayWorktimeSettings.Clone();
            cloneCalendar.SundayWorktimeSettings = this.SundayWorktimeSettings.Clone();

            cloneCalendar.CalendarExceptions = new List<CalendarException>();
            foreach (CalendarException exception in this.CalendarExceptions) {
                cloneCalendar.CalendarExceptions.Add(exception.Clone());
            }
            // The lookup is rebuilt from the copied list, so it points at the cloned exceptions
            // and includes any added to the source list after construction. Duplicate days throw
            // here.
            cloneCalendar.CalendarExceptionsLookup = cloneCalendar.CalendarExceptions.ToDictionary(item => item.Day);

            return cloneCalendar;
        }

        /// <summary>
        /// Returns the value of the interval with the latest start on or before the day, or else
        /// the default. Example: default 480, with interval A at 420 and interval B at 360, A
        /// before B. A day before A gets 480, a day from A up to B gets 420, and B or later gets
        /// 360.
        /// </summary>
        public static int GetTargetWorkTimeInMinutesForDay(int defaultWorkTimeInMinutes, Dictionary<DateTime, int> targetWorkTimeIntervals, DateTime day) {
            if (targetWorkTimeIntervals == null || !targetWorkTimeIntervals.Any()) {
                return defaultWorkTimeInMinutes;
            }

            // Sorting in descending order puts the latest qualifying start first for the First
            // call below.
            List<KeyValuePair<DateTime, int>> selectedIntervals = targetWorkTimeIntervals.OrderByDescending(item => item.Key).Where(t => day >= t.Key).ToList();

            if (!selectedIntervals.Any()) {
                return defaultWorkTimeInMinutes;
            }

            return selectedIntervals.First().Value;
        }

        public static int GetCurrentTargetWorktimeInMinutes(int defaultWorkTimeInMinutes, Dictionary<DateTime, int> targetWorkTimeIntervals, TimeZoneInfo tzi) {
            // Today's date is taken in the given time zone, not in UTC, before the interval is
            // chosen.
            DateTime currentDateInTimezone = TimeZoneHelper.UtcToLocalDate(DateTime.UtcNow, tzi);

            return GetTargetWorkTimeInMinutesForDay(defaultWorkTimeInMinutes, targetWorkTimeIntervals, currentDateInTimezone);
        }
    }

    [Serializable]
    public class CalendarException {
        public int Id;
        public DateTime Day;
        public string Name;
        public WorktimeSetting WorktimeSetting;

        /// <summary>
        /// The setting is cloned, so later changes to the passed object do not affect the
        /// exception. A null setting fails here.
        /// </summary>
        public CalendarException(int id, DateTime day, string name, WorktimeSetting worktimeSetting) {
            this.Id = id;
            this.Name = name;
            this.Day = day;
            this.WorktimeSetting = worktimeSetting.Clone();
        }

        /// <summary>
        /// Uses Id 0.
        /// </summary>
        public CalendarException(DateTime day, string name, WorktimeSetting worktimeSetting)
            : this(0, day, name, worktimeSetting) {
        }

        /// <summary>
        /// Copies Id, Day and Name, and gives the copy its own setting.
        /// </summary>
        public CalendarException Clone() {
            CalendarException cloneCalendarException = (CalendarException)this.MemberwiseClone();
            cloneCalendarException.WorktimeSetting = this.WorktimeSetting.Clone();
            return cloneCalendarException;
        }
    }

    /// <summary>
    /// A null value means this layer leaves that field to the weaker layer when Calendar merges
    /// settings. Times and offsets are counted in minutes and stored as shorts.
    /// </summary>
    [Serializable]
    public class WorktimeSetting {
        public short? StartTimeInMinutes { get; set; }
        public short? EndTimeInMinutes { get; set; }
        public short? MinimumWorkTimeInMinutes { get; set; }
        public short? DailyWorkTimeInMinutes { get; set; }
        public bool IsWorkDay { get; set; }

        /// <summary>
        /// Worktime before start (core-time) without break
        /// </summary>
        public short? ExtraWorktimeBeforeCoreTimeStartInMinutes { get; set; }

        /// <summary>
        /// Worktime after end (core-time) without break
        /// </summary>
        public short? ExtraWorktimeAfterCoreTimeEndInMinutes { get; set; }

        /// <summary>
        /// Offset in minutes by wich start should be moved - positive or negative
        /// </summary>
        public short? StartOffsetInMinutes { get; set; }

        /// <summary>
        /// Offset in minutes by wich end should be moved - positive or negative
        /// </summary>
        public short? EndOffsetInMinutes { get; set; }
        public WorktimeSetting Clone() {
            // A memberwise copy is a full copy here, because every field is a value type or a
            // nullable value.
            return (WorktimeSetting)this.MemberwiseClone();
        }
    }

    #endregion
}
