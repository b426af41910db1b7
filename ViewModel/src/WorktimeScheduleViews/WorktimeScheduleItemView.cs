/*
 * One block of a schedule, given as start and end minutes, an overtime flag and a category id.
 */
namespace ViewModel.WorktimeScheduleViews
{
    public class WorktimeScheduleItemView
    {
        public int StartTimeInMinutes { get; set; }
        public int EndTimeInMinutes { get; set; }
        public bool IsOvertime { get; set; }
        public int CategoryId { get; set; }
    }
}
