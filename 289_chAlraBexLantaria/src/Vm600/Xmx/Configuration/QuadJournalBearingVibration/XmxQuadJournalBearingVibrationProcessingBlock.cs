/*
 * Configures a quad-channel journal bearing vibration block that is hidden in every view. Its
 * behaviour comes from three dual-channel blocks referenced by its monitoring section. Activation
 * state is derived from those dual blocks and the parent node. Contextual point names map to the
 * single blocks inside the two dual absolute blocks. Paste checks pair slot A with B and C with D,
 * and they allow a paste only when the partner slot is empty or holds the complementary channel
 * type.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.QuadJournalBearingVibration
{
	public class XmxQuadJournalBearingVibrationProcessingBlock : XmxQuadProcessingBlock
	{
		public static readonly PersistedElementDefinition<XmxQuadJournalBearingVibrationProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<XmxQuadJournalBearingVibrationProcessingBlock>(nameof(XmxQuadJournalBearingVibrationProcessingBlock), new IPropertyDefinition<XmxQuadJournalBearingVibrationProcessingBlock>[0], (Guid id) => new XmxQuadJournalBearingVibrationProcessingBlock(id), XmxQuadProcessingBlock.PersistanceDefinition, null);

		/// <summary>
		/// The field is not readonly. Image and ProcessingBlockDescriptor read it on each access,
		/// so a reassignment is seen by every instance.
		/// </summary>
		public static MultiChannelProcessingBlockDescriptor Descriptor = new MultiChannelProcessingBlockDescriptor(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks.QuadJournalBearingVibrationProcessingBlock_Name, ProcessingBlockFamilies.QuadProximityProbesAndVelocitySensors, new Uri("/Vm600;component/Images/QuadJournalBearingVibration.png"), XmxConfigurationNodeTypeProvider.XmxQuadJournalBearingVibrationProcessingBlock);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

		public XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection Monitoring
		{
			get
			{
				return (XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection)base.Monitoring;
			}
			set
			{
				base.Monitoring = value;
			}
		}

		/// <summary>
		/// Combines this block's own disabled flag with the states of the three dual blocks and the
		/// parent node. How they are merged is up to DetermineActivationState.
		/// </summary>
		public override ActivationState ActivationState
		{
			get
			{
				// The array may hold nulls when the section has not resolved a dual block.
				// Monitoring itself must be set, or this getter throws NullReferenceException.
				IConfigurationNode[] nodesToCheck = new IConfigurationNode[4]
				{
					Monitoring.XDualShaftAbsoluteVibrationProcessingBlock,
					Monitoring.YDualShaftAbsoluteVibrationProcessingBlock,
					Monitoring.XyDualShaftRelativeVibrationProcessingBlock,
					base.Parent
				};
				return ConfigurationNode.DetermineActivationState(base.IsDisabled, nodesToCheck);
			}
		}

		public override Uri Image => Descriptor.Image;

		/// <summary>
		/// Returns true for every view, whatever the argument.
		/// </summary>
		public override bool IsHidden(ConfigurationView view)
		{
			return true;
		}

		public XmxQuadJournalBearingVibrationProcessingBlock()
		{
			Monitoring = new XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection();
		}

		public XmxQuadJournalBearingVibrationProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override IXmxMonitoringConfigurationSection GetMonitoringSection()
		{
			return Monitoring;
		}

		/// <summary>
		/// Only a channel whose block is a shaft absolute vibration single block can be pasted, and
		/// only into one of the four single slots. The target slot is then checked against its
		/// partner slot, A against B and C against D.
		/// </summary>
		public override bool CanPasteChannel(ISlot destinationSlot, XmxSingleChannel channelToPaste)
		{
			Slot<XmxChannel> destination = destinationSlot as Slot<XmxChannel>;
			// The hard cast requires the owning channel to be a quad channel; any other channel
			// type throws InvalidCastException. A destination that is not a Slot<XmxChannel>
			// becomes null and ends at false.
			XmxQuadChannel xmxQuadChannel = (XmxQuadChannel)Monitoring.ProcessingBlock.Channel;
			Slot<XmxChannel> singleChannelSlotA = xmxQuadChannel.SingleChannelSlotA;
			Slot<XmxChannel> singleChannelSlotB = xmxQuadChannel.SingleChannelSlotB;
			Slot<XmxChannel> singleChannelSlotC = xmxQuadChannel.SingleChannelSlotC;
			Slot<XmxChannel> singleChannelSlotD = xmxQuadChannel.SingleChannelSlotD;
			// A null channel, a slot of another type, a block of another kind, or a slot that
			// matches none of the four all return false.
			if (channelToPaste != null && destination != null && channelToPaste.ProcessingBlock is IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock)
			{
				// Example: if B holds a bearing absolute block, pasting a shaft relative channel
				// into A returns true and pasting a second bearing absolute returns false. An
				// empty B accepts either type.
				if (destination == singleChannelSlotA)
				{
					return IsProcessingBlockTypeAllowed(singleChannelSlotB, channelToPaste.ProcessingBlock?.Type);
				}
				if (destination == singleChannelSlotB)
				{
					return IsProcessingBlockTypeAllowed(singleChannelSlotA, channelToPaste.ProcessingBlock?.Type);
				}
				if (destination == singleChannelSlotC)
				{
					return IsProcessingBlockTypeAllowed(singleChannelSlotD, channelToPaste.ProcessingBlock?.Type);
				}
				if (destination == singleChannelSlotD)
				{
					return IsProcessingBlockTypeAllowed(singleChannelSlotC, channelToPaste.ProcessingBlock?.Type);
				}
			}
			return false;
		}

		/// <summary>
		/// Each dual absolute block contributes two entries. Its X single block is named as the
		/// shaft relative point and its Y single block as the bearing absolute point. Both dual
		/// blocks must be set, or the member access throws NullReferenceException.
		/// </summary>
		public override Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
		{
			return new Dictionary<ContextualPointName, ISinglePoint>
			{
				{
					XmxConfigurationNodeTypeProvider.XShaftRelativeVibrationProcessingBlockContextualPointName,
					Monitoring.XDualShaftAbsoluteVibrationProcessingBlock.Monitoring.XProcessingBlock
				},
				{
					XmxConfigurationNodeTypeProvider.XBearingAbsoluteVibrationProcessingBlockContextualPointName,
					Monitoring.XDualShaftAbsoluteVibrationProcessingBlock.Monitoring.YProcessingBlock
				},
				{
					XmxConfigurationNodeTypeProvider.YShaftRelativeVibrationProcessingBlockContextualPointName,
					Monitoring.YDualShaftAbsoluteVibrationProcessingBlock.Monitoring.XProcessingBlock
				},
				{
					XmxConfigurationNodeTypeProvider.YBearingAbsoluteVibrationProcessingBlockContextualPointName,
					Monitoring.YDualShaftAbsoluteVibrationProcessingBlock.Monitoring.YProcessingBlock
				}
			};
		}

		/// <summary>
		/// Chooses the localised default name by which of the three section members the argument
		/// equals. object.Equals accepts null on either side, and an unrelated block gets an empty
		/// string.
		/// </summary>
		public override string GetDualChannelDefaultName(XmxDualProcessingBlock dualProcessingBlock)
		{
			if (object.Equals(Monitoring.XDualShaftAbsoluteVibrationProcessingBlock, dualProcessingBlock))
			{
				return ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks.XDualShaftAbsoluteVibrationProcessingBlock_Name;
			}
			if (object.Equals(Monitoring.YDualShaftAbsoluteVibrationProcessingBlock, dualProcessingBlock))
			{
				return ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks.YDualShaftAbsoluteVibrationProcessingBlock_Name;
			}
			if (object.Equals(Monitoring.XyDualShaftRelativeVibrationProcessingBlock, dualProcessingBlock))
			{
				return ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks.DualShaftRelativeProcessingBlock_Name;
			}
			return string.Empty;
		}

		/// <summary>
		/// Adds the monitoring section after the base children.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			children.Add(Monitoring);
		}

		/// <summary>
		/// Returns true when the partner slot is empty. Otherwise the partner's type decides: a
		/// bearing absolute partner requires the incoming type to be shaft relative, and a shaft
		/// relative partner requires bearing absolute. A partner of any other type rejects the
		/// paste. When the slot is not empty, its object and that object's processing block must be
		/// non-null.
		/// </summary>
		private static bool IsProcessingBlockTypeAllowed(Slot<XmxChannel> slot, ConfigurationNodeType channelToPasteProcessingBlockType)
		{
			if (slot.IsSlotEmpty)
			{
				return true;
			}
			if (slot.Object.ProcessingBlock.Type.Equals(XmxConfigurationNodeTypeProvider.XmxBearingAbsoluteVibrationProcessingBlock))
			{
				return channelToPasteProcessingBlockType.Equals(XmxConfigurationNodeTypeProvider.XmxShaftRelativeProcessingBlock);
			}
			if (slot.Object.ProcessingBlock.Type.Equals(XmxConfigurationNodeTypeProvider.XmxShaftRelativeProcessingBlock))
			{
				return channelToPasteProcessingBlockType.Equals(XmxConfigurationNodeTypeProvider.XmxBearingAbsoluteVibrationProcessingBlock);
			}
			return false;
		}
	}
}
