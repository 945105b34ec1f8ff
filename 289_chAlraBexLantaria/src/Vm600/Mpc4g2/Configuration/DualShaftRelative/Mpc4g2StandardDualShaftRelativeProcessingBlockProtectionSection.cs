/*
 * Defines the protection section for the dual shaft relative block on the Mpc4g2 standard device
 * type. SetProtectionSection requires this type or a subclass, and the block's parameterless
 * constructor creates one.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftRelative;

[LocalizedDisplayName(typeof(Base), "ProtectionSection")]
public class Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection : Mpc4g2DualShaftRelativeProcessingBlockProtectionSection
{
    /// <summary>
    /// Declares no properties and persists as
    /// "Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection", chained to the parent
    /// protection section definition.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection> PersistanceDefinition =
        new PersistedElementDefinition<Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection>(nameof(Mpc4g2StandardDualShaftRelativeProcessingBlock) + "ProtectionSection", new IPropertyDefinition<Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection>[0], id => new Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection(id), Mpc4g2DualShaftRelativeProcessingBlockProtectionSection.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection()
    {
    }

    public Mpc4g2StandardDualShaftRelativeProcessingBlockProtectionSection(Guid id)
        : base(id)
    {
    }

    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        // Returns true when any argument is Mpc4g2StandardDeviceType: {Mpc4g2StandardDeviceType}
        // gives true and no arguments give false.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
    }
}
