/*
 * Singly linked list node: each node holds an item and points to the next, and a null NextItem
 * ends the chain.
 */
using System.Runtime.Serialization;

namespace ViewModel.Rating
{
    [DataContract]
    public class ChainedItem<T>
    {
        [DataMember]
        public T Item { get; set; }

        [DataMember]
        public ChainedItem<T> NextItem { get; set; }
    }
}
