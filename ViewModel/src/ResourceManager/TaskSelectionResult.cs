/*
 * Returns a selected task's details together with a list of node id strings to exclude.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using ViewModel.Task;

namespace ViewModel.ResourceManager
{
    [DataContract]
    public class TaskSelectionResult
    {
        [DataMember]
        public List<string> NodeIdsToExclude { get; set; }

        [DataMember]
        public ViewModel.Task.Task TaskDetails { get; set; }
    }
}
