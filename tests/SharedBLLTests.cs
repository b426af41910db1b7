/*
 * Checks the shared business logic with fixed inputs: TimeZoneHelper's periods, UTC/local
 * conversions and work-day rule, Calendar's workdays and per-day settings,
 * WorktimeScheduleFactory's schedules built from weekly patterns, views and data rows, and
 * ExtendedProperty's XML round trip. Zones are built in the test, Fixed with one constant offset
 * and CentralEurope with a summer-time rule, so no result depends on the machine's own zone. Only
 * the work-day test reads the clock, and it picks its zone from the current UTC time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SharedBLL;
using SharedBLL.Calendar;
using SharedBLL.WorktimeSchedules;
using ViewModel.WorktimeScheduleViews;
using Xunit;
using WorkCalendar = SharedBLL.Calendar.Calendar;

public class SharedBLLTests
{
    static TimeZoneInfo Fixed(double hours)
    {
        // A custom zone with no adjustment rules keeps one offset all year; Fixed(2) puts local
        // midnight at 22:00 UTC of the day before.
        return TimeZoneInfo.CreateCustomTimeZone("fixed", TimeSpan.FromHours(hours), "fixed", "fixed");
    }

    // +1 h, summer time +2 h from the last Sunday of March 02:00 to the last Sunday of October 03:00.
    static TimeZoneInfo CentralEurope()
    {
        // Week 5 of a floating rule means the last such weekday of the month, in 2024 31 March and
        // 27 October; the rule covers every year, adding a one-hour daylight delta to the one-hour
        // base.
        var rule = TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(DateTime.MinValue.Date, DateTime.MaxValue.Date, TimeSpan.FromHours(1),
            TimeZoneInfo.TransitionTime.CreateFloatingDateRule(new DateTime(1, 1, 1, 2, 0, 0), 3, 5, DayOfWeek.Sunday),
            TimeZoneInfo.TransitionTime.CreateFloatingDateRule(new DateTime(1, 1, 1, 3, 0, 0), 10, 5, DayOfWeek.Sunday));
        return TimeZoneInfo.CreateCustomTimeZone("CE", TimeSpan.FromHours(1), "CE", "CET", "CEST", new[] { rule });
    }

    static void AssertPeriod(DateTime start, DateTime end, StartEndDateTime period)
    {
        // Both ends are compared exactly, time of day included.
        Assert.Equal(start, period.Start);
        Assert.Equal(end, period.End);
    }

    [Fact]
    public void TimeZoneHelper_WeekMonthQuarterYearPeriods()
    {
        // 10 March 2024 is a Sunday, so each culture's week start shows relative to it.
        var sunday = new DateTime(2024, 3, 10, 15, 30, 0);
        // Under de-DE the week starts on Monday, so the Sunday is its last day; week results keep
        // the input's 15:30 on both ends.
        AssertPeriod(new DateTime(2024, 3, 4, 15, 30, 0), new DateTime(2024, 3, 10, 15, 30, 0), TimeZoneHelper.ThisWeek(sunday, "de-DE"));
        // Under en-US the week starts on the Sunday itself; passing true makes the end the start
        // of the following week.
        AssertPeriod(new DateTime(2024, 3, 10, 15, 30, 0), new DateTime(2024, 3, 17, 15, 30, 0), TimeZoneHelper.ThisWeek(sunday, "en-US", true));
        // A null culture gives the Monday-based week before: 26 February to 3 March.
        AssertPeriod(new DateTime(2024, 2, 26, 15, 30, 0), new DateTime(2024, 3, 3, 15, 30, 0), TimeZoneHelper.LastWeek(sunday, null));

        // Month, quarter and year results sit at midnight; without the flag the end is the
        // period's last day, here 29 February of the leap year, and with true it is the first day
        // of the next period, as LastMonth and ThisYear show.
        AssertPeriod(new DateTime(2024, 2, 1), new DateTime(2024, 2, 29), TimeZoneHelper.ThisMonth(new DateTime(2024, 2, 15)));
        AssertPeriod(new DateTime(2024, 2, 1), new DateTime(2024, 3, 1), TimeZoneHelper.LastMonth(new DateTime(2024, 3, 31), true));
        // The 23:00 input time is dropped: both ends sit at midnight.
        AssertPeriod(new DateTime(2024, 10, 1), new DateTime(2024, 12, 31), TimeZoneHelper.ThisQuarter(new DateTime(2024, 12, 31, 23, 0, 0)));
        // LastQuarter from the end of March crosses into the previous year's fourth quarter.
        AssertPeriod(new DateTime(2023, 10, 1), new DateTime(2023, 12, 31), TimeZoneHelper.LastQuarter(new DateTime(2024, 3, 31)));
        AssertPeriod(new DateTime(2024, 1, 1), new DateTime(2025, 1, 1), TimeZoneHelper.ThisYear(sunday, true));
        AssertPeriod(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31), TimeZoneHelper.LastYear(sunday));
    }

    [Fact]
    public void UtcAndLocalConversions_FollowSummerTimeAndPickFirstAmbiguousInstant()
    {
        var tz = CentralEurope();
        // July is in summer time, so 10:00 UTC is 12:00 local (+2); January is standard time, so
        // 12:00 local is 11:00 UTC (+1).
        Assert.Equal(new DateTime(2024, 7, 1, 12, 0, 0), TimeZoneHelper.UtcToLocalDate(new DateTime(2024, 7, 1, 10, 0, 0, DateTimeKind.Utc), tz));
        Assert.Equal(new DateTime(2024, 1, 15, 11, 0, 0), TimeZoneHelper.LocalToUtcDate(new DateTime(2024, 1, 15, 12, 0, 0), tz));
        Assert.Equal(new DateTime(2024, 7, 1, 10, 0, 0), TimeZoneHelper.LocalToUtcDate(new DateTime(2024, 7, 1, 12, 0, 0), tz));

        // 02:30 on the October change happens twice; the earlier (summer time) instant is used.
        var ambiguous = new DateTime(2024, 10, 27, 2, 30, 0);
        // Taken as summer time (+2), 02:30 local becomes 00:30 UTC.
        Assert.Equal(new DateTime(2024, 10, 27, 0, 30, 0), TimeZoneHelper.LocalToUtcDate(ambiguous, tz));
        // Both instants read back as 02:30: 00:30 UTC still at +2, and 01:30 UTC at +1 after
        // clocks go back at 01:00 UTC, which is 03:00 summer time.
        Assert.Equal(ambiguous, TimeZoneHelper.UtcToLocalDate(new DateTime(2024, 10, 27, 0, 30, 0, DateTimeKind.Utc), tz));
        Assert.Equal(ambiguous, TimeZoneHelper.UtcToLocalDate(new DateTime(2024, 10, 27, 1, 30, 0, DateTimeKind.Utc), tz));
    }

    [Fact]
    public void ActualLocalWorkDay_EndsEndOfDayMinutesAfterMidnight_AlsoWhenNegative()
    {
        // A zone in which it is now about noon, so no work-day boundary is near.
        var utcNow = DateTime.UtcNow;
        // The offset that makes local time about 12:00, rounded because custom zone offsets must
        // be whole minutes; at 09:20 UTC it is 12:00 minus 09:20, 160 minutes, and at 23:00 UTC it
        // is -660.
        var offset = Math.Round((TimeSpan.FromHours(12) - utcNow.TimeOfDay).TotalMinutes);
        if (offset > 720) offset -= 1440;
        var tz = TimeZoneInfo.CreateCustomTimeZone("noon", TimeSpan.FromMinutes(offset), "noon", "noon");
        // Today's date in that zone, the reference for every expected work day.
        var today = TimeZoneHelper.GetLocalNow(tz).Date;

        // Work day D ends endOfDay minutes after the midnight that closes D: with 180 it ends at
        // 03:00 the next morning, so noon is in today's work day; with 780 yesterday's work day
        // runs until 13:00 today, so noon still belongs to it.
        Assert.Equal(today, TimeZoneHelper.GetActualLocalWorkDay(180, tz));
        Assert.Equal(today.AddDays(-1), TimeZoneHelper.GetActualLocalWorkDay(780, tz));
        // The day ends at 23:00 of the same date, so noon still belongs to today's work day.
        Assert.Equal(today, TimeZoneHelper.GetActualLocalWorkDay(-60, tz));
        // With -780 today's work day ended at 11:00 today, so noon already belongs to tomorrow's.
        Assert.Equal(today.AddDays(1), TimeZoneHelper.GetActualLocalWorkDay(-780, tz));
    }

    [Fact]
    public void Calendar_WorkdaysSettingsAndTargetWorkTime()
    {
        // Shorthand for a day setting giving only IsWorkDay and the start minute; its other fields
        // stay null.
        Func<bool, short?, WorktimeSetting> day = (work, start) => new WorktimeSetting { IsWorkDay = work, StartTimeInMinutes = start };
        // 6 March, a Wednesday, becomes a holiday, and 9 March, a Saturday, a work day with its
        // own 240 minutes and 30 extra minutes.
        var exceptions = new List<CalendarException>
        {
            new CalendarException(new DateTime(2024, 3, 6), "holiday", day(false, null)),
            new CalendarException(new DateTime(2024, 3, 9), "extra day", new WorktimeSetting { IsWorkDay = true, DailyWorkTimeInMinutes = 240, ExtraWorktimeBeforeCoreTimeStartInMinutes = 30 })
        };
        var defaults = new WorktimeSetting { DailyWorkTimeInMinutes = 480, StartTimeInMinutes = 420, EndTimeInMinutes = 1020 };
        // The seven day settings go Monday to Sunday: Monday starts at 540, Tuesday to Friday are
        // plain work days, the weekend is free, and the defaults supply 480, 420 and 1020.
        var calendar = new WorkCalendar(1, "main", null, exceptions, day(true, 540), day(true, null), day(true, null), day(true, null), day(true, null), day(false, null), day(false, null), defaults);
        // Target work time keyed by the date from which it applies: 420 from 1 January, 360 from 5
        // March.
        calendar.TargetWorkTimeIntervals[new DateTime(2024, 1, 1)] = 420;
        calendar.TargetWorkTimeIntervals[new DateTime(2024, 3, 5)] = 360;

        // 4 to 10 March minus the holiday and the Sunday, with the Saturday added by its
        // exception.
        var expected = new[] { 4, 5, 7, 8, 9 }.Select(d => new DateTime(2024, 3, d)).ToList();
        Assert.Equal(expected, calendar.GetWorkdaysBetweenDates(new DateTime(2024, 3, 4), new DateTime(2024, 3, 10)));
        // With a zone, each workday comes back as the UTC instant of its local midnight, 22:00 of
        // the previous day at +2.
        Assert.Equal(expected.Select(d => d.AddHours(-2)), calendar.GetWorkdaysBetweenDates(new DateTime(2024, 3, 4), new DateTime(2024, 3, 10), Fixed(2)));

        // One resolved setting per day, both ends included, so 7 entries.
        var settings = calendar.GetWorktimeSettingsForDays(new DateTime(2024, 3, 4), new DateTime(2024, 3, 10));
        Assert.Equal(7, settings.Count);
        var monday = settings[new DateTime(2024, 3, 4)];
        // Monday mixes three sources: daily time 420 from the target interval in force, start 540
        // from its own setting, end 1020 from the defaults.
        Assert.Equal(new short?[] { 420, 540, 1020 }, new[] { monday.DailyWorkTimeInMinutes, monday.StartTimeInMinutes, monday.EndTimeInMinutes });
        // From 5 March the later interval applies.
        Assert.Equal((short?)360, settings[new DateTime(2024, 3, 5)].DailyWorkTimeInMinutes);
        Assert.False(settings[new DateTime(2024, 3, 6)].IsWorkDay);
        Assert.True(settings[new DateTime(2024, 3, 9)].IsWorkDay);
        // The exception's own 240 wins over the interval's 360.
        Assert.Equal((short?)240, settings[new DateTime(2024, 3, 9)].DailyWorkTimeInMinutes);
        Assert.Equal((short?)30, settings[new DateTime(2024, 3, 9)].ExtraWorktimeBeforeCoreTimeStartInMinutes);
        // Resolving wrote nothing back into the defaults object.
        Assert.Equal((short?)420, defaults.StartTimeInMinutes);

        // A day before the first interval falls back to the passed 480.
        Assert.Equal(480, WorkCalendar.GetTargetWorkTimeInMinutesForDay(480, calendar.TargetWorkTimeIntervals, new DateTime(2023, 12, 31)));
        // Changing the clone's Monday leaves the original's Monday a work day, so the clone does
        // not share its day settings.
        var clone = calendar.Clone();
        clone.MondayWorktimeSettings.IsWorkDay = false;
        Assert.True(calendar.IsWorkDay(new DateTime(2024, 3, 4)));
        // An empty calendar clones to an empty, non-null exceptions collection.
        Assert.Empty(new WorkCalendar().Clone().CalendarExceptions);
    }

    [Fact]
    public void WeeklyAndDailyPatterns_BuildUtcItemsPerDay()
    {
        // A work day with 08:00 to 17:00 in category -1 and overtime from 22:00 to 02:00 in
        // category 5, crossing midnight.
        var workDay = new WorktimeScheduleView
        {
            IsWorkDay = true,
            IsInOffice = true,
            ScheduleItems = new List<WorktimeScheduleItemView>
            {
                new WorktimeScheduleItemView { StartTimeInMinutes = 480, EndTimeInMinutes = 1020, CategoryId = -1 },
                new WorktimeScheduleItemView { StartTimeInMinutes = 1320, EndTimeInMinutes = 120, CategoryId = 5, IsOvertime = true }
            }
        };
        // The same items but not a work day; Sunday is left unset in the pattern.
        var freeDay = new WorktimeScheduleView { IsWorkDay = false, ScheduleItems = workDay.ScheduleItems };
        var week = new WeeklyPatternView { Monday = workDay, Tuesday = workDay, Wednesday = workDay, Thursday = workDay, Friday = workDay, Saturday = freeDay };

        // User 3, 4 to 10 March, zone +1.
        var schedules = WorktimeScheduleFactory.CreateWorktimeScheduleListFromWeeklyPattern(3, new DateTime(2024, 3, 4), new DateTime(2024, 3, 10), week, Fixed(1));
        // Six schedules, 4 to 9 March: the unset Sunday produces none.
        Assert.Equal(Enumerable.Range(4, 6).Select(d => new DateTime(2024, 3, d)), schedules.Select(s => s.Day));
        Assert.All(schedules, s => Assert.Equal(3, s.UserId));
        var monday = schedules[0].Items;
        // 480 minutes is 08:00 local, 07:00 UTC at +1; 1020 is 17:00, 16:00 UTC.
        Assert.Equal(new DateTime(2024, 3, 4, 7, 0, 0), monday[0].UtcStartDate);
        Assert.Equal(new DateTime(2024, 3, 4, 16, 0, 0), monday[0].UtcEndDate);
        // Category -1 becomes null.
        Assert.Null(monday[0].CategoryId);
        // End 120 is smaller than start 1320, so it is taken on the next day: 02:00 on 5 March
        // local, 01:00 UTC.
        Assert.Equal(new DateTime(2024, 3, 5, 1, 0, 0), monday[1].UtcEndDate);
        Assert.Equal(5, monday[1].CategoryId);
        // Items are built anew for each day rather than shared.
        Assert.NotSame(monday[0], schedules[1].Items[0]);
        Assert.False(schedules[5].IsWorkDay);
        // A free day gets no items even though its view lists some.
        Assert.Empty(schedules[5].Items);

        // Day is parsed from the yyyy-MM-dd text in DayInUniversalFormat.
        var fromView = WorktimeScheduleFactory.CreateWorktimeSchedule(new WorktimeScheduleView { Id = 9, UserId = 3, DayInUniversalFormat = "2024-03-04", IsWorkDay = true });
        Assert.Equal(new DateTime(2024, 3, 4), fromView.Day);
    }

    [Fact]
    public void DataRows_GroupItemsBySchedule_WithExtendedPropertiesXml()
    {
        // Values go into XML and come back verbatim, so the markup characters in "<B & 2>" must be
        // escaped on the way in; a null value stays null.
        var xml = ExtendedProperty.CreateXmlFromExtendedProperties(new List<ExtendedProperty>
        {
            new ExtendedProperty { Name = "room", Value = "<B & 2>" },
            new ExtendedProperty { Name = "note", Value = null }
        });
        // An empty list gives no XML at all, and blank XML gives an empty list.
        Assert.Null(ExtendedProperty.CreateXmlFromExtendedProperties(new List<ExtendedProperty>()));
        Assert.Empty(ExtendedProperty.CreateExtendedPropertiesFromXml(" "));

        var schedules = new DataTable();
        // Columns are declared as "name:type" and typed by resolving "System." plus the type part,
        // so "Day:DateTime" gives a DateTime column.
        foreach (var c in new[] { "Id:Int32", "UserId:Int32", "Day:DateTime", "IsInOffice:Boolean", "IsWorkDay:Boolean", "RequestStatusId:Byte", "ExtendedProperties:String", "LastChangedAt:DateTime", "LastChangedBy:Int32", "CreatedAt:DateTime" })
            schedules.Columns.Add(c.Split(':')[0], Type.GetType("System." + c.Split(':')[1]));
        // Schedule 1 is approved, has the XML and a null LastChangedAt; schedule 2 has every
        // nullable column as DBNull.
        schedules.Rows.Add(1, 3, new DateTime(2024, 3, 4), true, true, (byte)Status.Approved, xml, DBNull.Value, 7, new DateTime(2024, 3, 1));
        schedules.Rows.Add(2, 3, new DateTime(2024, 3, 5), false, false, (byte)Status.Requested, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);
        var items = new DataTable();
        foreach (var c in new[] { "Id:Int32", "WorktimeScheduleId:Int32", "TaskId:Int32", "StartDate:DateTime", "EndDate:DateTime", "IsOvertime:Boolean", "CategoryId:Int32", "ExtendedProperties:String" })
            items.Columns.Add(c.Split(':')[0], Type.GetType("System." + c.Split(':')[1]));
        // Both items belong to schedule 1; the first has no task, the second no category or
        // properties.
        items.Rows.Add(10, 1, DBNull.Value, new DateTime(2024, 3, 4, 7, 0, 0), new DateTime(2024, 3, 4, 16, 0, 0), false, 4, xml);
        items.Rows.Add(11, 1, 99, new DateTime(2024, 3, 4, 17, 0, 0), new DateTime(2024, 3, 4, 18, 0, 0), true, DBNull.Value, DBNull.Value);

        // Items are matched to schedules by WorktimeScheduleId and keep their row order.
        var result = WorktimeScheduleFactory.CreateWorktimeSchedules(schedules.AsEnumerable(), items.AsEnumerable());
        Assert.Equal(new[] { 10, 11 }, result[0].Items.Select(i => i.Id));
        Assert.Empty(result[1].Items);
        Assert.Equal(Status.Approved, result[0].Status);
        // DBNull becomes null on nullable members, and a DBNull properties column gives an empty
        // list.
        Assert.Null(result[0].LastChangedAt);
        Assert.Equal(7, result[0].LastChangedBy);
        Assert.Equal(new[] { "room", "note" }, result[0].ExtendedProperties.Select(p => p.Name));
        Assert.Equal("<B & 2>", result[0].ExtendedProperties[0].Value);
        Assert.Null(result[0].ExtendedProperties[1].Value);
        Assert.Equal("<B & 2>", result[0].Items[0].ExtendedProperties[0].Value);
        Assert.Equal(new int?[] { null, 99 }, result[0].Items.Select(i => i.TaskId));
        Assert.Empty(result[1].ExtendedProperties);
    }
}
