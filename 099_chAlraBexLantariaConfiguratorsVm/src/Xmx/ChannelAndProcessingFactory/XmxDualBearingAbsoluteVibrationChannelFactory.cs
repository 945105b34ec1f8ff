/*
 * Builds a dual bearing absolute vibration channel out of two single channels.
 * BuildAndAssignChannel first builds the X and then the Y sub-channel, each in its own slot, with
 * a single-channel factory chosen by sensor family. It then takes a dual-channel factory
 * registered for the target slot's node type and creates the dual channel with its own processing
 * block. The dual channel is linked to both sub-channel slots and added to the node that owns the
 * slot's collection. Last, Y's frequency span parameters are aligned to X's.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ProcessingBlockFactories;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualBearingAbsoluteVibration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory
{
    public class XmxDualBearingAbsoluteVibrationChannelFactory : MultiChannelAndProcessingFactory
    {
        /// <inheritdoc />
        protected override ConfigurationNodeType SupportedConfigurationNodeType => XmxConfigurationNodeTypeProvider.XmxDynamicDualChannel;

        /// <inheritdoc />
        public override ProcessingBlockDescriptor Descriptor => XmxDualBearingAbsoluteVibrationProcessingBlock.Descriptor;

        /// <inheritdoc />
        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            // Any ChannelProperties that is not a DualChannelProperties makes this cast throw
            // InvalidCastException.
            DualChannelProperties dualChannelProperties = (DualChannelProperties)channelProperties;

            // Each sub-channel goes into the slot carried by its own item, not into the dual slot.
            // Both builds run before their Slot.Object values are read and cast below.
            GetProcessingBlockFactory(dualChannelProperties.ChannelItemX.Properties.OwnSensorChain.SensorFamily)
                .BuildAndAssignChannel(dualChannelProperties.ChannelItemX.Slot, dualChannelProperties.ChannelItemX.Properties);

            GetProcessingBlockFactory(dualChannelProperties.ChannelItemY.Properties.OwnSensorChain.SensorFamily)
                .BuildAndAssignChannel(dualChannelProperties.ChannelItemY.Slot, dualChannelProperties.ChannelItemY.Properties);

            // These casts expect the sub-channel builds above to have left XmxSingleChannel
            // objects in the X and Y slots.
            XmxSingleChannel xChannel = (XmxSingleChannel)dualChannelProperties.ChannelItemX.Slot.Object;
            XmxSingleChannel yChannel = (XmxSingleChannel)dualChannelProperties.ChannelItemY.Slot.Object;

            // A node type with no registered factory throws here, after both sub-channels have
            // already been built.
            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out IDualChannelFactory dualChannelFactory))
            {
                throw new NotSupportedException($"Dual channel Factory not found for slot with NodeType {slot.Descriptor.NodeType}");
            }

            XmxDualChannel dynamicDualChannel = dualChannelFactory.CreateDualChannel<XmxDualChannel>();
            dynamicDualChannel.ProcessingBlock = new XmxDualBearingAbsoluteVibrationProcessingBlock();
            dynamicDualChannel.XSingleChannelSlot = (Slot<XmxChannel>)dualChannelProperties.ChannelItemX.Slot;
            dynamicDualChannel.YSingleChannelSlot = (Slot<XmxChannel>)dualChannelProperties.ChannelItemY.Slot;
            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dynamicDualChannel);
            // This runs last, on the sub-channel objects read before the dual channel was created
            // and added.
            CheckAndUpdateFrequencySpanParameters(xChannel, yChannel);
        }

        /// <summary>
        /// Only velocity sensors are mapped. Every other family throws NotSupportedException naming
        /// the family. Each call returns a new factory instance.
        /// </summary>
        private static IChannelAndProcessingFactory
            GetProcessingBlockFactory(SensorFamily sensorFamily)
        {
            return sensorFamily switch
            {
                _ when sensorFamily.Equals(SensorFamilies.VelocitySensors) => new
                    XmxBearingAbsoluteVibrationChannelFactory(),
                _ => throw new NotSupportedException($"{sensorFamily.Name} is not supported for a dual bearing absolute vibration channel when building the sub channels.")
            };
        }

        /// <summary>
        /// The casts expect bearing absolute vibration blocks on both sub-channels, the type built
        /// by the velocity-sensor factory. X is the reference: when the two parameter sets differ
        /// by Equals, Y's are overwritten with X's through CopyFrom, and X is never changed.
        /// </summary>
        private static void CheckAndUpdateFrequencySpanParameters(XmxSingleChannel xChannel, XmxSingleChannel yChannel)
        {
            XmxBearingAbsoluteVibrationProcessingBlock xChannelProcessingBlock = (XmxBearingAbsoluteVibrationProcessingBlock)xChannel.ProcessingBlock;
            XmxBearingAbsoluteVibrationProcessingBlock yChannelProcessingBlock = (XmxBearingAbsoluteVibrationProcessingBlock)yChannel.ProcessingBlock;
            if (!xChannelProcessingBlock.Monitoring.FrequencySpanParameters.Equals(
                    yChannelProcessingBlock.Monitoring.FrequencySpanParameters))
            {
                yChannelProcessingBlock.Monitoring.FrequencySpanParameters
                    .CopyFrom(xChannelProcessingBlock.Monitoring.FrequencySpanParameters);
            }
        }
    }
}
