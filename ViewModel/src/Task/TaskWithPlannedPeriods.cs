/*
 * A Task extended with a list of its planned periods.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ViewModel.Task
{
    public class TaskWithPlannedPeriods:Task
    {
        public List<PlannedPeriod> PlannedPeriods { get; set; }
    }
}
