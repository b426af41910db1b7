/*
 * Optional minimum and maximum bounds on target cost and planned work time, stored as 64-bit
 * integers; any of them may be null.
 */
using System;
using System.Threading.Tasks;

namespace ViewModel.Task
{
    public class PlannedPeriodLimits
    {
        public Nullable<Int64> TargetCostMin{get;set;}
        public Nullable<Int64> TargetCostMax{get;set;}

        public Nullable<Int64> PlannedWorkTimeMin{get;set;}
        public Nullable<Int64> PlannedWorkTimeMax { get; set; }

    }
}
