/*
 * Defines the shaft-relative processing block: a DC-coupled, proximity-probe-family block that
 * allows every sensor position and owns a typed monitoring section. The static constructor builds
 * the persistence definition and the descriptor once, before any instance exists. Each instance
 * then copies its image and coupling from that descriptor. The parameterless constructor gives the
 * block a new monitoring section; the id constructor, which the persistence factory uses, leaves
 * the section to the base class.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;

public class XmxShaftRelativeProcessingBlock : XmxDynamicWithProcessingsProcessingBlock, IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock, ISinglePoint, ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IProcessingBlockWithDifferentAcDcPhysicalQuantities
{
	public static readonly PersistedElementDefinition<XmxShaftRelativeProcessingBlock> PersistanceDefinition;

	public static SingleChannelProcessingBlockDescriptor Descriptor;

	/// <summary>
	/// Typed view of the inherited monitoring section. The cast lets null through but throws
	/// InvalidCastException if the base holds a section of another type.
	/// </summary>
	public new XmxShaftRelativeProcessingBlockMonitoringSection Monitoring
	{
		get
		{
			return (XmxShaftRelativeProcessingBlockMonitoringSection)base.Monitoring;
		}
		set
		{
			base.Monitoring = value;
		}
	}

	/// <summary>
	/// Explicit interface member that hands out the same typed section. This works because the
	/// section class implements the interface's monitoring-section type.
	/// </summary>
	IXmxShaftAbsoluteVibrationSingleChannelMonitoringSection IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock.Monitoring => Monitoring;

	public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.All;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

	/// <summary>
	/// Initialized once per instance from the static Descriptor, so it does not follow later
	/// reassignment of Descriptor.
	/// </summary>
	public override Uri Image { get; } = Descriptor.Image;

	public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

	/// <summary>
	/// Null when no input channel is set; otherwise the channel's own quantity. The DC quantity of
	/// the standard processing is fixed to gap instead.
	/// </summary>
	public PhysicalQuantity PhysicalQuantity => ((IInputChannel)InputChannel)?.PhysicalQuantity;

	public XmxShaftRelativeProcessingBlock()
	{
		Monitoring = new XmxShaftRelativeProcessingBlockMonitoringSection();
	}

	public XmxShaftRelativeProcessingBlock(Guid id)
		: base(id)
	{
	}

	public override IXmxMonitoringConfigurationSection GetMonitoringSection()
	{
		return Monitoring;
	}

	/// <summary>
	/// The base class's children come first, and the monitoring section is appended after them.
	/// </summary>
	protected override void GetChildren(List<IConfigurationNode> children)
	{
		base.GetChildren(children);
		children.Add(Monitoring);
	}

	/// <summary>
	/// Explicit IPoint implementation that forwards to the inherited GetEntities.
	/// </summary>
	Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
	{
		return base.GetEntities<TEntity>();
	}

	static XmxShaftRelativeProcessingBlock()
	{
		PersistanceDefinition = new PersistedElementDefinition<XmxShaftRelativeProcessingBlock>("3fd71fc3-4bfb-4801-8bee-25cccbf82c4c", Array.Empty<IPropertyDefinition<XmxShaftRelativeProcessingBlock>>(), (Guid id) => new XmxShaftRelativeProcessingBlock(id), XmxDynamicWithProcessingsProcessingBlock.PersistanceDefinition);
		// The arguments are the localized name, the proximity-probe family, the module image
		// resource, DC coupling, the node type and a trailing flag.
		Descriptor = new SingleChannelProcessingBlockDescriptor(Localization.Packages.Vm600.ProcessingBlocks.ShaftRelativeProcessingBlock_Name, ProcessingBlockFamilies.ProximityProbe, new Uri("/Lantaria.Vm600.Module;component/Resources/IMAGES/ModuleTemplate/XmxShaftRelativeProcessingBlock.isf?Version=6.38.0.56295"), SignalCoupling.Dc, XmxConfigurationNodeTypeProvider.XmxShaftRelativeProcessingBlock, true);
	}
}
