/*
 * Pairs a start date, kept as text, with a target work time in minutes.
 */
namespace ViewModel.User
{
    public class TargetWorkTimeInterval    
    {
        public string StartDate { get; set; }
        public int TargetWorkTimeInMinutes { get; set; }
    }
}
