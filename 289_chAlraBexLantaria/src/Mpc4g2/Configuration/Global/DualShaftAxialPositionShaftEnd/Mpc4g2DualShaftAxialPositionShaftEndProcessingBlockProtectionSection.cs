/*
 * Defines the protection section type used by the dual shaft-end axial position block. It adds no
 * persisted properties and inherits every stored value from the dual axial position protection
 * section base through the chained persistence definition. Its own role is to report a distinct
 * configuration node type and element definition, so the framework can tell this section apart
 * from the other axial position variants.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DualShaftAxialPositionShaftEnd;

public abstract class Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection : Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase
{
    public static readonly PersistedElementDefinition<Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection>(
        "Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection",
        Array.Empty<ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection>>(),
        Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase.PersistanceDefinition);

    /// <summary>
    /// This value lets node-type based lookups choose the shaft-end variant instead of the shared
    /// base section.
    /// </summary>
    protected override ConfigurationNodeType NodeType
    {
        get { return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection; }
    }

    protected Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection()
    {
    }

    protected Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection(Guid id) : base(id)
    {
    }

    public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }
}
