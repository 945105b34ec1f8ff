/*
 * Describes a dual processing block built from an X and a Y single processing block, and registers
 * its persistence and descriptor metadata. Monitoring is held by the base class and read back as
 * this block's own section type. Activation, contextual point names and child nodes come from the
 * X and Y entries of that section. Paste checks let a single channel into the X or Y slot only
 * when the block in the opposite slot is a compatible type.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public class XmxDualShaftAbsoluteVibrationProcessingBlock : XmxDualProcessingBlock
    {
        /// <summary>
        /// The getter casts whatever the base holds, so a section of another type there makes the
        /// cast throw InvalidCastException.
        /// </summary>
        public new XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection Monitoring
        {
            get => (XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection)base.Monitoring;
            set => base.Monitoring = value;
        }

        /// <summary>
        /// No properties of its own are declared; the factory rebuilds a block from a stored id,
        /// and the dual base block's definition is passed along.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxDualShaftAbsoluteVibrationProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<XmxDualShaftAbsoluteVibrationProcessingBlock>(
            "Xmx_DualShaftAbsoluteVibrationProcessingBlockDescriptor",
            new IPropertyDefinition<XmxDualShaftAbsoluteVibrationProcessingBlock>[0],
            id => new XmxDualShaftAbsoluteVibrationProcessingBlock(id), XmxDualProcessingBlock.PersistanceDefinition, null);
        public static ProcessingBlockDescriptor Descriptor = new MultiChannelProcessingBlockDescriptor(
            ProcessingBlocks.DualShaftAbsoluteProcessingBlock_Name,
            ProcessingBlockFamilies.ProximityProbeAndVelocitySensor,
            new Uri("pack://application:,,,/ch.AlraBex.Lantaria.Vm600;component/Xmx/Configuration/Resources/DualProcessingBlock.png"),
            XmxConfigurationNodeTypeProvider.XmxDualShaftAbsoluteVibrationProcessingBlock);

        /// <summary>
        /// Only this constructor assigns a monitoring section here; the Guid constructor leaves
        /// Monitoring to the base.
        /// </summary>
        public XmxDualShaftAbsoluteVibrationProcessingBlock() => Monitoring = new XmxDualShaftAbsoluteVibrationProcessingBlockMonitoringSection();

        public XmxDualShaftAbsoluteVibrationProcessingBlock(Guid id) : base(id)
        {
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

        public override ActivationState ActivationState
        {
            get
            {
                // The result depends on the disabled flag, both X and Y blocks and the parent, so
                // a change to any of them can change the state.
                return DetermineActivationState(
                    IsDisabled,
                    Monitoring.XProcessingBlock,
                    Monitoring.YProcessingBlock,
                    this.Parent);
            }
        }

        public override Uri Image => Descriptor.Image;

        public override IXmxMonitoringConfigurationSection GetMonitoringSection() => Monitoring;

        public override bool CanPasteChannel(ISlot destinationSlot, XmxSingleChannel channelToPaste)
        {
            // Rejects a slot that is not a Slot<XmxChannel>, a null channel, or a channel whose
            // block does not implement the shaft-absolute single-channel interface.
            if (!(destinationSlot is Slot<XmxChannel> destinationBlockSlot) || channelToPaste is null || !(channelToPaste.ProcessingBlock is IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock))
                return false;

            // Both slots are null when the channel is not an XmxDualChannel, so neither comparison
            // below matches and the result is false.
            Slot<XmxChannel> xSlot = ((Monitoring.ProcessingBlock.Channel as XmxDualChannel)?.XSingleChannelSlot);
            Slot<XmxChannel> ySlot = ((Monitoring.ProcessingBlock.Channel as XmxDualChannel)?.YSingleChannelSlot);

            // Pasting into X is judged by what occupies Y, and pasting into Y by what occupies X.
            return (destinationBlockSlot == xSlot) ? IsProcessingBlockTypeAllowed(ySlot, ((ConfigurationNodeBase)channelToPaste.ProcessingBlock)?.Type)
                : (destinationBlockSlot == ySlot) ? IsProcessingBlockTypeAllowed(xSlot, ((ConfigurationNodeBase)channelToPaste.ProcessingBlock)?.Type)
                : false;
        }

        /// <summary>
        /// A new dictionary is built on each call, so later changes to X or Y show up in the next
        /// result.
        /// </summary>
        public override Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary() => new Dictionary<ContextualPointName, ISinglePoint>
        {
            { XmxConfigurationNodeTypeProvider.XProcessingBlockContextualPointName, Monitoring.XProcessingBlock },
            { XmxConfigurationNodeTypeProvider.YProcessingBlockContextualPointName, Monitoring.YProcessingBlock }
        };

        protected override void GetChildren(List<Lantaria.Common.Configuration.IConfigurationNode> children)
        {
            base.GetChildren(children);

            // Monitoring is added after the base children, so it comes last in the list.
            children.Add(Monitoring);
        }

        /// <summary>
        /// An empty opposite slot allows any type. Bearing-absolute in the opposite slot allows
        /// only shaft-relative, and shaft-relative allows only bearing-absolute. Any other occupant
        /// type returns false, so X holding bearing-absolute and a bearing-absolute paste into Y is
        /// refused.
        /// </summary>
        private static bool IsProcessingBlockTypeAllowed(Slot<XmxChannel> slot, Lantaria.Common.Configuration.ConfigurationNodeType channelToPasteProcessingBlockType)
        {
            if (slot.IsSlotEmpty)
                return true;

            if (slot.Object.ProcessingBlock.Type.Equals(XmxConfigurationNodeTypeProvider.XmxBearingAbsoluteVibrationProcessingBlock))
                return channelToPasteProcessingBlockType.Equals(XmxConfigurationNodeTypeProvider.XmxShaftRelativeProcessingBlock);
            else
                return slot.Object.ProcessingBlock.Type.Equals(XmxConfigurationNodeTypeProvider.XmxShaftRelativeProcessingBlock) && channelToPasteProcessingBlockType.Equals(XmxConfigurationNodeTypeProvider.XmxBearingAbsoluteVibrationProcessingBlock);
        }
    }
}
