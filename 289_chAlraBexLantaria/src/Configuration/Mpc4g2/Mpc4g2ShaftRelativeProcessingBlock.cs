using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2ShaftRelativeProcessingBlock : Mpc4g2SingleProcessingBlock
{
	public new static readonly PersistedElementDefinition<Mpc4g2ShaftRelativeProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2ShaftRelativeProcessingBlock>(nameof(Mpc4g2ShaftRelativeProcessingBlock), new IPropertyDefinition<Mpc4g2ShaftRelativeProcessingBlock>[0], Mpc4g2SingleProcessingBlock.PersistanceDefinition, null);

	public static SingleChannelProcessingBlockDescriptor Descriptor = new SingleChannelProcessingBlockDescriptor(Localization.Packages.Vm600.ProcessingBlocks.ShaftRelativeProcessingBlock_Name, ProcessingBlockFamilies.ProximityProbe, new Uri("Vm600/img/ProcessingBlocks.Mpc4/mpc4_proc_shaft_relative.svg", UriKind.Relative), SignalCoupling.Ac, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2ShaftRelativeProcessingBlock, true);

	public Mpc4g2ShaftRelativeProcessingBlockProtectionSection Protection => GetValue<Mpc4g2ShaftRelativeProcessingBlockProtectionSection>("Protection");

	public Mpc4g2ShaftRelativeProcessingBlockMonitoringSection Monitoring => GetValue<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection>("Monitoring");

	public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.Radial;

	public override Uri Image { get; } = Descriptor.Image;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

	public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

	public override IMpc4g2InputChannel InputChannel => ((Mpc4g2SingleChannel)Channel)?.InputChannel;

	public PhysicalQuantity PhysicalQuantity => InputChannel?.PhysicalQuantity;

	protected Mpc4g2ShaftRelativeProcessingBlock()
	{
	}

	protected Mpc4g2ShaftRelativeProcessingBlock(Guid id)
		: base(id)
	{
	}

	public override IMpc4g2ProtectionConfigurationSection GetProtectionSection()
	{
		return Protection;
	}

	public override IMpc4g2MonitoringConfigurationSection GetMonitoringSection()
	{
		return Monitoring;
	}

	protected override void GetChildren(List<IConfigurationNode> children)
	{
		base.GetChildren(children);
		children.Add(Protection);
		if (Monitoring != null)
		{
			children.Add(Monitoring);
		}
	}
}
