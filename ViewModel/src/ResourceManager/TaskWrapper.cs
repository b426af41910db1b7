/*
 * Wraps a task with a nullable history id and flags for whether it can be edited and whether it
 * belongs to the selected project.
 */
using System.Runtime.Serialization;

namespace ViewModel.ResourceManager
{
    [DataContract]
    public class TaskWrapper
    {
        [DataMember]
        public int? HistoryId { get; set; }

        [DataMember]
        public bool CanBeEdited { get; set; }

        [DataMember]
        public bool BelongsToSelectedProject { get; set; }

        [DataMember]
        public ViewModel.Task.Task Task { get; set; }
    }
}
