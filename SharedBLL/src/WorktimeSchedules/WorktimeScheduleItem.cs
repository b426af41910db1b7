/*
 * Holds one UTC time span of a schedule, optionally tied to a task and a category, flagged as
 * overtime or not, with its own extended properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedBLL.WorktimeSchedules
{
	[Serializable]
	public class WorktimeScheduleItem
	{
		public int Id { get; set; }
		public int WorktimeScheduleId { get; set; }

		public DateTime UtcStartDate { get; set; }
		public DateTime UtcEndDate { get; set; }

		public int? TaskId { get; set; }
		public bool IsOvertime { get; set; }
		public int? CategoryId { get; set; }

		/// <summary>
		/// will be persisted as XML
		/// </summary>
		public List<ExtendedProperty> ExtendedProperties { get; set; }

		/// <summary>
		/// The constructor is internal and starts with an empty extended property list, which Clone
		/// relies on.
		/// </summary>
		internal WorktimeScheduleItem()
		{
			ExtendedProperties = new List<ExtendedProperty>();
		}

		/// <summary>
		/// Copies every field, including WorktimeScheduleId, and clones each extended property so
		/// the two objects do not share a list.
		/// </summary>
		public WorktimeScheduleItem Clone()
		{
			return new WorktimeScheduleItem()
			{
				Id = Id,
				WorktimeScheduleId = WorktimeScheduleId,
				UtcStartDate = UtcStartDate,
				UtcEndDate = UtcEndDate,
				TaskId = TaskId,
				IsOvertime = IsOvertime,
				CategoryId = CategoryId,
				ExtendedProperties = ExtendedProperties.Select(ep => ep.Clone()).ToList()
			};
		}
	}
}
