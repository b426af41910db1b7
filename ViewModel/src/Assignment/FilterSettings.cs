using System;
using System.Runtime.Serialization;

namespace ViewModel.Assignment
{
    /// <summary>
    /// Used as a parameter for the Services:
    ///   <see cref="Valranex.TG.DataService.Services.IWorkOzomaticsViewModelService.GetTaskAssignments(int, FilterSettings, int, int)"/> and
    ///   <see cref="Valranex.TG.DataService.Services.IExcel.GetWorkQualityReport(int, FilterSettings)"/>
    ///   
    /// Holds the Filter Settings for the Work Assignment.
    /// Also used to export Work Quality.
    /// </summary>
    [Serializable]
    [DataContract]
    public class FilterSettings
    {
        [DataMember]
        public TaskAssignmentStatus TaskAssignmentsStatus { get; set; }

        [DataMember]
        public DateTime? StartDay { get; set; }
        [DataMember]
        public DateTime? EndDay { get; set; }

        [DataMember]
        public string StartDayString { get; set; }
        [DataMember]
        public string EndDayString { get; set; }

        [DataMember]
        public bool IncludeDynamicTasks { get; set; }

        /// <summary>
        /// Runs after deserialization and replaces StartDay and EndDay with values parsed from the
        /// strings, so dates sent only as DateTime are overwritten.
        /// </summary>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            // Empty or whitespace string gives null; an unparsable string makes DateTime.Parse
            // throw and the whole deserialization fails.
            EndDay = !string.IsNullOrWhiteSpace(EndDayString)
                ? DateTime.Parse(EndDayString)
                : (DateTime?)null;

            StartDay = !string.IsNullOrWhiteSpace(StartDayString)
                ? DateTime.Parse(StartDayString)
                : (DateTime?)null;
        }
    }
}
