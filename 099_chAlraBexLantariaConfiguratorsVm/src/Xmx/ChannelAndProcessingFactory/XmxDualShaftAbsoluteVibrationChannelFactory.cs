/*
 * Builds a dual shaft absolute vibration channel from two single channel slots, X and Y. Each
 * single channel is built first, by a factory chosen from the sensor family of its own sensor
 * chain. Then a dual channel is created through the factory registered for the target slot's node
 * type. It gets a new dual shaft absolute processing block, is linked to both single channel slots
 * and is added to the node that owns the target slot. Last, Y's frequency span parameters are
 * aligned to X's. The single channels must exist before their slot objects are read, cast and
 * linked.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory
{
    #region Using Directives

    using System;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
    using ch.AlraBex.Lantaria.Common.Configuration.Slots;
    using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
    using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
    using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
    using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelAndProcessingFactory;
    using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
    using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ProcessingBlockFactories;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

    #endregion

    /// <summary>
    /// Class XmxDualShaftAbsoluteVibrationChannelFactory.
    /// </summary>
    public class XmxDualShaftAbsoluteVibrationChannelFactory : MultiChannelAndProcessingFactory
    {
        #region Protected Properties

        /// <summary>
        /// Gets the supported node type.
        /// </summary>
        /// <value>The supported node type.</value>
        protected override ConfigurationNodeType SupportedConfigurationNodeType => XmxConfigurationNodeTypeProvider.XmxDynamicDualChannel;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the processing block descriptor.
        /// </summary>
        /// <value>The processing block descriptor.</value>
        public override ProcessingBlockDescriptor Descriptor => XmxDualShaftAbsoluteVibrationProcessingBlock.Descriptor;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Builds and assign channels of the specified slot.
        /// </summary>
        /// <param name="slot">The slot.</param>
        /// <param name="channelProperties">The channel properties.</param>
        /// <exception cref="System.NotSupportedException"></exception>
        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            // The cast throws InvalidCastException unless the caller passes DualChannelProperties,
            // which carries both the X and the Y item.
            var dualChannelProperties = (DualChannelProperties)channelProperties;

            // The single channels are built before anything else so that each slot's Object holds
            // the channel read below. X and Y can have different sensor families and so different
            // factories.
            GetProcessingBlockFactory(dualChannelProperties.ChannelItemX.Properties.OwnSensorChain.SensorFamily).BuildAndAssignChannel(dualChannelProperties.ChannelItemX.Slot, dualChannelProperties.ChannelItemX.Properties);
            GetProcessingBlockFactory(dualChannelProperties.ChannelItemY.Properties.OwnSensorChain.SensorFamily).BuildAndAssignChannel(dualChannelProperties.ChannelItemY.Slot, dualChannelProperties.ChannelItemY.Properties);

            // These casts require both single channel factories to have put an XmxDynamicChannel
            // into the slot. The channels are kept for the frequency span check at the end.
            var xDynamicChannel = (XmxDynamicChannel)dualChannelProperties.ChannelItemX.Slot.Object;
            var yDynamicChannel = (XmxDynamicChannel)dualChannelProperties.ChannelItemY.Slot.Object;

            // The dual channel factory is found by the node type in the target slot's descriptor.
            // If none is registered this throws, and the two single channels built above are not
            // undone here.
            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out var dualChannelFactory))
            {
                throw new NotSupportedException(
                    "Cannot build the channels for this XMx device because the needed node factory for the MultiChannel slot was not found."
                    + Environment.NewLine + "Expected node type: " + Descriptor.ProcessingBlockNodeType + Environment.NewLine
                    + "Registered devices: " + DualChannelFactoryManager.FactoryNodes);
            }

            var dualChannel = dualChannelFactory.CreateDualChannel<XmxDualChannel>();

            // Each build creates a fresh processing block, so dual channels never share one.
            dualChannel.ProcessingBlock = new XmxDualShaftAbsoluteVibrationProcessingBlock();

            // The dual channel holds the single channel slots themselves rather than their
            // objects. The casts require the slots to be Slot<XmxChannel>.
            dualChannel.XSingleChannelSlot = (Slot<XmxChannel>)dualChannelProperties.ChannelItemX.Slot;
            dualChannel.YSingleChannelSlot = (Slot<XmxChannel>)dualChannelProperties.ChannelItemY.Slot;
            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);

            // Runs after the dual channel is attached. It works only on the processing blocks of
            // the two single channels built at the start.
            CheckAndUpdateFrequencySpanParameters(xDynamicChannel, yDynamicChannel);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Proximity probes map to a shaft relative vibration factory and velocity sensors to a
        /// bearing absolute vibration factory. Any other family throws NotSupportedException with
        /// no message. Each call returns a new factory instance.
        /// </summary>
        private static IChannelAndProcessingFactory GetProcessingBlockFactory(SensorFamily sensorFamily)
        {
            IChannelAndProcessingFactory channelAndProcessingFactory;

            if (sensorFamily.Equals(SensorFamilies.ProximityProbes))
            {
                channelAndProcessingFactory = new XmxShaftRelativeVibrationChannelFactory();
            }
            else if (sensorFamily.Equals(SensorFamilies.VelocitySensors))
            {
                channelAndProcessingFactory = new XmxBearingAbsoluteVibrationChannelFactory();
            }
            else
            {
                throw new NotSupportedException();
            }

            return channelAndProcessingFactory;
        }

        /// <summary>
        /// Checks the and update frequency span parameters.
        /// </summary>
        /// <param name="xChannel">The x channel.</param>
        /// <param name="yChannel">The y channel.</param>
        private void CheckAndUpdateFrequencySpanParameters(XmxDynamicChannel xChannel, XmxDynamicChannel yChannel)
        {
            // Both processing blocks must implement the shaft absolute single channel interface,
            // otherwise the cast throws.
            var xShaftAbsoluteVibrationProcessingBlock = (IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock)xChannel.ProcessingBlock;
            var yShaftAbsoluteVibrationProcessingBlock = (IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock)yChannel.ProcessingBlock;

            // X is the reference. If the two spans differ, Y's parameters are overwritten in place
            // from X and Y's earlier values are lost. If they are equal, nothing changes.
            if (!xShaftAbsoluteVibrationProcessingBlock.Monitoring.FrequencySpanParameters.Equals(yShaftAbsoluteVibrationProcessingBlock.Monitoring.FrequencySpanParameters))
            {
                yShaftAbsoluteVibrationProcessingBlock.Monitoring.FrequencySpanParameters.CopyFrom(xShaftAbsoluteVibrationProcessingBlock.Monitoring.FrequencySpanParameters);
            }
        }

        #endregion
    }
}
