/*
 * Builds a dual rotor expansion collar channel on an Mpc4g2 dual-channel slot, first building the
 * X and Y members as position channels. BuildAndAssignChannel then gets a dual-channel factory for
 * the slot's node type and links both member slots into the new dual channel. It then attaches a
 * rotor expansion collar processing block constructed from that dual channel and adds the dual
 * channel to the slot's owning node.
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
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualRotorExpansionCollar;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
	public class StandardDualRotorExpansionCollarChannelFactory : StandardMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType =>
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DualRotorExpansionCollarProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            // Throws InvalidCastException unless the properties are DualChannelProperties holding
            // the X and Y slot and properties pairs.
            DualChannelProperties channelProp = (DualChannelProperties)channelProperties;
            // One position factory instance builds both members, X first.
            StandardPositionChannelFactory standardPositionChannelFactory = new StandardPositionChannelFactory();
            standardPositionChannelFactory.BuildAndAssignChannel(channelProp.ChannelItemX.Slot, channelProp.ChannelItemX.Properties);
            standardPositionChannelFactory.BuildAndAssignChannel(channelProp.ChannelItemY.Slot, channelProp.ChannelItemY.Properties);

            IDualChannelFactory dualChannelFactory;
            // When no factory exists for the slot's node type, NotSupportedException names the
            // slot; both members were already built at that point.
            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out dualChannelFactory))
            {
                throw new NotSupportedException(string.Format(MultiChannelAndProcessingFactoryErrors.ProcessFactoryNotFoundExceptionMessageTemplate, slot.Name));
            }

            var dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)channelProp.ChannelItemX.Slot;
            dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)channelProp.ChannelItemY.Slot;

            // Constructed only after both member slots are assigned, so the block sees a dual
            // channel with X and Y in place.
            dualChannel.ProcessingBlock = new Mpc4g2StandardDualRotorExpansionCollarProcessingBlock(dualChannel);

            var slotWithSlot = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;
            slotWithSlot.AddSlotElement(slot, dualChannel);
        }
    }
}
