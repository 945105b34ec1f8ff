/*
 * Defines the monitoring section for the dynamic custom block on the Mpc4g2 standard device type.
 * New instances must be given a protection section, which goes straight to the base constructor,
 * while the id constructor builds one without it. The persisted name is the block's class name
 * plus "MonitoringSection", chained to the parent definition.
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

[LocalizedDisplayName(typeof(Base), "MonitoringSection")]
public class Mpc4g2StandardDynamicCustomProcessingBlockMonitoringSection : Mpc4g2DynamicCustomProcessingBlockMonitoringSection
{
    public static readonly PersistedElementDefinition<Mpc4g2StandardDynamicCustomProcessingBlockMonitoringSection> PersistanceDefinition =
        new PersistedElementDefinition<Mpc4g2StandardDynamicCustomProcessingBlockMonitoringSection>(nameof(Mpc4g2StandardDynamicCustomProcessingBlock) + "MonitoringSection", new IPropertyDefinition<Mpc4g2StandardDynamicCustomProcessingBlockMonitoringSection>[0], id => new Mpc4g2StandardDynamicCustomProcessingBlockMonitoringSection(id), Mpc4g2DynamicCustomProcessingBlockMonitoringSection.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// With no parameterless constructor, a new section cannot be built before a protection section
    /// exists.
    /// </summary>
    public Mpc4g2StandardDynamicCustomProcessingBlockMonitoringSection(Mpc4g2DynamicCustomProcessingBlockProtectionSection protectionSection)
        : base(protectionSection)
    {
    }

    public Mpc4g2StandardDynamicCustomProcessingBlockMonitoringSection(Guid id)
        : base(id)
    {
    }

    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        // Empty argument lists return false.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
    }
}
