/*
 * Builds a dual bearing absolute vibration channel on an Mpc4g2 dynamic dual-channel slot, for one
 * sensor family fixed at construction: accelerometers or velocity sensors. BuildAndAssignChannel
 * builds each member channel with a bearing absolute vibration factory chosen from that member's
 * own sensor family. It then wraps both member slots in a new dual channel that carries a
 * processing block for this factory's family, and adds it to the slot's owning node. As a last
 * step it makes the Y member's frequency span parameters match the X member's.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.ProcessingProperties;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualBearingAbsolute;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
	public class StandardDualBearingAbsoluteVibrationChannelFactory : StandardMultiChannelAndProcessingFactory
    {
        /// <summary>
        /// The family given to the constructor; it picks the dual processing block, while the
        /// member channels follow their own sensor chains.
        /// </summary>
        private readonly SensorFamily _sensorFamily;

        protected override ConfigurationNodeType SupportedConfigurationNodeType =>
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel;

        /// <summary>
        /// Set once in the constructor from the descriptor table, keyed by the accepted sensor
        /// family.
        /// </summary>
        public override ProcessingBlockDescriptor Descriptor { get; }

        public StandardDualBearingAbsoluteVibrationChannelFactory(SensorFamily sensorFamily)
		{
            // Any family other than accelerometers or velocity sensors is rejected with
            // NotSupportedException before the descriptor is looked up.
            if (!SensorFamilies.Accelerometers.Equals(sensorFamily) && !SensorFamilies.VelocitySensors.Equals(sensorFamily))
            {
                throw new NotSupportedException(string.Format(StandardMultiChannelAndProcessingFactoryErrors.SensorFamilyNotSupportedMessageTemplate, sensorFamily));
            }

            _sensorFamily = sensorFamily;
            Descriptor = Mpc4g2DualBearingAbsoluteProcessingBlock.DescriptorsBySensorFamily[sensorFamily];
        }

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            DualChannelProperties channelProp = (DualChannelProperties)channelProperties;

            // Each member's own sensor family picks its factory, so X could be built for
            // accelerometers and Y for velocity sensors whichever family this factory holds.
            GetProcessingBlockStandardFactory(channelProp.ChannelItemX.Properties.OwnSensorChain.SensorFamily)
                .BuildAndAssignChannel(channelProp.ChannelItemX.Slot, channelProp.ChannelItemX.Properties);
            GetProcessingBlockStandardFactory(channelProp.ChannelItemY.Properties.OwnSensorChain.SensorFamily)
                .BuildAndAssignChannel(channelProp.ChannelItemY.Slot, channelProp.ChannelItemY.Properties);

            // These are read only after the member builds, so they are the channel objects those
            // builds left in the X and Y slots.
            var xSingleChannel = (Mpc4g2DynamicChannel)channelProp.ChannelItemX.Slot.Object;
            var ySingleChannel = (Mpc4g2DynamicChannel)channelProp.ChannelItemY.Slot.Object;

            IDualChannelFactory dualChannelFactory;
            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out dualChannelFactory))
            {
                throw new NotSupportedException(string.Format(MultiChannelAndProcessingFactoryErrors.ProcessFactoryNotFoundExceptionMessageTemplate, slot.Name));
            }

            var dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            dualChannel.ProcessingBlock = new Mpc4g2StandardDualBearingAbsoluteProcessingBlock(_sensorFamily);
            dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)channelProp.ChannelItemX.Slot;
            dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)channelProp.ChannelItemY.Slot;

            var slotWithSlot =
                (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;
            slotWithSlot.AddSlotElement(slot, dualChannel);

            // Runs after the dual channel is added, on the two member channels captured above.
            CheckAndUpdateFrequencySpanParameters(xSingleChannel, ySingleChannel);
        }

        private static IChannelAndProcessingFactory GetProcessingBlockStandardFactory(SensorFamily sensorFamily)
        {
            IChannelAndProcessingFactory factory;
            // Uses the same two-family rule as the constructor. A member with another family
            // throws here, and if that member is Y, X has already been built.
            if (sensorFamily.Equals(SensorFamilies.Accelerometers) || sensorFamily.Equals(SensorFamilies.VelocitySensors))
            {
                factory = new StandardBearingAbsoluteVibrationChannelFactory(sensorFamily);
            }
            else
            {
                throw new NotSupportedException(string.Format(StandardMultiChannelAndProcessingFactoryErrors.SensorFamilyNotSupportedMessageTemplate, sensorFamily));
            }

            return factory;
        }

        /// <summary>
        /// X is the source: when the two members' frequency span parameters differ, Y's parameters
        /// object is updated in place from X's, and when they are equal nothing changes. Both
        /// processing blocks must be bearing absolute vibration blocks, or the casts throw
        /// InvalidCastException.
        /// </summary>
        private void CheckAndUpdateFrequencySpanParameters(Mpc4g2SingleChannel xChannel, Mpc4g2SingleChannel yChannel)
        {
            Mpc4g2BearingAbsoluteVibrationProcessingBlock xProcessingBlock = (Mpc4g2BearingAbsoluteVibrationProcessingBlock)xChannel.ProcessingBlock;
            Mpc4g2BearingAbsoluteVibrationProcessingBlock yProcessingBlock = (Mpc4g2BearingAbsoluteVibrationProcessingBlock)yChannel.ProcessingBlock;

            if (!xProcessingBlock.Protection.FrequencySpanParameters.Equals(yProcessingBlock.Protection.FrequencySpanParameters))
            {
                yProcessingBlock.Protection.FrequencySpanParameters.CopyFrom(xProcessingBlock.Protection.FrequencySpanParameters);
            }
        }
    }
}
