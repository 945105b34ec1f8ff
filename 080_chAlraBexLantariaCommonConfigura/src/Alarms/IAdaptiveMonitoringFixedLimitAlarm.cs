using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// Interface IAdaptiveMonitoringFixedLimitAlarm
    /// </summary>
    public interface IAdaptiveMonitoringFixedLimitAlarm : IConfigurationNode
    {
        /// <summary>
        /// Gets or sets the adaptive monitoring limits.
        /// </summary>
        /// <value>The adaptive monitoring limits.</value>
        LantariaObservableCollection<IAdaptiveMonitoringLimit> AdaptiveMonitoringLimits { get; set; }

        /// <summary>
        /// Gets the maximum number of limits.
        /// </summary>
        /// <value>The maximum number of limits.</value>
        int MaxNumberOfLimits { get; }

        /// <summary>
        /// Gets or sets a value indicating whether [adaptive monitoring disabled].
        /// </summary>
        /// <value><c>true</c> if [adaptive monitoring disabled]; otherwise, <c>false</c>.</value>
        bool AdaptiveMonitoringDisabled { get; set; }

        /// <summary>
        /// Gets or sets the adaptive monitoring input.
        /// </summary>
        /// <value>The adaptive monitoring input.</value>
        IScalarComponent AdaptiveMonitoringInput { get; set; }

        /// <summary>
        /// Determines whether [is adaptive monitoring input supported] [the specified scalar component].
        /// </summary>
        /// <param name="scalarComponent">The scalar component.</param>
        /// <returns><c>true</c> if the specified scalar component is a supported input for adaptive monitoring; otherwise, <c>false</c>.</returns>
        bool IsAdaptiveMonitoringInputSupported(IScalarComponent scalarComponent);
    }
}
