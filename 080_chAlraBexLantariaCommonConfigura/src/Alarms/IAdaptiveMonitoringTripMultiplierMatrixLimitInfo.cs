using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// Interface IAdaptiveMonitoringTripMultiplierMatrixLimitInfo
    /// </summary>
    public interface IAdaptiveMonitoringTripMultiplierMatrixLimitInfo : IDefinedObject
    {
        /// <summary>
        /// Gets or sets the limit.
        /// </summary>
        /// <value>The limit.</value>
        PhysicalValue Limit{ get; set; }
    }
}
