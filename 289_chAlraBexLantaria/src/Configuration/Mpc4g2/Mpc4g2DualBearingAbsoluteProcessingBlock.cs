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

public abstract class Mpc4g2DualBearingAbsoluteProcessingBlock : Mpc4g2DualProcessingBlock
{
	public new static readonly PersistedElementDefinition<Mpc4g2DualBearingAbsoluteProcessingBlock> PersistanceDefinition;

	public static Dictionary<SensorFamily, MultiChannelProcessingBlockDescriptor> DescriptorsBySensorFamily;

	private SensorFamily _sensorFamily;

	public Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection Protection => GetValue<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection>(nameof(Protection));

	public Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection Monitoring => GetValue<Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection>(nameof(Monitoring));

	public SensorFamily SensorFamily => _sensorFamily;

	public MultiChannelProcessingBlockDescriptor Descriptor => DescriptorsBySensorFamily[SensorFamily];

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

	public override Uri Image => Descriptor.Image;

	public override ActivationState ActivationState => DetermineActivationState(IsDisabled, Protection.XProcessingBlock, Protection.YProcessingBlock, Parent);

	protected Mpc4g2DualBearingAbsoluteProcessingBlock(SensorFamily sensorFamily)
	{
		if (!SensorFamilies.Accelerometers.Equals(sensorFamily) && !SensorFamilies.VelocitySensors.Equals(sensorFamily))
		{
			throw new NotSupportedException("Unsupported sensor family");
		}
		_sensorFamily = sensorFamily;
	}

	protected Mpc4g2DualBearingAbsoluteProcessingBlock(Guid id)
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
		return channelToPaste?.ProcessingBlock is Mpc4g2BearingAbsoluteVibrationProcessingBlock bearingBlock && bearingBlock.SensorFamily.Equals(SensorFamily);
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

	static Mpc4g2DualBearingAbsoluteProcessingBlock()
	{
		PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DualBearingAbsoluteProcessingBlock>(nameof(Mpc4g2DualBearingAbsoluteProcessingBlock), new IPropertyDefinition<Mpc4g2DualBearingAbsoluteProcessingBlock>[]
		{
			new ObjectDefinition<Mpc4g2DualBearingAbsoluteProcessingBlock, SensorFamily>(nameof(SensorFamily), pb => pb._sensorFamily, (pb, value) => pb._sensorFamily = value, true)
		}, Mpc4g2DualProcessingBlock.PersistanceDefinition);
		DescriptorsBySensorFamily = new Dictionary<SensorFamily, MultiChannelProcessingBlockDescriptor>
		{
			{ SensorFamilies.Accelerometers, new MultiChannelProcessingBlockDescriptor(ProcessingBlocks.DualBearingAbsoluteProcessingBlock_Name, ProcessingBlockFamilies.TwoAccelerometers, new Uri("Vm600/img/ProcessingBlocks.Mpc4/mpc4_proc_dual_bearing_absolute.svg", UriKind.Relative), Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualBearingAbsoluteProcessingBlock) },
			{ SensorFamilies.VelocitySensors, new MultiChannelProcessingBlockDescriptor(ProcessingBlocks.DualBearingAbsoluteProcessingBlock_Name, ProcessingBlockFamilies.TwoVelocities, new Uri("Vm600/img/ProcessingBlocks.Mpc4/mpc4_proc_dual_bearing_absolute.svg", UriKind.Relative), Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualBearingAbsoluteProcessingBlock) }
		};
	}
}
