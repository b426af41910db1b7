using System.Runtime.Serialization;

namespace ViewModel.Assignment
{
    /// <summary>
    /// Used as parameter for IWorkOzomaticsViewModelService
    ///   <see cref="Valranex.TG.DataService.Services.IWorkOzomaticsViewModelService.GetTaskAssignment(int)"/>
    ///   <see cref="Valranex.TG.DataService.Services.IWorkOzomaticsViewModelService.UpdateAssignment(TaskAssignment)"/>
    ///   
    /// Holds the required data for the "OrganisationGroup" assignment.
    /// </summary>
    [DataContract]
    public class TaskOrganisationGroup : TaskAssignmentsBase
    {
        /// <summary>
        /// Organisation key is a string here, unlike the integer role and user keys.
        /// </summary>
        [DataMember] public string OrganisationId { get; set; }
    }
}
