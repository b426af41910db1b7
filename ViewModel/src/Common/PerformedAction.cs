using System.Runtime.Serialization;

namespace ViewModel.Common
{
    /// <summary>
    /// Used by:
    ///   <see cref="Valranex.TG.DataService.Services.IProject"/>
    ///   
    /// The performed Action that has been made on the item
    /// </summary>
    [DataContract]
    public class PerformedAction<T>
    {
        /// <summary>
        /// Item the action was applied to, sent back with it.
        /// </summary>
        [DataMember]
        public T Item { get; set; }
        
        /// <summary>
        /// Serialized as this enum, so renaming or reordering members changes the contract.
        /// </summary>
        [DataMember]
        public Action Action { get; set; }
    }
}
