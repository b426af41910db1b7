/*
 * Value type pairing a task id and a user id; copies compare by value.
 */
using System.Runtime.Serialization;

namespace ViewModel.ResourceManager
{
    [DataContract]
    public struct TaskUserId
    {
        [DataMember]
        public int TaskId { get; set; }

        [DataMember]
        public int UserId { get; set; }
    }
}
