/*
 * Combines everything sent for one task assignment: the task detail, the assignment detail, its
 * comments and its list of ratings, as one data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ViewModel.Rating
{
    [DataContract]
    public class TaskAssignmentDetailsWrapper
    {
        [DataMember]
        public TaskDetail TaskDetail { get; set; }

        [DataMember]
        public AssignmentDetail AssignmentDetail { get; set; }

        [DataMember]
        public List<Comment> Comments { get; set; }

        [DataMember]
        public List<TaskRating> TaskAssignmentRatings { get; set; }
    }
}
