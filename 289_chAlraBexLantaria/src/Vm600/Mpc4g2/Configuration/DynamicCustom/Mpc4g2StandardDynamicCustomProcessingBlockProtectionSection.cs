/*
 * Defines the protection section for the dynamic custom block on the Mpc4g2 standard device type,
 * adding no properties and persisting under
 * "Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection", chained to the parent definition.
 * It can be handed to the dynamic custom monitoring section's constructor, whose parameter takes
 * the base protection section type.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DynamicCustom;

[LocalizedDisplayName(typeof(Base), "ProtectionSection")]
public class Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection : Mpc4g2DynamicCustomProcessingBlockProtectionSection
{
    public static readonly PersistedElementDefinition<Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection> PersistanceDefinition =
        new PersistedElementDefinition<Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection>(nameof(Mpc4g2StandardDynamicCustomProcessingBlock) + "ProtectionSection", new IPropertyDefinition<Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection>[0], id => new Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection(id), Mpc4g2DynamicCustomProcessingBlockProtectionSection.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Only this constructor passes SystemRectifierProvider.FrequencyDomain.BandRms.Rms to the
    /// base; the id constructor passes nothing beyond the id.
    /// </summary>
    public Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection()
        : base(SystemRectifierProvider.FrequencyDomain.BandRms.Rms)
    {
    }

    public Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection(Guid id)
        : base(id)
    {
    }

    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        // Returns false for no arguments and true if Mpc4g2StandardDeviceType appears at any
        // position.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
    }
}
