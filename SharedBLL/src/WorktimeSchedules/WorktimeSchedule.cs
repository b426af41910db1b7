/*
 * Holds one day's schedule for a user or role id, with work-day and office flags, a status, audit
 * fields and the day's time items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedBLL.WorktimeSchedules
{
	[Serializable]
    public class WorktimeSchedule
    {
		public int Id { get; set; }
        public int? UserId { get; set; }
		public int? RoleId { get; set; }
        public DateTime Day { get; set; }
        public List<WorktimeScheduleItem> Items { get; set; }
        public bool IsInOffice { get; set; }
        public bool IsWorkDay { get; set; }
		public Status Status { get; set; }

		/// <summary>
		/// will be not usesd on direct save WorktimeSchedule record. extend work time schedule items to save them
		/// </summary>
		public List<ExtendedProperty> ExtendedProperties { get; set; }
		public DateTime? LastChangedAt { get; set; }
		public DateTime? CreatedAt { get; set; }
		public int? LastChangedBy { get; set; }


        /// <summary>
        /// The constructor is internal and fills both lists, so code outside this assembly cannot
        /// construct one directly, and Clone finds non-null lists unless a setter replaced them.
        /// </summary>
        internal WorktimeSchedule()
        {
			ExtendedProperties = new List<ExtendedProperty>();
			Items = new List<WorktimeScheduleItem>();
        }

        /// <summary>
        /// Items and extended properties are copied one by one through their own Clone, so the copy
        /// can change without affecting the original. With skipItems set, the copy gets an empty
        /// item list instead.
        /// </summary>
        public WorktimeSchedule Clone(bool skipItems = false)
        {
			return new WorktimeSchedule()
			{
				Id = Id,
				UserId = UserId,
				Day = Day,
				IsWorkDay = IsWorkDay,
				IsInOffice = IsInOffice,
				Status = Status,
				Items = skipItems ? new List<WorktimeScheduleItem>() : Items.Select(i => i.Clone()).ToList(),
				ExtendedProperties = ExtendedProperties.Select(ep => ep.Clone()).ToList(),
				LastChangedAt = LastChangedAt,
				LastChangedBy = LastChangedBy,
				CreatedAt = CreatedAt
			};
        }
    }
}
