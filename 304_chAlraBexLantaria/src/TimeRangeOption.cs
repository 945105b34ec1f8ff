namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Ways to pick a time range, either relative to now or given explicitly.
    /// </summary>
    public enum TimeRangeOption
    {
        /// <summary>
        /// Specify an unspecified time range which is a bad option for other operation except if you want a zero time range
        /// </summary>
        Unspecified,

        /// <summary>
        /// Set the time range to be from the beginning to the end of the current minute
        /// </summary>
        ThisMinute,

        /// <summary>
        /// Set the time range to be from the beginning to the end of the current hour
        /// </summary>
        ThisHour,

        /// <summary>
        /// Set the time range to be from the beginning to the end of the current day
        /// </summary>
        Today,

        /// <summary>
        /// Set the time range to be from the beginning to the end of the current week
        /// </summary>
        ThisWeek,

        /// <summary>
        /// Set the time range to be from the beginning to the end of the current month
        /// </summary>
        ThisMonth,

        /// <summary>
        /// Set the time range to be from now until the begining of the next minute
        /// </summary>
        UntilNextMinute,

        /// <summary>
        /// Set the time range to be from now until the next beginning hour 
        /// </summary>
        UntilNextHour,

        /// <summary>
        /// Set the time range to be from now until tomorrow at midnight
        /// </summary>
        UntilTomorrow,

        /// <summary>
        /// Set the time range to be from now until the end of the week
        /// </summary>
        UntilNextWeek,

        /// <summary>
        /// Set the time range to be from now until the end of the month
        /// </summary>
        UntilNextMonth,

        /// <summary>
        /// Set the time range to go to the last duration starting now
        /// </summary>
        LastXDuration,

        /// <summary>
        /// Sets the time range to be from now to the next duration
        /// </summary>
        NextXDuration,

        /// <summary>
        /// Specify a custom time range
        /// </summary>
        SpecifiedTimeRange,

        /// <summary>
        /// Specify a custom time range to contained everything
        /// </summary>
        All,

        CustomDate,

        SinceBeginning,

        ForAllTimes,

        Last1Minute,

        Last1Hour,

        Last1Day,

        Last1Week,

        Last4Weeks,

        Last1Month,

        Last1Year,

        Yesterday,

        ThisYear,

        AfterConfigurationActivation = 27
    }
}
