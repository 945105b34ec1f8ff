/*
 * Abstract base for generic static data entities with two Cartesian components. It reports the
 * Cartesian data type and its own configuration node type, and leaves the X and Y display ranges
 * to subclasses. The phase range is fixed at 0 to 360 degrees in the angle quantity. Its
 * persistence definition, named "Generic2DVector", adds no properties of its own and builds on the
 * static entity definition.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Generic;

public abstract class GenericCartesianPairDataEntity :
    GenericStaticDataEntity, IVectorDataEntity
{
    /// <summary>
    /// Assigned once in the static constructor and returned by ElementDefinition, so persistence of
    /// any subclass resolves to this definition unless the subclass overrides ElementDefinition.
    /// </summary>
    public static readonly PersistedElementDefinition<GenericCartesianPairDataEntity> PersistanceDefinition;

    protected override ConfigurationNodeType NodeType =>
        GenericConfigurationNodeTypeProvider.GenericCartesianPairDataEntity;

    public abstract PhysicalValue XMaxFullDisplayValue { get; }

    public abstract PhysicalValue XMinFullDisplayValue { get; }

    public abstract PhysicalValue YMaxFullDisplayValue { get; }

    public abstract PhysicalValue YMinFullDisplayValue { get; }

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override DataType DataType => DataType.Cartesian;

    public ch.AlraBex.Lantaria.Rectifier PhasePreferredRectifier { get; }

    public ch.AlraBex.Lantaria.Rectifier PhaseMeasuredDataRectifier { get; }

    public PhysicalQuantity PhasePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Angle;

    /// <summary>
    /// Phase bounds do not depend on the subclass: every instance starts at 0 to 360 degrees, and
    /// neither property has a setter.
    /// </summary>
    public PhysicalValue PhaseMaxFullDisplayValue { get; } = new PhysicalValue(360f, SystemUnitsProvider.Units.Degree);

    public PhysicalValue PhaseMinFullDisplayValue { get; } = new PhysicalValue(0f, SystemUnitsProvider.Units.Degree);

    protected GenericCartesianPairDataEntity()
    {
    }

    protected GenericCartesianPairDataEntity(Guid id)
        : base(id)
    {
    }

    static GenericCartesianPairDataEntity()
    {
        // The empty property array means this level stores nothing extra;
        // GenericStaticDataEntity's definition is passed as the parent definition.
        PersistanceDefinition =
            new PersistedElementDefinition<GenericCartesianPairDataEntity>("Generic2DVector",
                new IPropertyDefinition<GenericCartesianPairDataEntity>[0],
                GenericStaticDataEntity.PersistanceDefinition);
    }
}
