/*
 * Checks that XML data-contract round trips of filter, period and close-reason objects keep their
 * plain values, and that the date properties come back set from their string forms.
 */
using System;
using GenericFramework;
using ViewModel.Assignment;
using ViewModel.Task;
using Xunit;

public class ViewModelTests
{
    /// <summary>
    /// Writes the value to a string and reads it back with the same serializer type, so each
    /// assertion sees only what survives serialization.
    /// </summary>
    static T RoundTrip<T>(T value)
    {
        return XmlPersistenceManager.ReadFromString<T>(XmlPersistenceManager.WriteToString(value, SerializerType.XmlDataContract), SerializerType.XmlDataContract);
    }

    [Fact]
    public void DataContractRoundTrip_TurnsDateStringsIntoDates()
    {
        var filter = RoundTrip(new FilterSettings
        {
            TaskAssignmentsStatus = TaskAssignmentStatus.Planned,
            IncludeDynamicTasks = true,
            StartDay = new DateTime(2000, 1, 1),
            StartDayString = "2024-03-05",
            EndDay = new DateTime(2000, 1, 2),
            EndDayString = " "
        });
        Assert.Equal(TaskAssignmentStatus.Planned, filter.TaskAssignmentsStatus);
        Assert.True(filter.IncludeDynamicTasks);
        // The StartDay set directly (2000-01-01) is expected to be replaced by the date parsed
        // from "2024-03-05".
        Assert.Equal(new DateTime(2024, 3, 5), filter.StartDay);
        // A whitespace-only EndDayString is expected to give null, even though EndDay was set to
        // 2000-01-02.
        Assert.Null(filter.EndDay);

        var period = RoundTrip(new PlannedPeriod
        {
            Id = 4,
            PeriodName = "Q1",
            TargetCost = 12.5m,
            StartDateString = "2024-01-01T08:00:00",
            EndDateString = null,
            EndDate = new DateTime(2024, 3, 31),
            Limits = new PlannedPeriodLimits { TargetCostMax = 100, PlannedWorkTimeMin = 60 }
        });
        Assert.Equal(new DateTime(2024, 1, 1, 8, 0, 0), period.StartDate);
        // A null EndDateString is expected to clear the EndDate of 2024-03-31 set before the round
        // trip.
        Assert.Null(period.EndDate);
        Assert.Equal(12.5m, period.TargetCost);
        Assert.Equal(100, period.Limits.TargetCostMax);
        Assert.Equal(60, period.Limits.PlannedWorkTimeMin);
        // TargetCostMin was never set, so it must stay null and not turn into zero.
        Assert.Null(period.Limits.TargetCostMin);

        // AfterDate, the constructor's second argument, is expected back unchanged.
        Assert.Equal(new DateTime(2024, 3, 5, 17, 30, 0), RoundTrip(new TasksRequiredCloseReasons(60, new DateTime(2024, 3, 5, 17, 30, 0), 1, 2)).AfterDate);
    }
}
