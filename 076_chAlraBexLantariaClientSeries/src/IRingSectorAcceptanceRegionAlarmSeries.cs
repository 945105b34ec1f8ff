namespace ch.AlraBex.Lantaria.Client.Series
{
    using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

    /// <summary>
    /// Exposes the <see cref="IRingSectorAcceptanceRegionAlarm"/> for an orbit series.
    /// </summary>
    public interface IRingSectorAcceptanceRegionAlarmSeries
    {
        /// <summary>
        /// Gets a value representing the ring sector acceptance region alarm.
        /// </summary>
        /// <value>
        /// The ring sector acceptance region alarm.
        /// </value>
        IRingSectorAcceptanceRegionAlarm RingSectorAcceptanceRegionLimitsAlarm { get; }
    }
}
