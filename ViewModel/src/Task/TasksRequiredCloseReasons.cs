/*
 * Holds a task's optional closing conditions: an after-time value, an after-date, and a repeat
 * interval and count. The setters are private, so outside code sets them only through the
 * constructor; deserialization writes the members and then rebuilds AfterDate from its string.
 */
using System;
using System.Runtime.Serialization;

namespace ViewModel.Task
{
    [DataContract]
    [Serializable]
    public class TasksRequiredCloseReasons
    {
        /// <summary>
        /// AfterDateString is filled from afterDate in the sortable form, which DateTime.Parse reads
        /// in any culture, so the date (to the second) survives a round trip.
        /// </summary>
        public TasksRequiredCloseReasons(int? afterTime, DateTime? afterDate, int? timeRepeatInterval, int? timeRepeatCount)
        {
            this.AfterTime = afterTime;
            this.AfterDate = afterDate;
            this.AfterDateString = afterDate.HasValue ? afterDate.Value.ToString("s") : null;
            this.TimeRepeatInterval = timeRepeatInterval;
            this.TimeRepeatCount = timeRepeatCount;
        }

        [DataMember]
        public int? AfterTime { get; private set; }

        [DataMember]
        public DateTime? AfterDate { get; private set; }

        [DataMember]
        public string AfterDateString { get; private set; }

        [DataMember]
        public int? TimeRepeatInterval { get; private set; }

        [DataMember]
        public int? TimeRepeatCount { get; private set; }
       
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            // A blank or missing AfterDateString sets AfterDate to null even when a date was sent;
            // the parse uses the current culture and throws FormatException on unreadable text.
            AfterDate = !String.IsNullOrWhiteSpace(AfterDateString)
                    ? (DateTime?)DateTime.Parse(AfterDateString)
                    : null;
        }
        
    }
}
