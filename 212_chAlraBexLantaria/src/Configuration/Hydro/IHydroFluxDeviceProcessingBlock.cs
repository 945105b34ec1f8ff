using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// Hydro Flux Device Processing Block.
    /// </summary>
    public interface IHydroFluxDeviceProcessingBlock : IHydroDeviceProcessingBlock
    {
        /// <summary>
        /// Gets or sets the flux probe.
        /// </summary>
        HydroFluxProbe FluxProbe { get; set; }
    }
}
