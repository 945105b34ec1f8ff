/*
 * Persistable rotor shape entity that reuses the shape behaviour of HydroShapeDataEntity. It
 * changes only three things: its node type, the type of its probe, and where its physical quantity
 * comes from.
 */
namespace ch.AlraBex.Lantaria.Configuration.Hydro;

using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

public class HydroRotorShapeDataEntity : HydroShapeDataEntity
{
    /// <summary>
    /// Adds no persisted properties of its own. The factory rebuilds an instance from a stored id,
    /// and the base shape definition is passed as its parent.
    /// </summary>
    public static readonly PersistedElementDefinition<HydroRotorShapeDataEntity> PersistanceDefinition = new(
        nameof(HydroRotorShapeDataEntity),
        new IPropertyDefinition<HydroRotorShapeDataEntity>[] { },
        id => new HydroRotorShapeDataEntity(id),
        HydroShapeDataEntity.PersistanceDefinition);

    protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.HydroRotorShape;

    /// <summary>
    /// A null source gives null. A source that is not an IAlarmsOwner makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public override PhysicalQuantity PhysicalQuantity => ((IAlarmsOwner)TypedSourceDataEntity)?.PhysicalQuantity;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public IHydroProbe Probe => (IHydroProbe)Parent;

    public HydroRotorShapeDataEntity(MeasurementTypeIdentifier measurementTypeIdentifier)
        : base(measurementTypeIdentifier) { }

    public HydroRotorShapeDataEntity(Guid id)
        : base(id) { }
}
