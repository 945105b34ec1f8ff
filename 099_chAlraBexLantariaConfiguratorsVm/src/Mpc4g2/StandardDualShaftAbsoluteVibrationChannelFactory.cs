/*
 * Builds an MPC4 G2 dual channel on a standard device from two single channels, X and Y, for shaft
 * absolute vibration. The factory is fixed at construction to an accelerometer or velocity sensor
 * family for the Y side. BuildAndAssignChannel first builds each single channel with a factory
 * chosen from that item's own sensor family. It then reads the built channels back from their
 * slots and wraps them in a dual channel that it adds to the slot's owner. Last, it makes Y's
 * protection frequency span match X's.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAbsolute;


namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public class StandardDualShaftAbsoluteVibrationChannelFactory : StandardMultiChannelAndProcessingFactory
{
    /// <summary>
    /// Set once in the constructor and passed to the dual processing block. It is not read from the
    /// Y item's properties at build time.
    /// </summary>
    private readonly SensorFamily _ySensorFamily;
    public override ProcessingBlockDescriptor Descriptor { get; }

    protected override ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeType SupportedConfigurationNodeType =>
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel;

    public StandardDualShaftAbsoluteVibrationChannelFactory(SensorFamily ySensorFamily)
    {
        // Only accelerometers and velocity sensors are accepted; any other family fails here,
        // before a descriptor is looked up.
        if (SensorFamilies.Accelerometers.Equals(ySensorFamily) == false &&
            SensorFamilies.VelocitySensors.Equals(ySensorFamily) == false)
        {
            throw new NotSupportedException(
                StringResources.StandardXyChannelFactory_YSensorFamilyInvalid);
        }

        _ySensorFamily = ySensorFamily;
        // The descriptor depends on the Y family, so two instances built with different families
        // expose different descriptors.
        Descriptor = Mpc4g2DualShaftAbsoluteProcessingBlock.DescriptorsBySensorFamily[ySensorFamily];
    }

    public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
    {
        // The cast throws InvalidCastException if the caller passes anything other than
        // DualChannelProperties.
        var shaftAbsoluteDualChannelProperties = (DualChannelProperties) channelProperties;
        // Each side gets its own factory from its own sensor family, so X and Y may be built by
        // different single-channel factories.
        GetProcessingBlockFactory(shaftAbsoluteDualChannelProperties.ChannelItemX.Properties.OwnSensorChain
            .SensorFamily).BuildAndAssignChannel(shaftAbsoluteDualChannelProperties.ChannelItemX.Slot,
            shaftAbsoluteDualChannelProperties.ChannelItemX.Properties);
        GetProcessingBlockFactory(shaftAbsoluteDualChannelProperties.ChannelItemY.Properties.OwnSensorChain
            .SensorFamily).BuildAndAssignChannel(shaftAbsoluteDualChannelProperties.ChannelItemY.Slot,
            shaftAbsoluteDualChannelProperties.ChannelItemY.Properties);

        // This must run after both single builds, because it reads the channel objects those
        // builds placed in the slots.
        var xChannel = (Mpc4g2DynamicChannel) shaftAbsoluteDualChannelProperties.ChannelItemX.Slot.Object;
        var yChannel = (Mpc4g2DynamicChannel) shaftAbsoluteDualChannelProperties.ChannelItemY.Slot.Object;

        IDualChannelFactory dualChannelFactory;
        // The dual-channel factory is looked up by the target slot's node type; if none is
        // registered, NotSupportedException is thrown.
        if (DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out dualChannelFactory) == false)
        {
            throw new NotSupportedException(StringResources.StandardChannelFactory_SensorFamilyNotSupported);
        }

        var dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();

        // The Y family given to the constructor decides the dual processing block.
        dualChannel.ProcessingBlock =
            new Mpc4g2StandardDualShaftAbsoluteProcessingBlock(_ySensorFamily);
        dualChannel.XSingleChannelSlot =
            (Slot<Mpc4g2Channel>) shaftAbsoluteDualChannelProperties.ChannelItemX.Slot;
        dualChannel.YSingleChannelSlot =
            (Slot<Mpc4g2Channel>) shaftAbsoluteDualChannelProperties.ChannelItemY.Slot;
        ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);

        // This runs after the dual channel is attached, and it edits the single channels'
        // processing blocks in place.
        CheckAndUpdateFrequencySpanParameters(xChannel, yChannel);
    }

    /// <summary>
    /// Proximity probes map to the shaft relative factory. Accelerometers and velocity sensors map
    /// to the bearing absolute factory for that same family. Any other family throws
    /// NotSupportedException. A new factory is created on every call.
    /// </summary>
    private static IChannelAndProcessingFactory GetProcessingBlockFactory(SensorFamily sensorFamily)
    {
        IChannelAndProcessingFactory xSingleChannelAndProcessingFactory;

        if (sensorFamily.Equals(SensorFamilies.ProximityProbes))
        {
            xSingleChannelAndProcessingFactory = new StandardShaftRelativeVibrationChannelFactory();
        }
        else if (sensorFamily.Equals(SensorFamilies.Accelerometers) ||
                 sensorFamily.Equals(SensorFamilies.VelocitySensors))
        {
            xSingleChannelAndProcessingFactory = new StandardBearingAbsoluteVibrationChannelFactory(sensorFamily);
        }
        else
        {
            throw new NotSupportedException(StringResources.StandardChannelFactory_SensorFamilyNotSupported);
        }

        return xSingleChannelAndProcessingFactory;
    }

    private void CheckAndUpdateFrequencySpanParameters(Mpc4g2DynamicChannel xChannel,
        Mpc4g2DynamicChannel yChannel)
    {
        // Both casts throw if a single channel's processing block does not implement the shaft
        // absolute interface.
        var xProcessingBlock = (IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock) xChannel.ProcessingBlock;
        var yProcessingBlock = (IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock) yChannel.ProcessingBlock;

        // X wins. If X has span A and Y has span B, Y's parameters are overwritten with A and X is
        // left unchanged; when they are already equal, nothing is copied.
        if (xProcessingBlock.Protection.FrequencySpanParameters.Equals(yProcessingBlock.Protection
                .FrequencySpanParameters) == false)
        {
            yProcessingBlock.Protection.FrequencySpanParameters.CopyFrom(
                xProcessingBlock.Protection.FrequencySpanParameters);
        }
    }
}
