namespace CustomReportDownloaderTool.DomainModel
{
    /// <summary>
    /// Suffix builds the file name from the report name and the period, with the configured name
    /// as suffix; Fix uses the configured name as it is.
    /// </summary>
    public enum ReportFileNameType
    {
        Suffix,
        Fix
    }
}
