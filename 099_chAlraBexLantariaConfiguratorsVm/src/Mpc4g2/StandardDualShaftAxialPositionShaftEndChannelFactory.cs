/*
 * Builds an MPC4 G2 dual channel for axial position measured at a shaft end on a standard device.
 * One shaft-end axial-position single factory builds X and then Y into their own slots. A
 * dual-channel factory is found by the target slot's node type, and the new dual channel gets a
 * new dual shaft-end processing block. It links both single slots and is added to the owner of the
 * slot's collection. No frequency span alignment follows.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DualShaftAxialPositionShaftEnd;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionShaftEnd;
using System;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public class StandardDualShaftAxialPositionShaftEndChannelFactory : StandardMultiChannelAndProcessingFactory
{
    protected override ConfigurationNodeType SupportedConfigurationNodeType =>
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel;

    public override ProcessingBlockDescriptor Descriptor =>
        Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock.Descriptor;

    public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
    {
        // Throws InvalidCastException when the properties are not DualChannelProperties.
        var dualChannelProperties = (DualChannelProperties) channelProperties;
        var factory = new StandardShaftAxialPositionShaftEndChannelFactory();

        // X is built before Y, each into the slot given by its own item.
        factory.BuildAndAssignChannel(dualChannelProperties.ChannelItemX.Slot, dualChannelProperties.ChannelItemX.Properties);
        factory.BuildAndAssignChannel(dualChannelProperties.ChannelItemY.Slot, dualChannelProperties.ChannelItemY.Properties);

        IDualChannelFactory dualChannelFactory;
        // Failing this lookup throws NotSupportedException, and the single channels already built
        // stay in their slots.
        if (DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out dualChannelFactory) == false)
        {
            throw new NotSupportedException(StringResources.StandardChannelFactory_SensorFamilyNotSupported);
        }
        var dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();

        dualChannel.ProcessingBlock = new Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock();
        // Throws if either single slot is not a Slot of Mpc4g2Channel.
        dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)dualChannelProperties.ChannelItemX.Slot;
        dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)dualChannelProperties.ChannelItemY.Slot;
        ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);
    }
}
