/*
 * Builds WorktimeSchedule objects in three ways: by expanding weekly or daily patterns over a
 * range of local days, from explicit values, or from database rows. The pattern path walks each
 * day, picks that weekday's pattern, and turns its minute-of-day items into UTC times through
 * TimeZoneHelper.LocalToUtcDate. The row path converts every item row, groups the items by
 * schedule id in a lookup, and attaches each group to the schedule row with that id. Item rows
 * without a matching schedule row do not appear in the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ViewModel.WorktimeScheduleViews;


namespace SharedBLL.WorktimeSchedules
{
	public static class WorktimeScheduleFactory
    {
        /// <summary>
        /// Days run from startDay to endDay inclusive. A day whose weekday pattern is null produces
        /// no schedule, so the result can have fewer entries than days. Each day is passed on as a
        /// one-day range.
        /// </summary>
        public static List<WorktimeSchedule> CreateWorktimeScheduleListFromWeeklyPattern(int targetUserId, DateTime startDay, DateTime endDay, WeeklyPatternView weeklyPattern, TimeZoneInfo tzi)
        {
            var result = new List<WorktimeSchedule>();

            for (var currentDay = startDay; currentDay <= endDay; currentDay = currentDay.AddDays(1))
            {
                if (currentDay.DayOfWeek == DayOfWeek.Monday && weeklyPattern.Monday != null)
                {
                    result.AddRange(CreateWorktimeScheduleListFromDailyPattern(targetUserId, currentDay, currentDay, weeklyPattern.Monday, tzi));
                }
                else if (currentDay.DayOfWeek == DayOfWeek.Tuesday && weeklyPattern.Tuesday != null)
                {
                    result.AddRange(CreateWorktimeScheduleListFromDailyPattern(targetUserId, currentDay, currentDay, weeklyPattern.Tuesday, tzi));
                }
                else if (currentDay.DayOfWeek == DayOfWeek.Wednesday && weeklyPattern.Wednesday != null)
                {
                    result.AddRange(CreateWorktimeScheduleListFromDailyPattern(targetUserId, currentDay, currentDay, weeklyPattern.Wednesday, tzi));
                }
                else if (currentDay.DayOfWeek == DayOfWeek.Thursday && weeklyPattern.Thursday != null)
                {
                    result.AddRange(CreateWorktimeScheduleListFromDailyPattern(targetUserId, currentDay, currentDay, weeklyPattern.Thursday, tzi));
                }
                else if (currentDay.DayOfWeek == DayOfWeek.Friday && weeklyPattern.Friday != null)
                {
                    result.AddRange(CreateWorktimeScheduleListFromDailyPattern(targetUserId, currentDay, currentDay, weeklyPattern.Friday, tzi));
                }
                else if (currentDay.DayOfWeek == DayOfWeek.Saturday && weeklyPattern.Saturday != null)
                {
                    result.AddRange(CreateWorktimeScheduleListFromDailyPattern(targetUserId, currentDay, currentDay, weeklyPattern.Saturday, tzi));
                }
                else if (currentDay.DayOfWeek == DayOfWeek.Sunday && weeklyPattern.Sunday != null)
                {
                    result.AddRange(CreateWorktimeScheduleListFromDailyPattern(targetUserId, currentDay, currentDay, weeklyPattern.Sunday, tzi));
                }
            }

            return result;
        }

		/// <summary>
		/// Creates one schedule per day from startDay to endDay inclusive, each copying the same
		/// pattern, and leaves Id at 0. A startDay later than endDay gives an empty list.
		/// </summary>
		public static List<WorktimeSchedule> CreateWorktimeScheduleListFromDailyPattern(int targetUserId, DateTime startDay, DateTime endDay, WorktimeScheduleView dailyPattern, TimeZoneInfo tzi)
		{
			var result = new List<WorktimeSchedule>();

			for (var currentDay = startDay; currentDay <= endDay; currentDay = currentDay.AddDays(1))
			{
				var schedule = new WorktimeSchedule()
				{
					Day = currentDay,
					UserId = targetUserId,
					IsInOffice = dailyPattern.IsInOffice,
					IsWorkDay = dailyPattern.IsWorkDay
				};

				// Non-work days and patterns without items still produce a schedule, just with an
				// empty Items list.
				if (dailyPattern.IsWorkDay && dailyPattern.ScheduleItems != null && dailyPattern.ScheduleItems.Count > 0)
				{
					schedule.Items.AddRange(dailyPattern.ScheduleItems.Select(i => new WorktimeScheduleItem
					{
						IsOvertime = i.IsOvertime,
						UtcStartDate = TimeZoneHelper.LocalToUtcDate(schedule.Day.AddMinutes(i.StartTimeInMinutes), tzi),
						UtcEndDate =
							i.StartTimeInMinutes >= i.EndTimeInMinutes
							? TimeZoneHelper.LocalToUtcDate(schedule.Day.AddDays(1).AddMinutes(i.EndTimeInMinutes), tzi)
							: TimeZoneHelper.LocalToUtcDate(schedule.Day.AddMinutes(i.EndTimeInMinutes), tzi),
						CategoryId = i.CategoryId != -1 ? (int?)i.CategoryId : null

					}));
				}

				result.Add(schedule);
			}
			

			return result;
		}

		public static List<WorktimeSchedule> CreateWorktimeSchedules(IEnumerable<DataRow> scheduleRows, IEnumerable<DataRow> itemRows)
		{
			// Item rows are converted once and grouped by schedule id, so no schedule has to
			// rescan all rows. The lookup's indexer returns an empty sequence for an id that has
			// no items.
			var worktimeScheduleItemsByScheduleId = itemRows.Select(CreateWorktimeScheduleItem)
															.ToLookup(s => s.WorktimeScheduleId);

			return scheduleRows.Select(row => CreateWorktimeSchedule(row, worktimeScheduleItemsByScheduleId))
							   .ToList();
		}

		/// <summary>
		/// Null items or extended properties are replaced by empty lists. Id, RoleId and Status
		/// keep their default values.
		/// </summary>
		public static WorktimeSchedule CreateWorktimeSchedule(int userId, DateTime day, bool isWorkDay, bool isInOffice, List<WorktimeScheduleItem> items = null, List<ExtendedProperty> extendedProperties = null)
		{
			return new WorktimeSchedule()
				   {
					   UserId = userId,
					   Day = day,
					   IsWorkDay = isWorkDay,
					   IsInOffice = isInOffice,
					   Items = items ?? new List<WorktimeScheduleItem>(),
					   ExtendedProperties = extendedProperties ?? new List<ExtendedProperty>()
				   };
		}

		public static WorktimeScheduleItem CreateWorktimeScheduleItem(DateTime startDate, DateTime endDate, bool isOvertime, int? taskId = null, int? categoryId = null, List<ExtendedProperty> extendedProperties = null)
		{
			return new WorktimeScheduleItem()
				   {
					   UtcStartDate = startDate,
					   UtcEndDate = endDate,
					   TaskId = taskId,
					   IsOvertime = isOvertime,
					   CategoryId = categoryId,
					   ExtendedProperties = extendedProperties ?? new List<ExtendedProperty>()
				   };
		}

		/// <summary>
		/// Copies only the id, user, day and the two flags from the view. Items and
		/// ExtendedProperties stay as the empty lists the constructor creates.
		/// </summary>
		public static WorktimeSchedule CreateWorktimeSchedule(WorktimeScheduleView worktimeScheduleView)
		{
			return new WorktimeSchedule()
				   {
					   Id = worktimeScheduleView.Id,
					   UserId = worktimeScheduleView.UserId,
					   Day = worktimeScheduleView.Day,
					   IsWorkDay = worktimeScheduleView.IsWorkDay,
					   IsInOffice = worktimeScheduleView.IsInOffice
				   };
		}

		/// <summary>
		/// A DBNull in the TaskId or CategoryId column becomes null, and a null or blank
		/// ExtendedProperties column becomes an empty list.
		/// </summary>
		private static WorktimeScheduleItem CreateWorktimeScheduleItem(DataRow row)
		{
			return new WorktimeScheduleItem
				   {
					   Id = row.Field<int>("Id"),
					   WorktimeScheduleId = row.Field<int>("WorktimeScheduleId"),
					   TaskId = row.Field<int?>("TaskId"),
					   UtcStartDate = row.Field<DateTime>("StartDate"),
					   UtcEndDate = row.Field<DateTime>("EndDate"),
					   IsOvertime = row.Field<bool>("IsOvertime"),
					   CategoryId = row.Field<int?>("CategoryId"),
					   ExtendedProperties = ExtendedProperty.CreateExtendedPropertiesFromXml(row.Field<string>("ExtendedProperties"))
				   };
		}

		private static WorktimeSchedule CreateWorktimeSchedule(DataRow row, ILookup<int, WorktimeScheduleItem> worktimeScheduleItemsByScheduleId)
		{
			var id = row.Field<int>("Id");
			return new WorktimeSchedule()
				   {
					   Id = id,
					   UserId = row.Field<int>("UserId"),
					   Day = row.Field<DateTime>("Day"),
					   IsInOffice = row.Field<bool>("IsInOffice"),
					   IsWorkDay = row.Field<bool>("IsWorkDay"),
					   Status = row.Field<Status>("RequestStatusId"),
					   ExtendedProperties = ExtendedProperty.CreateExtendedPropertiesFromXml(row.Field<string>("ExtendedProperties")),
					   Items = worktimeScheduleItemsByScheduleId[id].ToList(),
					   LastChangedAt = row.Field<DateTime?>("LastChangedAt"),
					   LastChangedBy = row.Field<int?>("LastChangedBy"),
					   CreatedAt = row.Field<DateTime?>("CreatedAt")
				   };
		}
	}
}
