/*
 * A schedule record that adds the id of the user who created it.
 */
namespace SharedBLL.WorktimeSchedules
{
	public class WorktimeScheduleHistory : WorktimeSchedule
	{
		public int Id { get; set; }
		public int CreatedBy { get; set; }
    }
}
