/*
 * Builds an MPC4 G2 dual channel for axial position measured at a collar on a standard device.
 * Both single channels, X and Y, are built by one collar axial-position single factory. The dual
 * channel comes from the factory registered for the target slot's node type. It gets a new dual
 * collar processing block, references both single slots, and is added to the owner of the slot's
 * collection. Unlike the vibration dual factories, it does not align frequency spans.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionCollar;
using System;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public class StandardDualShaftAxialPositionCollarChannelFactory : StandardMultiChannelAndProcessingFactory
{
    public override ProcessingBlockDescriptor Descriptor =>
        Mpc4g2DualShaftAxialPositionCollarProcessingBlock.Descriptor;

    protected override ConfigurationNodeType SupportedConfigurationNodeType =>
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel;

    public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
    {
        // The cast throws InvalidCastException for any properties that are not
        // DualChannelProperties.
        var dualChannelProperties = (DualChannelProperties) channelProperties;

        // One factory instance serves both sides, so X and Y are built by the same
        // sensor-independent logic, X first.
        var factory = new StandardShaftAxialPositionCollarChannelFactory();
        factory.BuildAndAssignChannel(dualChannelProperties.ChannelItemX.Slot, dualChannelProperties.ChannelItemX.Properties);
        factory.BuildAndAssignChannel(dualChannelProperties.ChannelItemY.Slot, dualChannelProperties.ChannelItemY.Properties);

        IDualChannelFactory dualChannelFactory;
        // If no dual-channel factory is registered for this slot's node type,
        // NotSupportedException is thrown after both single channels have already been built.
        if (DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out dualChannelFactory) == false)
        {
            throw new NotSupportedException(StringResources.StandardChannelFactory_SensorFamilyNotSupported);
        }
        var dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();

        dualChannel.ProcessingBlock = new Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock();
        // These casts throw if either single slot is not a Slot of Mpc4g2Channel.
        dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)dualChannelProperties.ChannelItemX.Slot;
        dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)dualChannelProperties.ChannelItemY.Slot;
        ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);
    }
}
