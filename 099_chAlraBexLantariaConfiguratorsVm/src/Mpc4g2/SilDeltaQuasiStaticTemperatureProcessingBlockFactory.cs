/*
 * Builds a SIL delta quasi-static temperature dual channel. Each of the two member slots from the
 * dual properties is first given a quasi-static temperature single channel. Then the dual channel
 * factory registered for the target slot's node type creates a dual channel. That channel gets the
 * delta temperature block, references both member slots and is added to the target slot's owner.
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

    public class SilDeltaQuasiStaticTemperatureProcessingBlockFactory : SilMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            DualChannelProperties deltaProperties = (DualChannelProperties)channelProperties;
            // A single factory instance builds both members in turn, X first, then Y.
            SilQuasiStaticTemperatureChannelFactory factory = new SilQuasiStaticTemperatureChannelFactory();
            factory.BuildAndAssignChannel(deltaProperties.ChannelItemX.Slot, deltaProperties.ChannelItemX.Properties);
            factory.BuildAndAssignChannel(deltaProperties.ChannelItemY.Slot, deltaProperties.ChannelItemY.Properties);
            // Lookup is keyed on the target slot's node type; failure throws NotSupportedException
            // with both member channels already in place.
            if (!DualChannelFactory.DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out DualChannelFactory.IDualChannelFactory dualChannelFactory))
            {
                throw new NotSupportedException();
            }
            Mpc4g2DualChannel channel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            channel.ProcessingBlock = new Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock();
            // These casts require each member slot to be a Slot<Mpc4g2Channel>; otherwise they
            // throw InvalidCastException.
            channel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)deltaProperties.ChannelItemX.Slot;
            channel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)deltaProperties.ChannelItemY.Slot;
            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, channel);
        }
    }
}
