/*
 * Data-contract enum of task states; Active is 1, Closed 2.
 */
using System.Runtime.Serialization;

namespace ViewModel.Task
{
    [DataContract]
    public enum TaskStatus
    {
        [EnumMember] Active = 1,
        [EnumMember] Closed
    }
}
