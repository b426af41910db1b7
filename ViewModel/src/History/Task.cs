/*
 * Adds category, status and parent names as text to the inherited task members, each serialized as
 * a data contract member.
 */
using System.Runtime.Serialization;
using ViewModel.Common;

namespace ViewModel.History
{
    [DataContract]
    public class Task : ViewModel.Task.Task
    {
        [DataMember]
        public string CategoryName { get; set; }

        [DataMember]
        public string StatusName { get; set; }

        [DataMember]
        public string ParentName { get; set; }
    }
}
