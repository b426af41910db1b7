/*
 * Generic data-contract wrapper pairing an item of any type with flags saying whether it may be
 * edited or deleted.
 */
using System.Runtime.Serialization;

namespace ViewModel.Common
{
    /// <summary>
    /// Used by:
    ///   <see cref="Valranex.TG.DataService.Services.IUser"/>
    /// </summary>
    [DataContract]
    public class Accessibility<T>
    {
        [DataMember] public T Item { get; set; }
        [DataMember] public bool CanBeEdited { get; set; }
        [DataMember] public bool CanBeDeleted { get; set; }
    }
}
