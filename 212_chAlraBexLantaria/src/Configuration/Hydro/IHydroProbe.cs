/*
 * Extends the base probe contract with a sensor thickness. The flux probe contract, a sibling,
 * adds pole data entity updates instead.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public interface IHydroProbe : IHydroProbeBase
    {
        PhysicalValue SensorThickness { get; }

    }
}
