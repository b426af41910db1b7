using System.Runtime.Serialization;

namespace ViewModel.Mobile
{ 
    /// <summary>
    /// Returned by
    ///   TaskSwitch.InsertAsync(...)
    /// And used by
    ///   Client.TaskSwitch.TaskSwitchCtrlViewModel.Save(.)
    /// </summary>
    [DataContract]
    public class InsertTaskSwitchResult
    {        
        /// <summary>
        /// Holds the saved row when the insert succeeds.
        /// </summary>
        [DataMember]
        public TaskSwitch InsertedTaskSwitchData { get; set; }

        /// <summary>
        /// Message for the client when the save did not go through.
        /// </summary>
        [DataMember]
        public string UnsuccessfulSaveText { get; set; }
    }
}
