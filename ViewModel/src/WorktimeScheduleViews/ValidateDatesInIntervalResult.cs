/*
 * Returns a list of dates, one for each schedule that already exists in an interval.
 */
using System;
using System.Collections.Generic;

namespace ViewModel.WorktimeScheduleViews
{
    public class ValidateDatesInIntervalResult
    {
        public List<DateTime> AlreadyExistingSchedulesInInterval { get; set; }
    }
}
