using System.Runtime.Serialization;

namespace ViewModel.Task
{
    /// <summary>
    /// used in:
    ///   <see cref="Valranex.TG.DataService.Services.Task"/>
    /// </summary>
    [DataContract]
    public enum TaskType : byte
    {
        /// <summary>
        /// Leafe
        /// </summary>
        [EnumMember]
        Work = 2,
            
        /// <summary>
        /// Middle node
        /// </summary>
        [EnumMember] 
        Project = 3,

        /// <summary>
        /// Abstract root node of the task hierachy
        /// </summary>
        [EnumMember] 
        Root = 4,
    }
}
