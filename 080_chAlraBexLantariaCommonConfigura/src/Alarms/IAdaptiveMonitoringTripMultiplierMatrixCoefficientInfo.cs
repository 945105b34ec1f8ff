using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// Interface IAdaptiveMonitoringTripMultiplierMatrixCoefficientInfo
    /// </summary>
    public interface IAdaptiveMonitoringTripMultiplierMatrixCoefficientInfo : IDefinedObject
    {
        /// <summary>
        /// Gets the coefficient.
        /// </summary>
        /// <value>The coefficient.</value>
        decimal Coefficient { get; }
    }
}
