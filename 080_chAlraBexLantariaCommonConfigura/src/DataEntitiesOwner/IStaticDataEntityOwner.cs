/*
 * Extends the data entity owner with a settable collection of static entities, two flags for alarm
 * capabilities, a high-pass cut-off, and queries for the display range of a given entity.
 */
using System.Diagnostics.CodeAnalysis;

using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

/// <summary>
/// This interface is a common interface for objects having static data entities.
/// </summary>
[SuppressMessage("ReSharper", "CheckNamespace")]
public interface IStaticDataEntityOwner : IDataEntityOwner
{
    LantariaObservableCollection<IDataEntity> StaticDataEntities { get; set; }

    bool IsAlarmLatchingSupported { get; }

    bool IsAlarmAdaptiveMonitoringSupported { get; }

    PhysicalValue HighPassCutOffFrequency { get; }

    PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true);

    /// <summary>
    /// Unlike the maximum, the minimum also takes a rectifier. Both methods use the AC measurement
    /// range and engineering units unless the caller passes false.
    /// </summary>
    PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true);
}
