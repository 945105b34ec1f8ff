/*
 * Defines the protection section that the axial position shaft end block creates in its
 * parameterless constructor, limited to the Mpc4g2 standard device type. It carries no properties
 * of its own and persists under the owning block's class name with "ProtectionSection" appended,
 * chained to the parent section definition.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DualShaftAxialPositionShaftEnd;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionShaftEnd;

[LocalizedDisplayName(typeof(Base), "ProtectionSection")]
public class Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlockProtectionSection : Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection
{
    /// <summary>
    /// The element name resolves to
    /// "Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlockProtectionSection", the same
    /// text as this class's own name.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlockProtectionSection> PersistanceDefinition =
        new PersistedElementDefinition<Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlockProtectionSection>(nameof(Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock) + "ProtectionSection", new IPropertyDefinition<Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlockProtectionSection>[0],
            id => new Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlockProtectionSection(id), Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlockProtectionSection()
    {
    }

    public Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlockProtectionSection(Guid id)
        : base(id)
    {
    }

    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        // True only when the given device types include Mpc4g2StandardDeviceType; an empty
        // argument list yields false.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
    }
}
