using ch.AlraBex.Lantaria.Localization.Common;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// How much of the timestamp is added to a log file name. Each value adds one finer unit to the
    /// one before it.
    /// </summary>
    public enum StampedFileNamePrecision
    {
        /// <summary>
        /// Don't add a time stamp to the log file
        /// </summary>
        [LocalizedDisplayName(typeof(Time), "None")]
        None = 0,
        /// <summary>
        /// Add only the year to the time stamp of the log file
        /// </summary>
        [LocalizedDisplayName(typeof(Time), "Year")]
        Year,
        /// <summary>
        /// Add the year and the month to the time stamp file
        /// </summary>
        [LocalizedDisplayName(typeof(Time), "Month")]
        Month,
        /// <summary>
        /// Add the year, the day and the month to the time stamp file
        /// </summary>
        [LocalizedDisplayName(typeof(Time), "Day")]
        Day,
        /// <summary>
        /// Add the year, the day, the month and the hour to the time stamp file
        /// </summary>
        [LocalizedDisplayName(typeof(Time), "Hour")]
        Hour,
        /// <summary>
        /// Add the year, the day, the month, the hour and the minute to the time stamp file
        /// </summary>
        [LocalizedDisplayName(typeof(Time), "Minute")]
        Minute,
        /// <summary>
        /// Add the year, the day, the month, the hour, the minute and the second to the time stamp file
        /// </summary>
        [LocalizedDisplayName(typeof(Time), "Second")]
        Second,
        /// <summary>
        /// Add the year, the day, the month, the hour, the minute, the second and the millisecond to the time stamp file
        /// </summary>
        [LocalizedDisplayName(typeof(Time), "Millisecond")]
        Millisecond
    }
}
