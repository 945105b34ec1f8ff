using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2CombustionDynamicsProcessingBlock : Mpc4g2SingleProcessingBlock
{
	public new static readonly PersistedElementDefinition<Mpc4g2CombustionDynamicsProcessingBlock> PersistanceDefinition;

	public static SingleChannelProcessingBlockDescriptor Descriptor;

	private SensorFamily _sensorFamily;

	public Mpc4g2CombustionDynamicsProcessingBlockProtectionSection Protection => GetValue<Mpc4g2CombustionDynamicsProcessingBlockProtectionSection>(nameof(Protection));

	public Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection Monitoring => GetValue<Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection>(nameof(Monitoring));

	public override SensorFamily SensorFamily => _sensorFamily;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

	public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.None;

	public override IMpc4g2InputChannel InputChannel => ((Mpc4g2SingleChannel)Channel)?.InputChannel;

	public PhysicalQuantity PhysicalQuantity => InputChannel?.PhysicalQuantity;

	public override Uri Image { get; } = Descriptor.Image;

	public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

	protected Mpc4g2CombustionDynamicsProcessingBlock(SensorFamily sensorFamily)
	{
		if (!SensorFamilies.PressureSensors.Equals(sensorFamily))
		{
			throw new NotSupportedException("Unsupported sensor family");
		}
		_sensorFamily = sensorFamily;
	}

	protected Mpc4g2CombustionDynamicsProcessingBlock(Guid id)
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

	static Mpc4g2CombustionDynamicsProcessingBlock()
	{
		PersistanceDefinition = new PersistedElementDefinition<Mpc4g2CombustionDynamicsProcessingBlock>(nameof(Mpc4g2CombustionDynamicsProcessingBlock), new IPropertyDefinition<Mpc4g2CombustionDynamicsProcessingBlock>[]
		{
			new ObjectDefinition<Mpc4g2CombustionDynamicsProcessingBlock, SensorFamily>(nameof(SensorFamily), pb => pb._sensorFamily, (pb, value) => pb._sensorFamily = value, true)
		}, Mpc4g2SingleProcessingBlock.PersistanceDefinition);
		Descriptor = new SingleChannelProcessingBlockDescriptor(ProcessingBlocks.CombustionDynamics_Name, ProcessingBlockFamilies.PressureSensor, new Uri("Vm600/img/ProcessingBlocks.Mpc4/mpc4_proc_combustion_dynamics.svg", UriKind.Relative), SignalCoupling.Ac, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2CombustionDynamicsProcessingBlock, true);
	}
}
