/*
 * Describes one planned period of a task: its ids, a default flag, a name, a target cost, a target
 * work time in minutes, limits, and start and end dates that arrive as strings and are parsed
 * after deserialization.
 */
using System;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace ViewModel.Task
{
    [DataContract]
    [Serializable]
    public class PlannedPeriod
    {
        [DataMember]
        public Nullable<int> Id { get; set; }

        [DataMember]
        public int  TaskId   { get; set;}

        [DataMember]
        public int PeriodId { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        [DataMember]
        public string PeriodName { get; set; }

        [DataMember]
        public Nullable<decimal> TargetCost { get; set; }

        [DataMember]
        public Nullable<int> TargetWorktimeInMinutes { get; set; }

        [DataMember]
        public string StartDateString { get; set; }

        [DataMember]
        public string EndDateString { get; set; }

        [DataMember]
        public Nullable<DateTime> StartDate { get; set; }

        [DataMember]
        public Nullable<DateTime> EndDate { get; set; }

        [DataMember]
        public PlannedPeriodLimits Limits { get; set; }

        /// <summary>
        /// After all members are read, StartDate and EndDate are rebuilt from their strings with
        /// DateTime.Parse in the current culture; a blank string gives null, replacing any date
        /// sent directly, and unreadable text throws FormatException.
        /// </summary>
        [OnDeserialized]
        public void ConvertInterval(StreamingContext context)
        {
            StartDate = !String.IsNullOrWhiteSpace(StartDateString)
                    ? (DateTime?)DateTime.Parse(StartDateString)
                    : null;

            EndDate = !String.IsNullOrWhiteSpace(EndDateString)
                    ? (DateTime?)DateTime.Parse(EndDateString)
                    : null;
        }
    }
}
