using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// Hydro AirGap Device Processing Block.
    /// </summary>
    public interface IHydroAirGapDeviceProcessingBlock : IHydroDeviceProcessingBlock, IPointProcessingBlock
    {
        /// <summary>
        /// Gets or sets the probe.
        /// </summary>
        HydroProbe Probe { get; set; }

        /// <summary>
        /// Gets the protection.
        /// </summary>
        IProtectionConfigurationSection Protection { get; }

        /// <summary>
        /// Gets the monitoring.
        /// </summary>
        IMonitoringConfigurationSection Monitoring { get; }

        /// <summary>
        /// Gets the sensor thickness.
        /// </summary>
        PhysicalValue SensorThickness { get; }
    }
}
