using System.Runtime.Serialization;

namespace ViewModel.Assignment
{
    /// <summary>
    /// Used as parameter for IWorkOzomaticsViewModelService
    ///   <see cref="Valranex.TG.DataService.Services.IWorkOzomaticsViewModelService.GetTaskAssignment(int)"/>
    ///   <see cref="Valranex.TG.DataService.Services.IWorkOzomaticsViewModelService.UpdateAssignment(TaskAssignment)"/>
    ///   
    /// Holds the required data for the "Role" assignment.
    /// </summary>
    [DataContract]
    public class TaskRole : TaskAssignmentsBase
    {
        /// <summary>
        /// Integer key of the role the task is assigned to.
        /// </summary>
        [DataMember]
        public int RoleId { get; set; }
    }
}
