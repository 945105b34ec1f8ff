using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualShaftAbsoluteProcessingBlock : Mpc4g2DualProcessingBlock
{
	public new static readonly PersistedElementDefinition<Mpc4g2DualShaftAbsoluteProcessingBlock> PersistanceDefinition;

	public static Dictionary<SensorFamily, MultiChannelProcessingBlockDescriptor> DescriptorsBySensorFamily;

	private SensorFamily _sensorFamily;

	public Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection Protection => GetValue<Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection>(nameof(Protection));

	public Mpc4g2DualShaftAbsoluteProcessingBlockMonitoringSection Monitoring => GetValue<Mpc4g2DualShaftAbsoluteProcessingBlockMonitoringSection>(nameof(Monitoring));

	public SensorFamily SensorFamily => _sensorFamily;

	public MultiChannelProcessingBlockDescriptor Descriptor => DescriptorsBySensorFamily[SensorFamily];

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

	public override Uri Image => Descriptor.Image;

	public override ActivationState ActivationState => DetermineActivationState(IsDisabled, Protection.XProcessingBlock, Protection.YProcessingBlock, Parent);

	protected Mpc4g2DualShaftAbsoluteProcessingBlock(SensorFamily sensorFamily)
	{
		if (!SensorFamilies.Accelerometers.Equals(sensorFamily) && !SensorFamilies.VelocitySensors.Equals(sensorFamily))
		{
			throw new NotSupportedException("Unsupported sensor family");
		}
		_sensorFamily = sensorFamily;
	}

	protected Mpc4g2DualShaftAbsoluteProcessingBlock(Guid id)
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

	public override bool CanPasteChannel(ISlot destinationSlot, Mpc4g2SingleChannel channelToPaste)
	{
		return channelToPaste?.ProcessingBlock is Mpc4g2ShaftRelativeProcessingBlock || channelToPaste?.ProcessingBlock is Mpc4g2BearingAbsoluteVibrationProcessingBlock;
	}

	public override Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
	{
		return new Dictionary<ContextualPointName, ISinglePoint>
		{
			{ Mpc4g2ConfigurationNodeTypeProvider.XProcessingBlockContextualPointName, Protection.XProcessingBlock },
			{ Mpc4g2ConfigurationNodeTypeProvider.YProcessingBlockContextualPointName, Protection.YProcessingBlock }
		};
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

	static Mpc4g2DualShaftAbsoluteProcessingBlock()
	{
		PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DualShaftAbsoluteProcessingBlock>(nameof(Mpc4g2DualShaftAbsoluteProcessingBlock), new IPropertyDefinition<Mpc4g2DualShaftAbsoluteProcessingBlock>[]
		{
			new ObjectDefinition<Mpc4g2DualShaftAbsoluteProcessingBlock, SensorFamily>(nameof(SensorFamily), pb => pb._sensorFamily, (pb, value) => pb._sensorFamily = value, true)
		}, Mpc4g2DualProcessingBlock.PersistanceDefinition);
		DescriptorsBySensorFamily = new Dictionary<SensorFamily, MultiChannelProcessingBlockDescriptor>
		{
			{ SensorFamilies.Accelerometers, new MultiChannelProcessingBlockDescriptor(ProcessingBlocks.DualShaftAbsoluteProcessingBlock_Name, ProcessingBlockFamilies.ProximityProbeAndAccelerometer, new Uri("Vm600/img/ProcessingBlocks.Mpc4/mpc4_proc_dual_shaft_absolute.svg", UriKind.Relative), Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualShaftAbsoluteProcessingBlock) },
			{ SensorFamilies.VelocitySensors, new MultiChannelProcessingBlockDescriptor(ProcessingBlocks.DualShaftAbsoluteProcessingBlock_Name, ProcessingBlockFamilies.ProximityProbeAndVelocitySensor, new Uri("Vm600/img/ProcessingBlocks.Mpc4/mpc4_proc_dual_shaft_absolute.svg", UriKind.Relative), Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualShaftAbsoluteProcessingBlock) }
		};
	}
}
