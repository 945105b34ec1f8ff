/*
 * Flux probe contract: base probe members plus refreshing pole data entities.
 */
namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public interface IHydroFluxProbe : IHydroProbeBase
    {
        void UpdatePoleDataEntities();
    }
}
