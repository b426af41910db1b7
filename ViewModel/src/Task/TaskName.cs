/*
 * Base of Task: just an integer id, a name and a TaskType, enough to label a task.
 */
using System.Runtime.Serialization;

namespace ViewModel.Task
{
    [DataContract]
    public class TaskName
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public TaskType Type { get; set; }
    }
}
