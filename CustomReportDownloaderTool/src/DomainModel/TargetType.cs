namespace CustomReportDownloaderTool.DomainModel
{
    /// <summary>
    /// The values are the ids of the target type combo items.
    /// </summary>
    public enum TargetType
    {
        CustomReport = 0,
        FavoriteReport = 1
    }
}
