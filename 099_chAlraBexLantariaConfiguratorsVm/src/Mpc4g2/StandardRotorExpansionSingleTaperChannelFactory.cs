/*
 * Creates a rotor-expansion single-taper dual channel. StandardPositionChannelFactory fills the X
 * and Y slots first. The dual-channel factory registered for the target slot's node type then
 * yields an Mpc4g2DualChannel, which points at those slots, gets its processing block and is added
 * to the target slot's owner.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionSingleTaper;
using System;

public class StandardRotorExpansionSingleTaperChannelFactory
    : StandardMultiChannelAndProcessingFactory
{
    /// <summary>
    /// Uses the same node type as the dual-taper factory; the two differ only in descriptor and
    /// processing block.
    /// </summary>
    protected override ConfigurationNodeType SupportedConfigurationNodeType =>
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

    public override ProcessingBlockDescriptor Descriptor => Mpc4g2RotorExpansionSingleTaperProcessingBlock.Descriptor;

    public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
    {
        // An argument that is not DualChannelProperties fails this cast.
        var dualChannelProperties = (DualChannelProperties)channelProperties;
        var channelFactory = new StandardPositionChannelFactory();
        channelFactory.BuildAndAssignChannel(dualChannelProperties.ChannelItemX.Slot, dualChannelProperties.ChannelItemX.Properties);
        channelFactory.BuildAndAssignChannel(dualChannelProperties.ChannelItemY.Slot, dualChannelProperties.ChannelItemY.Properties);

        // If this throws, the X and Y channels built above stay assigned.
        if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out IDualChannelFactory dualChannelFactory))
        {
            throw new NotSupportedException("Slot item cannot be built.");
        }
        var dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
        dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)dualChannelProperties.ChannelItemX.Slot;
        dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)dualChannelProperties.ChannelItemY.Slot;
        // Created after the X and Y slots are set, and passed the dual channel.
        dualChannel.ProcessingBlock = new Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock(dualChannel);
        ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);
    }
}
