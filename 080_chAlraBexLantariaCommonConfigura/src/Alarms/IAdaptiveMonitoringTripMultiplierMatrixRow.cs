using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// Interface IAdaptiveMonitoringTripMultiplierMatrixRow
    /// </summary>
    public interface IAdaptiveMonitoringTripMultiplierMatrixRow : IDefinedObject
    {
        /// <summary>
        /// Gets the coefficients information.
        /// </summary>
        /// <value>The coefficients information.</value>
        LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixCoefficientInfo> CoefficientsInfo { get; }
    }
}
