namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// Interface IAdaptiveMonitoringTripMultiplierMatrixFixedLimitAlarm
    /// </summary>
    public interface IAdaptiveMonitoringTripMultiplierMatrixFixedLimitAlarm : IConfigurationNode
    {
        /// <summary>
        /// Gets the adaptive monitoring trip multiplier matrix.
        /// </summary>
        /// <value>The adaptive monitoring trip multiplier matrix.</value>
        IAdaptiveMonitoringTripMultiplierMatrix AdaptiveMonitoringTripMultiplierMatrix { get; }
    }
}
