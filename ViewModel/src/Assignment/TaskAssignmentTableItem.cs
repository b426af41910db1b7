/*
 * Data-contract row for one assignment in a table, adding display, work-time and change-history
 * fields to the Id, TaskId, Interval and Status inherited from TaskAssignmentsBase, whose
 * constructor gives each new row a non-null Interval.
 */
using System;
using System.Runtime.Serialization;

namespace ViewModel.Assignment
{
    /// <summary>
    /// Used in:
    ///   <see cref="Valranex.TG.DataService.Services.MVVM.TaskAssignmentsViewModel"/>
    /// 
    /// Holds the required data to show the assingments of the UI
    /// </summary>
    [DataContract]
    public class TaskAssignmentTableItem : TaskAssignmentsBase
    {
        [DataMember]
        public string OrganisationId { get; set; }
        
        /// <summary>
        /// Nullable, so a row without a role keeps RoleId null rather than 0.
        /// </summary>
        [DataMember]
        public int? RoleId { get; set; }
        
        [DataMember]
        public string Name { get; set; }
        
        [DataMember]
        public string Tooltip { get; set; }
        
        /// <summary>
        /// Nullable, so a missing plan differs from zero; TotalWorkTime is not nullable and
        /// defaults to 0.
        /// </summary>
        [DataMember]
        public int? PlannedWorkTime { get; set; }
        
        [DataMember]
        public int TotalWorkTime { get; set; }
        
        [DataMember]
        public string LastChangeMadeByUser { get; set; }
        
        [DataMember]
        public DateTime LastChangeMadeAt { get; set; }
        
        [DataMember]
        public int NumberOfChanges { get; set; }

        [DataMember]
        public int NumberOfReopenings { get; set; }
    }
}
