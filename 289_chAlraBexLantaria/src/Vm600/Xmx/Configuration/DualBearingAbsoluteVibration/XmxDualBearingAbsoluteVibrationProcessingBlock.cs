/*
 * Defines a processing block that joins two bearing absolute vibration channels into one
 * configuration node, holding them as X and Y blocks inside its monitoring section. The static
 * constructor registers a persistence definition that builds instances through the Guid
 * constructor and inherits the dual block's persisted properties. It also sets a descriptor giving
 * the block's name, family, image and node type. Activation state, contextual point names and
 * child enumeration all read the X and Y blocks from the monitoring section.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BearingAbsoluteVibration;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualBearingAbsoluteVibration
{
	public class XmxDualBearingAbsoluteVibrationProcessingBlock : XmxDualProcessingBlock
	{
		public static readonly PersistedElementDefinition<XmxDualBearingAbsoluteVibrationProcessingBlock> PersistanceDefinition;

		public static MultiChannelProcessingBlockDescriptor Descriptor;

		/// <summary>
		/// Typed view of the base monitoring section; the cast throws if the base holds a section
		/// of another type, while null passes through.
		/// </summary>
		public XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection Monitoring
		{
			get
			{
				return (XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection)base.Monitoring;
			}
			set
			{
				base.Monitoring = value;
			}
		}

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

		/// <summary>
		/// Activation combines this block's disabled flag with the state of the X block, the Y
		/// block and the parent node.
		/// </summary>
		public override ActivationState ActivationState => ConfigurationNode.DetermineActivationState(base.IsDisabled, new IConfigurationNode[] { Monitoring.XProcessingBlock, Monitoring.YProcessingBlock, Parent });

		public override Uri Image => Descriptor.Image;

		/// <summary>
		/// New blocks start with an empty monitoring section, while the Guid constructor used by
		/// the persistence factory does not create one.
		/// </summary>
		public XmxDualBearingAbsoluteVibrationProcessingBlock()
		{
			Monitoring = new XmxDualBearingAbsoluteVibrationProcessingBlockMonitoringSection();
		}

		public XmxDualBearingAbsoluteVibrationProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override IXmxMonitoringConfigurationSection GetMonitoringSection()
		{
			return Monitoring;
		}

		public override bool CanPasteChannel(ISlot destinationSlot, XmxSingleChannel channelToPaste)
		{
			// A null channel, or one without a processing block, gives false, so only bearing
			// absolute vibration channels can be pasted.
			return channelToPaste?.ProcessingBlock is XmxBearingAbsoluteVibrationProcessingBlock;
		}

		public override Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
		{
			return new Dictionary<ContextualPointName, ISinglePoint> { 
			{
				XmxConfigurationNodeTypeProvider.XProcessingBlockContextualPointName,
				Monitoring.XProcessingBlock
			}, 
			{
				XmxConfigurationNodeTypeProvider.YProcessingBlockContextualPointName,
				Monitoring.YProcessingBlock
			} };
		}

		/// <summary>
		/// Base children come first, and the monitoring section is appended last.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			children.Add(Monitoring);
		}

		static XmxDualBearingAbsoluteVibrationProcessingBlock()
		{
			// The empty property array means this definition adds no persisted properties beyond
			// those of the dual block's definition.
			PersistanceDefinition = new PersistedElementDefinition<XmxDualBearingAbsoluteVibrationProcessingBlock>("PERSISTED_ELEMENT_NAME", new ObjectDefinition.PropertyDefinition.IPropertyDefinition<XmxDualBearingAbsoluteVibrationProcessingBlock>[0], (Guid id) => new XmxDualBearingAbsoluteVibrationProcessingBlock(id), XmxDualProcessingBlock.PersistanceDefinition, null);
			Descriptor = new MultiChannelProcessingBlockDescriptor(ProcessingBlocks.DualBearingAbsoluteProcessingBlock_Name, ProcessingBlockFamilies.TwoVelocities, new Uri("pack://application:,,,/AlraBex.LANTARIA.Configuration.Development.VM600;component/AlraBex/XMx/Configuration/DualBearingAbsoluteVibrationProcessingBlock/DualBearingAbsoluteVibrationProcessingBlock_64x19.png"), XmxConfigurationNodeTypeProvider.XmxDualBearingAbsoluteVibrationProcessingBlock);
		}
	}
}
