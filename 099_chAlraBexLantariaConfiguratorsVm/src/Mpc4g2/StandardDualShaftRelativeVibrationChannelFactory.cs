/*
 * Builds an MPC4 G2 dual channel for shaft relative vibration on a standard device. Both X and Y
 * are built by one shaft relative single factory. They are read back from their slots and joined
 * under a new dual shaft relative processing block. The dual channel is added to the owner of the
 * slot's collection. Y's protection frequency span is then copied from X's when the two differ, so
 * both sides share one span.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftRelative;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public class StandardDualShaftRelativeVibrationChannelFactory : StandardMultiChannelAndProcessingFactory
{
    protected override ConfigurationNodeType SupportedConfigurationNodeType =>
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel;

    public override ProcessingBlockDescriptor Descriptor => Mpc4g2DualShaftRelativeProcessingBlock.Descriptor;

    public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
    {
        // Throws InvalidCastException for any properties that are not DualChannelProperties.
        var shaftRelativeDualChannelProperties = (DualChannelProperties) channelProperties;
        // Unlike the absolute factory, the sensor family is not checked here; both sides always go
        // through the shaft relative factory.
        var shaftRelativeFactory = new StandardShaftRelativeVibrationChannelFactory();

        shaftRelativeFactory.BuildAndAssignChannel(shaftRelativeDualChannelProperties.ChannelItemX.Slot,
            shaftRelativeDualChannelProperties.ChannelItemX.Properties);
        shaftRelativeFactory.BuildAndAssignChannel(shaftRelativeDualChannelProperties.ChannelItemY.Slot,
            shaftRelativeDualChannelProperties.ChannelItemY.Properties);

        // These reads depend on the two builds above having placed channel objects in the slots,
        // and the cast throws if either is not an Mpc4g2SingleChannel.
        var xChannel = (Mpc4g2SingleChannel) shaftRelativeDualChannelProperties.ChannelItemX.Slot.Object;
        var yChannel = (Mpc4g2SingleChannel) shaftRelativeDualChannelProperties.ChannelItemY.Slot.Object;

        IDualChannelFactory dualChannelFactory;
        // If no dual-channel factory exists for this slot's node type, NotSupportedException is
        // thrown.
        if (DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out dualChannelFactory) == false)
        {
            throw new NotSupportedException(StringResources.StandardChannelFactory_SensorFamilyNotSupported);
        }

        var dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();

        dualChannel.ProcessingBlock =
            new Mpc4g2StandardDualShaftRelativeProcessingBlock();
        dualChannel.XSingleChannelSlot =
            (Slot<Mpc4g2Channel>) shaftRelativeDualChannelProperties.ChannelItemX.Slot;
        dualChannel.YSingleChannelSlot =
            (Slot<Mpc4g2Channel>) shaftRelativeDualChannelProperties.ChannelItemY.Slot;
        ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);

        // Runs last, after the dual channel is attached, and changes Y's single channel processing
        // block in place.
        CheckAndUpdateFrequencySpanParameters(xChannel, yChannel);
    }

    private void CheckAndUpdateFrequencySpanParameters(Mpc4g2SingleChannel xChannel,
        Mpc4g2SingleChannel yChannel)
    {
        // Throws InvalidCastException if either single channel's processing block is not an
        // Mpc4g2ShaftRelativeProcessingBlock.
        var xProcessingBlock = (Mpc4g2ShaftRelativeProcessingBlock) xChannel.ProcessingBlock;
        var yProcessingBlock = (Mpc4g2ShaftRelativeProcessingBlock) yChannel.ProcessingBlock;

        // X is the source. If X has span A and Y has span B, Y becomes A; equal spans are left as
        // they are.
        if (xProcessingBlock.Protection.FrequencySpanParameters.Equals(yProcessingBlock.Protection
                .FrequencySpanParameters) == false)
        {
            yProcessingBlock.Protection.FrequencySpanParameters.CopyFrom(
                xProcessingBlock.Protection.FrequencySpanParameters);
        }
    }
}
