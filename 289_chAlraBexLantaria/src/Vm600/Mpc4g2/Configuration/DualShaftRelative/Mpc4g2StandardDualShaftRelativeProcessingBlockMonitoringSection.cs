/*
 * Defines the monitoring section owned by the dual shaft relative block, matched to the Mpc4g2
 * standard device type. It adds no properties. Its persisted element name is the block's class
 * name plus "MonitoringSection", which equals this class's own name. Its definition chains to the
 * parent monitoring section definition.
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

[LocalizedDisplayName(typeof(Base), "MonitoringSection")]
public class Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection : Mpc4g2DualShaftRelativeProcessingBlockMonitoringSection
{
    public static readonly PersistedElementDefinition<Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection> PersistanceDefinition =
        new PersistedElementDefinition<Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection>(nameof(Mpc4g2StandardDualShaftRelativeProcessingBlock) + "MonitoringSection", new IPropertyDefinition<Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection>[0], id => new Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection(id), Mpc4g2DualShaftRelativeProcessingBlockMonitoringSection.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The block's parameterless constructor does not call this, so a new block starts without a
    /// monitoring section.
    /// </summary>
    public Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection()
    {
    }

    public Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection(Guid id)
        : base(id)
    {
    }

    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        // An empty device list returns false; a duplicate entry changes nothing.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
    }
}
