/*
 * Optional bounds for a task's target cost, planned time, and start and end dates; ToString
 * flattens them into one pipe-separated line of name:value pairs.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;

namespace ViewModel.Task
{
    [DataContract]
    public class TaskLimits
    {
        [DataMember]
        public decimal? TargetCostMin { get; set; }

        [DataMember]
        public decimal? TargetCostMax { get; set; }

        [DataMember]
        public int? TargetPlannedTimeMin { get; set; }

        [DataMember]
        public int? TargetPlannedTimeMax { get; set; }

        [DataMember]
        public DateTime? StartDateMin { get; set; }

        [DataMember]
        public DateTime? StartDateMax { get; set; }

        [DataMember]
        public DateTime? EndDateMin { get; set; }

        [DataMember]
        public DateTime? EndDateMax { get; set; }

        /// <summary>
        /// Appending a null nullable adds nothing, so an unset bound shows as an empty value:
        /// TargetCostMin 5 with everything else null gives
        /// "TargetCostMin:5|TargetCostMax:|TargetPlannedTimeMin:|...|EndDateMax:". Numbers and
        /// dates are formatted in the current culture, and no separator follows the last pair.
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("TargetCostMin:"); str.Append(TargetCostMin); str.Append("|");
            str.Append("TargetCostMax:"); str.Append(TargetCostMax); str.Append("|");
            str.Append("TargetPlannedTimeMin:"); str.Append(TargetPlannedTimeMin); str.Append("|");
            str.Append("TargetPlannedTimeMax:"); str.Append(TargetPlannedTimeMax); str.Append("|");
            str.Append("StartDateMin:"); str.Append(StartDateMin); str.Append("|");
            str.Append("StartDateMax:"); str.Append(StartDateMax); str.Append("|");
            str.Append("EndDateMin:"); str.Append(EndDateMin); str.Append("|");
            str.Append("EndDateMax:"); str.Append(EndDateMax);
            return str.ToString();
        }
    }
}
