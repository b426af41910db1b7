using System;
using System.Runtime.Serialization;

namespace ViewModel.Assignment
{
    /// <summary>
    /// Used as parameter for IWorkOzomaticsViewModelService
    ///   <see cref="Valranex.TG.DataService.Services.IWorkOzomaticsViewModelService.GetTaskAssignment(int)"/>
    ///   <see cref="Valranex.TG.DataService.Services.IWorkOzomaticsViewModelService.UpdateAssignment(TaskAssignment)"/>
    ///   
    /// Holds the required data for the competency assignment.
    /// The TaskCompetency is in this case an extension to TaskUser, TaskRole, TaskOrganisationGroup
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskCompetency
    {
        /// <summary>
        /// Competency requirement attached to a task.
        /// </summary>
        [DataMember]
        public int TaskId { get; set; }

        [DataMember]
        public int CompetencyId { get; set; }

        /// <summary>
        /// Nullable byte: null means no rating given, otherwise 0 to 255.
        /// </summary>
        [DataMember]
        public byte? Rating { get; set; }
    }
}
