namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// Base interface object for alarm classes offering the concept of fixed limits.
    /// When the physical value associated with the alarm reach one (or more) fixed limit(s) one (or more) boolean entities
    /// are set.
    /// </summary>
    public interface IFixedLimitsAlarm : IAlarm
    {
        /// <summary>
        /// Gets the fixed  limits associated with the config node.
        /// </summary>
        PhysicalValue[] Limits { get; }

        /// <summary>
        /// Gets the regions of  alarm associated with the fixed limit.
        /// </summary>
        SeverityLevel[] Regions { get; }

        /// <summary>
        /// Allow to know whether two  fixed limits config nodes have same fixed limits settings.
        /// </summary>
        /// <param name="other">
        /// The other instance.
        /// </param>
        /// <returns>
        /// <c>true</c> if both instance have same fixed limits setting, otherwise <c>false</c>.
        /// </returns>
        bool IsSimilar(IFixedLimitsAlarm other);

        /// <summary>
        /// Allow to know whether two  fixed limits config nodes have same fixed limits settings and same data entities (DefId and unit)
        /// </summary>
        /// <param name="other">
        /// The other instance.
        /// </param>
        /// <returns>
        /// <c>true</c> if both instance have same fixed limits setting, otherwise <c>false</c>.
        /// </returns>
        bool IsSimilarFsd(IFixedLimitsAlarm other);
    }
}
