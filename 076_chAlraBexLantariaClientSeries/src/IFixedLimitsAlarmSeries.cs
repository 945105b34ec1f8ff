namespace ch.AlraBex.Lantaria.Client.Series
{
    using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

    /// <summary>
    /// Exposes the <see cref="IFixedLimitsAlarm"/> for a series.
    /// </summary>
    public interface IFixedLimitsAlarmSeries
    {
        /// <summary>
        /// Gets a value representing the fixed limit alarm.
        /// </summary>
        /// <value>
        /// The fixed limits alarm.
        /// </value>
        IFixedLimitsAlarm FixedLimitsAlarm { get; }
    }
}
