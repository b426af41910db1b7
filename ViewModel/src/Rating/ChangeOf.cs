/*
 * Linked chain of changes, each node holding its Change record, the changed value and the next
 * node, which is null at the end.
 */
using System.Runtime.Serialization;

namespace ViewModel.Rating
{
    [DataContract]
    public class ChangeOf<T>
    {
        [DataMember]
        public Change Change { get; set; }

        [DataMember]
        public T ChangedItem { get; set; }

        [DataMember]
        public ChangeOf<T> NextChange { get; set; }
    }
}
