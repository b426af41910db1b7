using System.Runtime.Serialization;
using ViewModel.Rating;

namespace ViewModel.Assignment
{
    /// <summary>
    /// Used as parameter for IWorkOzomaticsViewModelService
    ///   <see cref="Valranex.TG.DataService.Services.IWorkOzomaticsViewModelService.GetTaskAssignment(int)"/>
    ///   <see cref="Valranex.TG.DataService.Services.IWorkOzomaticsViewModelService.UpdateAssignment(TaskAssignment)"/>
    ///   
    /// Holds the required data for the "User" assignment.
    /// </summary>
    [DataContract]
    public class TaskUser : TaskAssignmentsBase
    {
        /// <summary>
        /// Assignment to a single user, carrying that user's work time.
        /// </summary>
        [DataMember]
        public int UserId { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public WorkTime WorkTime { get; set; }

        /// <summary>
        /// WorkTime is created up front so its minutes can be read or set without a null check.
        /// </summary>
        public TaskUser()
        {
            WorkTime = new WorkTime();
        }
    }
}
