/*
 * Builds a SIL differential housing expansion dual channel. Each of the two member slots from the
 * dual properties first receives a housing expansion single channel. Then the dual channel factory
 * registered for the target slot's node type produces a dual channel. That channel takes the
 * differential housing expansion block, references both member slots and is added to the target
 * slot's owner.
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

    public class SilDifferentialHousingExpansionProcessingBlockFactory : SilMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DifferentialHousingExpansionProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            Slot<Mpc4g2Channel> mpc4g2Slot = (Slot<Mpc4g2Channel>)slot;
            DualChannelProperties deltaProperties = (DualChannelProperties)channelProperties;
            // The same housing expansion factory builds X and then Y.
            SilHousingExpansionChannelFactory factory = new SilHousingExpansionChannelFactory();
            factory.BuildAndAssignChannel(deltaProperties.ChannelItemX.Slot, deltaProperties.ChannelItemX.Properties);
            factory.BuildAndAssignChannel(deltaProperties.ChannelItemY.Slot, deltaProperties.ChannelItemY.Properties);
            // Throws NotSupportedException when no dual factory matches the slot's node type,
            // after the members have been assigned.
            if (!DualChannelFactory.DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out DualChannelFactory.IDualChannelFactory dualChannelFactory))
            {
                throw new NotSupportedException();
            }
            Mpc4g2DualChannel channel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            channel.ProcessingBlock = new Mpc4g2SilDifferentialHousingExpansionProcessingBlock();
            // Each member slot must be a Slot<Mpc4g2Channel>, otherwise the cast throws
            // InvalidCastException.
            channel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)deltaProperties.ChannelItemX.Slot;
            channel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)deltaProperties.ChannelItemY.Slot;
            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, channel);
        }
    }
}
