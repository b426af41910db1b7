namespace CustomReportDownloaderTool.DomainModel
{
    /// <summary>
    /// The period a report covers; the dropdowns list the names in this order.
    /// </summary>
    public enum ReportIntervalType
    {
        Custom,
        Today,
        Yesterday,
        ThisWeek,
        ThisMonth,
        ThisQuarter,
        ThisYear,
        PreviousDays,
        LastWeek,
        LastMonth,
        LastQuarter,
        LastYear
    }
}
