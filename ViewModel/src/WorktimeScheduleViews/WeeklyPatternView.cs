/*
 * Holds one WorktimeScheduleView per weekday in public fields, Monday through Sunday; any day may
 * be null.
 */
namespace ViewModel.WorktimeScheduleViews
{
    public class WeeklyPatternView
    {
        public WorktimeScheduleView Monday;
        public WorktimeScheduleView Tuesday;
        public WorktimeScheduleView Wednesday;
        public WorktimeScheduleView Thursday;
        public WorktimeScheduleView Friday;
        public WorktimeScheduleView Saturday;
        public WorktimeScheduleView Sunday;
    }
}
