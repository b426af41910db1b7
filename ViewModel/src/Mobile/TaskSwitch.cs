/*
 * Data contract for one task switch, carrying user names, work name, status and change and create
 * dates, all as strings, so no date parsing happens here.
 */
using System.Runtime.Serialization;

namespace ViewModel.Mobile
{
    /// <summary>
    /// Used by
    ///   <see cref="Valranex.TG.DataService.Services.TaskSwitch"/>
    /// </summary>
    [DataContract]
    public class TaskSwitch
    {
        [DataMember]
        public string UserNames { get; set; }

        [DataMember]
        public string WorkName { get; set; }

        [DataMember]
        public string WorkStatus { get; set; }

        [DataMember]
        public string ChangeDate { get; set; }

        [DataMember]
        public string CreateDate { get; set; }
    }
}
