/*
 * Builds a rotor-expansion dual-taper dual channel for standard devices. Two position channels are
 * first built into the X and Y slots. The dual-channel factory for the node type then creates a
 * dual channel, which is linked to those slots, given its processing block and placed in the
 * target slot.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionDualTaper;
using System;

public class StandardRotorExpansionDualTaperChannelFactory
    : StandardMultiChannelAndProcessingFactory
{
    protected override ConfigurationNodeType SupportedConfigurationNodeType =>
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

    public override ProcessingBlockDescriptor Descriptor => Mpc4g2RotorExpansionDualTaperProcessingBlock.Descriptor;

    public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
    {
        // Throws InvalidCastException unless the caller passes DualChannelProperties.
        var dualChannelProperties = (DualChannelProperties)channelProperties;
        var channelFactory = new StandardPositionChannelFactory();
        channelFactory.BuildAndAssignChannel(dualChannelProperties.ChannelItemX.Slot, dualChannelProperties.ChannelItemX.Properties);
        channelFactory.BuildAndAssignChannel(dualChannelProperties.ChannelItemY.Slot, dualChannelProperties.ChannelItemY.Properties);

        // The X and Y channels are already assigned at this point, so a missing factory throws
        // after they were added.
        if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out IDualChannelFactory dualChannelFactory))
        {
            throw new NotSupportedException("Slot item cannot be built.");
        }
        var dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
        // Both slots must be Slot<Mpc4g2Channel>, otherwise the cast throws.
        dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)dualChannelProperties.ChannelItemX.Slot;
        dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)dualChannelProperties.ChannelItemY.Slot;
        // The block is built after both slots are set and receives the dual channel itself. The
        // channel is then added through the owner of the target slot's collection.
        dualChannel.ProcessingBlock = new Mpc4g2StandardRotorExpansionDualTaperProcessingBlock(dualChannel);
        ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);
    }
}
