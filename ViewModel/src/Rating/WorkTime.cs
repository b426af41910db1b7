/*
 * Work-time figures in minutes; predicted time and daily utilisation are nullable so they can be
 * absent, while worked time defaults to 0.
 */
using System;
using System.Runtime.Serialization;

namespace ViewModel.Rating
{
    /// <summary>
    /// Used by:
    ///   <see cref="Valranex.TG.DataService.Services.MVVM.WorkQualityViewModel"/>
    /// </summary>
    [Serializable]
    [DataContract]
    public class WorkTime
    {
        [DataMember]
        public int? PredictedWorkTimeInMinutes { get; set; }

        [DataMember]
        public int? DailyUtilisationInMinutes { get; set; }

        [DataMember]
        public int WorkedWorkTimeInMinutes { get; set; }
    }
}
