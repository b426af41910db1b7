/*
 * Describes one user's assignment to a task: the ids, the worker name, planned hours and days,
 * worked time as text, a delay percentage and a status stored as a byte.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ViewModel.ResourceManager
{
    [DataContract]
    public class AssignedTask
    {
        [DataMember]
        public int TaskId { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public String WorkerName { get; set; }

        /// <summary>
        /// These nullable members stay null when absent, unlike TaskId and UserId, which default to
        /// zero.
        /// </summary>
        [DataMember]
        public Nullable<int> OriginalUserId { get; set; }

        [DataMember]
        public Nullable<Int64> HistoryId { get; set; }

        [DataMember]
        public Nullable<int> HoursPlanned { get; set; }

        [DataMember]
        public Nullable<DateTime> StartDay { get; set; }

        [DataMember]
        public Nullable<DateTime> EndDay { get; set; }

        [DataMember]
        public string WorkedTime { get; set; }

        [DataMember]
        public int WorkTimeDelayPercentage { get; set; }

        [DataMember]
        public byte Status { get; set; }
    }
}
