/*
 * Summarizes one assignment: the closing change, counts of changes and reopenings, work time and
 * interval; TaskDetail derives from it to add task fields.
 */
using System.Runtime.Serialization;

namespace ViewModel.Rating
{
    [DataContract]
    public class AssignmentDetail
    {
        [DataMember]
        public Change Closed { get; set; }

        [DataMember]
        public int Changes { get; set; }

        [DataMember]
        public int Reopenings { get; set; }

        [DataMember]
        public WorkTime WorkTime { get; set; }

        [DataMember]
        public Interval Interval { get; set; }
    }
}
