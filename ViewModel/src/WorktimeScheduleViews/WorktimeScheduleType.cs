namespace ViewModel.WorktimeScheduleViews
{
    /// <summary>
    /// Members are numbered from zero in declaration order; Schedule is the default.
    /// </summary>
    public enum WorktimeScheduleType
    {
        /// <summary>
        /// Default schedule: parameter variation depending on the organisation
        /// </summary>
        Schedule,
        /// <summary>
        /// Work assigned at a time period threw a national holiday:
        ///   parameter variation: vacation
        /// </summary>
        Holiday,
        /// <summary>
        /// Schedule during a holiday
        /// </summary>
        ScheduleOnHoliday
    }
}
