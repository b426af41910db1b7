/*
 * Pairs a user and a task by integer id with the assignment's interval, work time and a status
 * held as free text.
 */
using System.Runtime.Serialization;

namespace ViewModel.Rating
{
    [DataContract]
    public class Assignment
    {
        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public int TaskId { get; set; }

        [DataMember]
        public Interval Interval { get; set; }

        [DataMember]
        public WorkTime WorkTime { get; set; }

        [DataMember]
        public string Status { get; set; }
    }
}
