/*
 * Wraps an item of any type with the action performed on it, a history id and an original id of a
 * second generic type.
 */
using System.Runtime.Serialization;

namespace ViewModel.ResourceManager
{
    [DataContract]
    public class HistoricalItem<TItem, TOriginalId>
    {
        [DataMember]
        public Action PerformedAction { get; set; }

        [DataMember]
        public long HistoryId { get; set; }

        [DataMember]
        public TItem Item { get; set; }

        [DataMember]
        public TOriginalId OriginalId { get; set; }
    }
}
