/*
 * Sends a task's detail together with its comments, without assignment data or ratings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ViewModel.Rating
{
    [DataContract]
    public class TaskDetailsWrapper
    {
        [DataMember]
        public TaskDetail TaskDetail { get; set; }

        [DataMember]
        public List<Comment> Comments { get; set; }
    }
}
