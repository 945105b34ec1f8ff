/*
 * Defines what hydro probes share: source waveform, angular sensor location, owned hydro data
 * entities and a shape entity. Through IPoleGapGroupOwner each probe also holds a pole gap group
 * and is a hydro data entity parent.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public interface IHydroProbeBase : IPoleGapGroupOwner
    {
        IWaveformDataEntity Waveform { get; }

        AngleValue SensorLocation { get; }

        ItemCollection<HydroDataEntity> HydroDataEntities { get; }

        HydroShapeDataEntity HydroShapeDataEntity { get; }

        IEnumerable<HydroDataEntity> GetProbeEntities();
    }
}
