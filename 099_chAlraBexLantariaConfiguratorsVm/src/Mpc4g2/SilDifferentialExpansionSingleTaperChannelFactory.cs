/*
 * Builds a SIL single taper differential expansion channel on a dual channel node. Both member
 * slots first receive position single channels. A dual channel is then created by the factory
 * registered for the target slot's node type and set to reference both member slots. That channel
 * is given to a new single taper processing block before being added to the target slot's owner.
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

    public class SilDifferentialExpansionSingleTaperChannelFactory : SilMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DifferentialExpansionSingleTaperProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            DualChannelProperties deltaProperties = (DualChannelProperties)channelProperties;
            // Position channels are built for X and then Y with one shared factory instance.
            SilPositionChannelFactory factory = new SilPositionChannelFactory();
            factory.BuildAndAssignChannel(deltaProperties.ChannelItemX.Slot, deltaProperties.ChannelItemX.Properties);
            factory.BuildAndAssignChannel(deltaProperties.ChannelItemY.Slot, deltaProperties.ChannelItemY.Properties);
            // If no dual factory is registered for this node type, NotSupportedException is thrown
            // while both members stay built.
            if (!DualChannelFactory.DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out DualChannelFactory.IDualChannelFactory dualChannelFactory))
            {
                throw new NotSupportedException();
            }
            Mpc4g2DualChannel channel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            // The member slots are assigned first, so the channel given to the block constructor
            // already holds both of them.
            channel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)deltaProperties.ChannelItemX.Slot;
            channel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)deltaProperties.ChannelItemY.Slot;
            channel.ProcessingBlock = new Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock(channel);
            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, channel);
        }
    }
}
