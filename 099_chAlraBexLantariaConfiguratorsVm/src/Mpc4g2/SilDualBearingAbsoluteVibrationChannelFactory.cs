/*
 * Builds a SIL dual bearing absolute vibration channel on a dynamic dual channel node. Each member
 * slot gets a single bearing absolute vibration channel chosen by that member's own sensor family.
 * A dual channel from the factory registered for the target slot's node type then links both
 * members. It receives a dual processing block built from the family given at construction and is
 * added to the slot's owner. Last, the Y member's protection frequency span parameters are aligned
 * with X's.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    using System;
    using Lantaria.Common.Configuration;
    using Lantaria.Common.Configuration.Hardware;
    using Lantaria.Common.Configuration.Hardware.Descriptor;
    using Lantaria.Common.Configuration.Sensors;
    using Lantaria.Common.Configuration.Slots;
    using Configuration.Mpc4g2;
    using Services.Definitions.Core;
    using Services.Definitions.Core.ChannelAndProcessingFactory;
    using Lantaria.Vm600.Mpc4g2.Configuration;
    using DualChannelFactory = ChannelFactory.DualChannelFactory;

    public class SilDualBearingAbsoluteVibrationChannelFactory : SilMultiChannelAndProcessingFactory
    {
        /// <summary>
        /// Set once in the constructor, only after validation; it selects the dual block and
        /// descriptor, not the member channels.
        /// </summary>
        private readonly SensorFamily _sensorFamily;

        /// <summary>
        /// Unlike the other dual factories in this namespace, this one targets the dynamic dual
        /// channel node type.
        /// </summary>
        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel;

        public override ProcessingBlockDescriptor Descriptor { get; }

        public SilDualBearingAbsoluteVibrationChannelFactory(SensorFamily sensorFamily)
        {
            // Only accelerometers and velocity sensors pass; any other family throws before the
            // descriptor lookup.
            if (!SensorFamilies.Accelerometers.Equals(sensorFamily) && !SensorFamilies.VelocitySensors.Equals(sensorFamily))
            {
                throw new NotSupportedException("Given sensor not supported.");
            }
            _sensorFamily = sensorFamily;
            Descriptor = Mpc4g2DualBearingAbsoluteProcessingBlock.DescriptorsBySensorFamily[sensorFamily];
        }

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            DualChannelProperties deltaProperties = (DualChannelProperties)channelProperties;
            // The member factory comes from the member's own sensor chain, so X and Y may use a
            // different family than _sensorFamily, provided it is one of the two accepted ones.
            GetProcessingBlockSilFactory(deltaProperties.ChannelItemX.Properties.OwnSensorChain.SensorFamily)
                .BuildAndAssignChannel(deltaProperties.ChannelItemX.Slot, deltaProperties.ChannelItemX.Properties);
            GetProcessingBlockSilFactory(deltaProperties.ChannelItemY.Properties.OwnSensorChain.SensorFamily)
                .BuildAndAssignChannel(deltaProperties.ChannelItemY.Slot, deltaProperties.ChannelItemY.Properties);
            // These are read only after both members are built; the casts require each slot object
            // to be an Mpc4g2DynamicChannel.
            Mpc4g2DynamicChannel xChannel = (Mpc4g2DynamicChannel)deltaProperties.ChannelItemX.Slot.Object;
            Mpc4g2DynamicChannel yChannel = (Mpc4g2DynamicChannel)deltaProperties.ChannelItemY.Slot.Object;
            if (!DualChannelFactory.DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out DualChannelFactory.IDualChannelFactory dualChannelFactory))
            {
                throw new NotSupportedException();
            }
            Mpc4g2DualChannel bearingDualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            // The dual block uses the constructor's family, independent of the members' families.
            bearingDualChannel.ProcessingBlock = new Mpc4g2SilDualBearingAbsoluteProcessingBlock(_sensorFamily);
            bearingDualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)deltaProperties.ChannelItemX.Slot;
            bearingDualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)deltaProperties.ChannelItemY.Slot;
            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, bearingDualChannel);
            CheckAndUpdateFrequencySpanParameters(xChannel, yChannel);
        }

        private static IChannelAndProcessingFactory GetProcessingBlockSilFactory(SensorFamily sensorFamily)
        {
            IChannelAndProcessingFactory silFactory;
            // Both accepted families map to the same single-channel factory type, constructed with
            // the given family; any other family throws NotSupportedException.
            if (sensorFamily.Equals(SensorFamilies.Accelerometers) || sensorFamily.Equals(SensorFamilies.VelocitySensors))
            {
                silFactory = new SilBearingAbsoluteVibrationChannelFactory(sensorFamily);
            }
            else
            {
                throw new NotSupportedException("Given sensor family not supported.");
            }
            return silFactory;
        }

        private void CheckAndUpdateFrequencySpanParameters(Mpc4g2SingleChannel xChannel, Mpc4g2SingleChannel yChannel)
        {
            // Both member blocks must be bearing absolute vibration blocks; otherwise these casts
            // throw InvalidCastException.
            Mpc4g2BearingAbsoluteVibrationProcessingBlock xChannelProcessingBlock = (Mpc4g2BearingAbsoluteVibrationProcessingBlock)xChannel.ProcessingBlock;
            Mpc4g2BearingAbsoluteVibrationProcessingBlock yChannelProcessingBlock = (Mpc4g2BearingAbsoluteVibrationProcessingBlock)yChannel.ProcessingBlock;
            // X is the reference. When the parameters differ, Y's existing parameter object takes
            // a copy of X's values through CopyFrom. When they are equal, nothing changes, and X
            // is never modified.
            if (!xChannelProcessingBlock.Protection.FrequencySpanParameters.Equals(yChannelProcessingBlock.Protection.FrequencySpanParameters))
            {
                yChannelProcessingBlock.Protection.FrequencySpanParameters.CopyFrom(xChannelProcessingBlock.Protection.FrequencySpanParameters);
            }
        }
    }
}
