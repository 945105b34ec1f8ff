/*
 * Builds a dual shaft relative vibration channel from two single channel slots, X and Y. Both
 * single channels are built by one shaft relative vibration factory, whatever their sensor family.
 * A dual channel is then created through the factory registered for the target slot's node type.
 * It gets a new dual shaft relative processing block, is linked to the X and Y slots and is added
 * to the node that owns the target slot. Y's frequency span parameters are then copied from X when
 * they differ. The single channels must be built before their slot objects are cast and used.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory
{
    #region Using Directives

    using System;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
    using ch.AlraBex.Lantaria.Common.Configuration.Slots;
    using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
    using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
    using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelAndProcessingFactory;
    using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualShaftRelative;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;

    #endregion

    /// <summary>
    /// Class XmxDualShaftRelativeVibrationChannelFactory.
    /// </summary>
    public class XmxDualShaftRelativeVibrationChannelFactory : MultiChannelAndProcessingFactory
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
        public override ProcessingBlockDescriptor Descriptor => XmxDualShaftRelativeProcessingBlock.Descriptor;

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
            // The cast throws InvalidCastException unless the properties are
            // DualChannelProperties, which carry the X and Y items.
            var dualChannelProperties = (DualChannelProperties)channelProperties;

            // A single factory instance builds both channels. Unlike the absolute variant, the
            // sensor family is not consulted.
            var xmxShaftRelativeVibrationChannelFactory = new XmxShaftRelativeVibrationChannelFactory();
            xmxShaftRelativeVibrationChannelFactory.BuildAndAssignChannel(dualChannelProperties.ChannelItemX.Slot, dualChannelProperties.ChannelItemX.Properties);
            xmxShaftRelativeVibrationChannelFactory.BuildAndAssignChannel(dualChannelProperties.ChannelItemY.Slot, dualChannelProperties.ChannelItemY.Properties);

            // Read only after both builds, so the slot objects are the channels just created. They
            // must be XmxSingleChannel and are kept for the span alignment at the end.
            var xSingleChannel = (XmxSingleChannel)dualChannelProperties.ChannelItemX.Slot.Object;
            var ySingleChannel = (XmxSingleChannel)dualChannelProperties.ChannelItemY.Slot.Object;

            // The lookup uses the target slot's node type. On failure this throws, and the single
            // channels already placed in their slots are left as they are.
            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out var dualChannelFactory))
            {
                throw new NotSupportedException(
                    "Cannot build the channels for this XMx device because the needed node factory for the MultiChannel slot was not found."
                    + Environment.NewLine + "Expected node type: " + Descriptor.ProcessingBlockNodeType + Environment.NewLine
                    + "Registered devices: " + DualChannelFactoryManager.FactoryNodes);
            }

            var dualChannel = dualChannelFactory.CreateDualChannel<XmxDualChannel>();

            // A new dual shaft relative block is created per build, so dual channels never share
            // one.
            dualChannel.ProcessingBlock = new XmxDualShaftRelativeProcessingBlock();

            // The dual channel references the single channel slots rather than their objects, and
            // the casts require Slot<XmxChannel>.
            dualChannel.XSingleChannelSlot = (Slot<XmxChannel>)dualChannelProperties.ChannelItemX.Slot;
            dualChannel.YSingleChannelSlot = (Slot<XmxChannel>)dualChannelProperties.ChannelItemY.Slot;
            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);

            // Runs after the dual channel is added, and only on the two single channels'
            // processing blocks.
            CheckAndUpdateFrequencySpanParameters(xSingleChannel, ySingleChannel);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks the and update frequency span parameters.
        /// </summary>
        /// <param name="xChannel">The x channel.</param>
        /// <param name="yChannel">The y channel.</param>
        private void CheckAndUpdateFrequencySpanParameters(XmxSingleChannel xChannel, XmxSingleChannel yChannel)
        {
            // Both blocks must be XmxShaftRelativeProcessingBlock instances, otherwise the cast
            // throws.
            var xShaftRelativeProcessingBlock = (XmxShaftRelativeProcessingBlock)xChannel.ProcessingBlock;
            var yShaftRelativeProcessingBlock = (XmxShaftRelativeProcessingBlock)yChannel.ProcessingBlock;

            // X is the reference. When the spans are not equal, Y's parameters are overwritten in
            // place from X. When they are equal, Y is left untouched.
            if (!xShaftRelativeProcessingBlock.Monitoring.FrequencySpanParameters.Equals(yShaftRelativeProcessingBlock.Monitoring.FrequencySpanParameters))
            {
                yShaftRelativeProcessingBlock.Monitoring.FrequencySpanParameters.CopyFrom(xShaftRelativeProcessingBlock.Monitoring.FrequencySpanParameters);
            }
        }

        #endregion
    }
}
