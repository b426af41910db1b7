/*
 * Extends AssignmentDetail with a nullable priority, a description and a linked chain of task
 * names, so it also carries closing and time data.
 */
using System.Runtime.Serialization;
using ViewModel.Task;

namespace ViewModel.Rating
{
    [DataContract]
    public class TaskDetail : AssignmentDetail
    {
        [DataMember]
        public int? Priority { get; set; }
        
        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public ChainedItem<TaskName> TaskNames { get; set; }
    }
}
