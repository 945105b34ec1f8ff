/*
 * Builds a SIL delta quasi-static pressure dual channel. Each of the two member slots named in the
 * dual properties first receives its own quasi-static pressure single channel. Then a dual
 * channel, made by the factory registered for the target slot's node type, links both member slots
 * and takes the delta processing block. Finally it is added as the target slot's element on the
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

    public class SilDeltaQuasiStaticPressureChannelFactory : SilMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DeltaQuasiStaticPressureProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            Slot<Mpc4g2Channel> mpc4g2Slot = (Slot<Mpc4g2Channel>)slot;
            DualChannelProperties deltaProperties = (DualChannelProperties)channelProperties;
            // One single-channel factory instance serves both members, and X is built and assigned
            // before Y.
            SilQuasiStaticPressureChannelFactory factory = new SilQuasiStaticPressureChannelFactory();
            factory.BuildAndAssignChannel(deltaProperties.ChannelItemX.Slot, deltaProperties.ChannelItemX.Properties);
            factory.BuildAndAssignChannel(deltaProperties.ChannelItemY.Slot, deltaProperties.ChannelItemY.Properties);
            // The member channels are already assigned at this point, so a missing dual factory
            // throws NotSupportedException after they exist.
            if (!DualChannelFactory.DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out DualChannelFactory.IDualChannelFactory dualChannelFactory))
            {
                throw new NotSupportedException();
            }
            Mpc4g2DualChannel channel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            channel.ProcessingBlock = new Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock();
            // Both member slots must be Slot<Mpc4g2Channel>, otherwise these casts throw
            // InvalidCastException.
            channel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)deltaProperties.ChannelItemX.Slot;
            channel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)deltaProperties.ChannelItemY.Slot;
            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, channel);
        }
    }
}
