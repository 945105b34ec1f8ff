/*
 * Builds a SIL dual taper differential expansion channel. Both member slots from the dual
 * properties first get position single channels. A dual channel is then created by the factory
 * registered for the target slot's node type and linked to both member slots. That channel is
 * handed to a new dual taper processing block, and the dual channel is added to the target slot's
 * owner.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    using System;
    using Lantaria.Common.Configuration;
    using Lantaria.Common.Configuration.Hardware;
    using Lantaria.Common.Configuration.Hardware.Descriptor;
    using Lantaria.Common.Configuration.Slots;
    using Configuration.Mpc4g2;
    using Services.Definitions.Core;
    using Lantaria.Vm600.Mpc4g2.Configuration;
    using DualChannelFactory = ChannelFactory.DualChannelFactory;

    public class SilDifferentialExpansionDualTaperChannelFactory : SilMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DifferentialExpansionDualTaperProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            DualChannelProperties deltaProperties = (DualChannelProperties)channelProperties;
            // Both members are built as position channels by the same factory instance, X before
            // Y.
            SilPositionChannelFactory factory = new SilPositionChannelFactory();
            factory.BuildAndAssignChannel(deltaProperties.ChannelItemX.Slot, deltaProperties.ChannelItemX.Properties);
            factory.BuildAndAssignChannel(deltaProperties.ChannelItemY.Slot, deltaProperties.ChannelItemY.Properties);
            // A missing factory for the slot's node type throws NotSupportedException after both
            // members were already built.
            if (!DualChannelFactory.DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out DualChannelFactory.IDualChannelFactory dualChannelFactory))
            {
                throw new NotSupportedException();
            }
            Mpc4g2DualChannel channel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            // The slots are set before the block is created, so the channel passed to the block
            // constructor already references both member slots.
            channel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)deltaProperties.ChannelItemX.Slot;
            channel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)deltaProperties.ChannelItemY.Slot;
            channel.ProcessingBlock = new Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock(channel);
            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, channel);
        }
    }
}
