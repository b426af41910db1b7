/*
 * Main task view model, extending TaskName's id, name and type with category, parent, cost,
 * priority, status, timing and closing rules; History.Task, TaskWithPlannedPeriods and several
 * wrappers build on it.
 */
using System;
using System.Runtime.Serialization;
using ViewModel.Rating;

namespace ViewModel.Task
{
    [Serializable]
    [DataContract]
    public class Task : TaskName
    {
        /// <summary>
        /// Gives each new task a non-null RequiredCloseReasons with all values null, plus an
        /// Interval and a WorkTime, so callers can set nested members directly; data contract
        /// deserialization does not run constructors, so those members are null when absent from
        /// the payload.
        /// </summary>
        public Task()
        {
            this.RequiredCloseReasons = new TasksRequiredCloseReasons(null, null, null, null);
            this.Interval = new Interval();
            this.WorkTime = new WorkTime();        
        }

        [DataMember]
        public int? CategoryId { get; set; }

        [DataMember]
        public short? CloseAfterInactiveHours { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int? ExtCategoryId { get; set; }

        [DataMember]
        public string ExtTaskId { get; set; }

        [DataMember]
        public bool IsDynamic { get; set; }

        [DataMember]
        public int? MeetingDurationInMinutes { get; set; }

        [DataMember]
        public int ParentId { get; set; }

        /// <summary>
        /// Its setters are private, so the whole object must be replaced to change a close
        /// condition.
        /// </summary>
        [DataMember]
        public TasksRequiredCloseReasons RequiredCloseReasons { get; set; }

        [DataMember]
        public decimal? TargetCost { get; set; }

        [DataMember]
        public bool? IsForMobile { get; set; }

        [DataMember]
        public Interval Interval { get; set; }

        [DataMember]
        public WorkTime WorkTime { get; set; }
                
        [DataMember]
        public short? Priority { get; set; }

        [DataMember]
        public string TaxId { get; set; }

        [DataMember]
        public TaskStatus Status { get; set; }

        [DataMember]
        public int VisibilityType { get; set; }
        
        [DataMember]
        public bool? IsPlanned { get; set; }
    }
}
