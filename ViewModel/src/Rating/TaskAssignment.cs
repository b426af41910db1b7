/*
 * Groups a task's interval, its user work assignments and a linked chain of TaskName entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ViewModel.Task;

namespace ViewModel.Rating
{
    [DataContract]
    public class TaskAssignment
    {
        [DataMember]
        public Interval Interval { get; set; }

        [DataMember]
        public IEnumerable<UserAndWorkAssignment> UserAndWorkAssignments { get; set; }

        [DataMember]
        public ChainedItem<TaskName> TaskNames { get; set; }
    }
}
