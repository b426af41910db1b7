/*
 * Gathers what a project editor loads: the task wrapped in Accessibility, lists of leader and
 * worker strings, and the task's planned periods.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using ViewModel.Common;

namespace ViewModel.Task
{
    [DataContract]
    public class ProjectEditorDetail
    {
        [DataMember]
        public Accessibility<Task> Task { get; set; }
        [DataMember]
        public List<String> Leaders { get; set; }
        [DataMember]
        public List<String> Workers { get; set; }
        [DataMember]
        public List<PlannedPeriod> PlannedPeriods { get; set; }
    }
}
