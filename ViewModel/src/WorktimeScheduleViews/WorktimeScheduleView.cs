/*
 * A user's schedule for one day: flags, a type and its items, kept in public fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ViewModel.WorktimeScheduleViews
{
    public class WorktimeScheduleView
    {
        public int Id;
        public int UserId;
        /// <summary>
        /// Parsed on every read from DayInUniversalFormat, which must be exactly yyyy-MM-dd;
        /// otherwise ParseExact throws.
        /// </summary>
        public DateTime Day { get { return DateTime.ParseExact(DayInUniversalFormat, "yyyy-MM-dd", CultureInfo.InvariantCulture); } }
        public string DayInUniversalFormat;
        public bool IsInOffice;
        public bool IsWorkDay;
        public bool IsApproved;
        public bool IsInherited;
        public WorktimeScheduleType Type;

        public List<WorktimeScheduleItemView> ScheduleItems;
    }
}
