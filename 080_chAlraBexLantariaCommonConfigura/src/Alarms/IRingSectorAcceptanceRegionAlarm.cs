namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

    /// <summary>
    /// Interface defining capabilities of an alarm are subject to amplitude and phase.
    /// </summary>
    public interface IRingSectorAcceptanceRegionAlarm : IAlarm
    {
        /// <summary>
        /// Gets the data entity on which the two limits are  defined i.e. vector entity.
        /// </summary>
        IVectorDataEntity DataEntity { get; }

        /// <summary>
        /// Gets the ring sector limits associated with the alarm.
        /// </summary>
        IRingSector[] Limits { get; }

        /// <summary>
        /// Gets the regions of  alarm associated with the ring sector limit.
        /// </summary>
        SeverityLevel[] Regions { get; }

        /// <summary>
        /// Gets  the amplitude rectifier of the alarm.
        /// </summary>
        /// <value>
        /// The amplitude rectifier.
        /// </value>
        Rectifier AmplitudeRectifier { get; }

        /// <summary>
        /// Gets the phase  rectifier of the alarm.
        /// </summary>
        /// <value>
        /// The phase rectifier
        /// </value>
        Rectifier PhaseRectifier { get; }

        /// <summary>
        /// Allow to know whether two  fixed limits config nodes have same fixed limits settings.
        /// </summary>
        /// <param name="other">
        /// The other instance.
        /// </param>
        /// <returns>
        /// <c>true</c> if both instance have same fixed limits setting, otherwise <c>false</c>.
        /// </returns>
        bool IsSimilar(IRingSectorAcceptanceRegionAlarm other);

        /// <summary>
        /// Allow to know whether two fixed limits config nodes have same fixed limits settings and similar data entities
        /// </summary>
        /// <param name="other">
        /// The other instance.
        /// </param>
        /// <returns>
        /// <c>true</c> if both instance have same fixed limits setting, otherwise <c>false</c>.
        /// </returns>
        bool IsSimilarFsd(IRingSectorAcceptanceRegionAlarm other);
    }
}
