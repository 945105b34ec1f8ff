/*
 * Builds a dual channel on an Mpc4g2 dual-channel slot from two member channels that are first
 * built as position channels. BuildAndAssignChannel builds the X and Y members, then gets a
 * dual-channel factory for the slot's node type. It links both member slots into the new dual
 * channel, attaches a processing block constructed from that dual channel, and adds the dual
 * channel to the node that owns the slot.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionSingleTaper;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class
        StandardDifferentialExpansionSingleTaperChannelFactory : StandardMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType =>
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DifferentialExpansionSingleTaperProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            // Throws InvalidCastException unless the caller passes DualChannelProperties, which
            // carry the X and Y slot and properties pairs.
            DualChannelProperties channelProp = (DualChannelProperties)channelProperties;
            // One position factory instance serves both members, and X is built before Y.
            StandardPositionChannelFactory standardPositionChannelFactory = new StandardPositionChannelFactory();
            standardPositionChannelFactory.BuildAndAssignChannel(channelProp.ChannelItemX.Slot, channelProp.ChannelItemX.Properties);
            standardPositionChannelFactory.BuildAndAssignChannel(channelProp.ChannelItemY.Slot, channelProp.ChannelItemY.Properties);

            IDualChannelFactory dualChannelFactory;
            // The lookup comes after both members were built, so when it fails and throws, those
            // member builds are not undone here.
            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out dualChannelFactory))
            {
                throw new NotSupportedException(string.Format(MultiChannelAndProcessingFactoryErrors.ProcessFactoryNotFoundExceptionMessageTemplate, slot.Name));
            }

            var dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)channelProp.ChannelItemX.Slot;
            dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)channelProp.ChannelItemY.Slot;

            // The X and Y slots are assigned first, so the block is constructed from a dual
            // channel whose two member slots are already set.
            dualChannel.ProcessingBlock = new Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock(dualChannel);

            var slotWithSlot = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;
            slotWithSlot.AddSlotElement(slot, dualChannel);
        }
    }
}
