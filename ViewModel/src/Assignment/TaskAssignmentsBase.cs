using System.Runtime.Serialization;
using ViewModel.Rating;

namespace ViewModel.Assignment
{
    /// <summary>
    /// Base class for:
    ///   <see cref="TaskAssignmentTableItem"/>,
    ///   <see cref="TaskOrganisationGroup"/>,
    ///   <see cref="TaskRole"/> and
    ///   <see cref="TaskUser"/>
    /// </summary>
    [DataContract]
    public class TaskAssignmentsBase
    {
        /// <summary>
        /// Shared identity and timing fields for user, role and group assignments.
        /// </summary>
        [DataMember] public int Id { get;  set; }

        [DataMember] public int TaskId { get; set; }

        [DataMember]
        public Interval Interval { get; set; }

        /// <summary>
        /// Task status
        /// </summary>
        [DataMember]
        public Task.TaskStatus Status { get; set; }

        /// <summary>
        /// Interval is created up front so callers can set its fields without a null check.
        /// </summary>
        public TaskAssignmentsBase()
        {
            Interval = new Interval();
        }
    }
}
