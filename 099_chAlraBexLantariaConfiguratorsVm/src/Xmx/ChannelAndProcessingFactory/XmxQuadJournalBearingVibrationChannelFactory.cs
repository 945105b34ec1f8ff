/*
 * Builds a quad journal bearing vibration channel from four single channel slots, A to D, and also
 * fills dual channel slots tied to the same quad slot. The four single channels are built first,
 * each by a factory chosen from its sensor family. Next the quad channel is created and linked to
 * the single slots and to the four dual slots found for the quad slot's index. Three dual channels
 * are then added to the device: A with B and C with D as dual shaft absolute, and A with C as dual
 * shaft relative. The quad channel itself is added last. Finally, the frequency spans of B, C and
 * D are aligned to A.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory
{
    #region Using Directives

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
    using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.QuadChannelFactory;
    using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ProcessingBlockFactories;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualShaftRelative;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.QuadJournalBearingVibration;

    #endregion

    /// <summary>
    /// Class XmxQuadJournalBearingVibrationChannelFactory.
    /// </summary>
    public class XmxQuadJournalBearingVibrationChannelFactory : MultiChannelAndProcessingFactory
    {
        #region Protected Properties

        /// <summary>
        /// Gets the supported node type.
        /// </summary>
        /// <value>The supported node type.</value>
        protected override ConfigurationNodeType SupportedConfigurationNodeType => XmxConfigurationNodeTypeProvider.XmxDynamicQuadChannel;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the processing block descriptor.
        /// </summary>
        /// <value>The processing block descriptor.</value>
        public override ProcessingBlockDescriptor Descriptor => XmxQuadJournalBearingVibrationProcessingBlock.Descriptor;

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
            // The device is cast from the slot's parent. It supplies the channel collection
            // searched for dual slots and receives every element added below.
            var xmxDevice = (XmxDevice)slot.Parent;
            // The cast throws InvalidCastException unless the properties are QuadChannelProperties
            // with items A to D.
            var quadChannelProperties = (QuadChannelProperties)channelProperties;
            // Each single channel gets its own factory from its own sensor family, so the four
            // channels may mix shaft relative and bearing absolute builds.
            GetProcessingBlockFactory(quadChannelProperties.ChannelItemA.Properties.OwnSensorChain.SensorFamily).BuildAndAssignChannel(quadChannelProperties.ChannelItemA.Slot, quadChannelProperties.ChannelItemA.Properties);
            GetProcessingBlockFactory(quadChannelProperties.ChannelItemB.Properties.OwnSensorChain.SensorFamily).BuildAndAssignChannel(quadChannelProperties.ChannelItemB.Slot, quadChannelProperties.ChannelItemB.Properties);
            GetProcessingBlockFactory(quadChannelProperties.ChannelItemC.Properties.OwnSensorChain.SensorFamily).BuildAndAssignChannel(quadChannelProperties.ChannelItemC.Slot, quadChannelProperties.ChannelItemC.Properties);
            GetProcessingBlockFactory(quadChannelProperties.ChannelItemD.Properties.OwnSensorChain.SensorFamily).BuildAndAssignChannel(quadChannelProperties.ChannelItemD.Slot, quadChannelProperties.ChannelItemD.Properties);

            // Read only after the four builds, so each slot object is the channel just created.
            // They must be XmxSingleChannel and are kept for the span alignment.
            var xSingleChannelA = (XmxSingleChannel)quadChannelProperties.ChannelItemA.Slot.Object;
            var xSingleChannelB = (XmxSingleChannel)quadChannelProperties.ChannelItemB.Slot.Object;
            var xSingleChannelC = (XmxSingleChannel)quadChannelProperties.ChannelItemC.Slot.Object;
            var xSingleChannelD = (XmxSingleChannel)quadChannelProperties.ChannelItemD.Slot.Object;

            // The quad factory is found by the target slot's node type. The error text reports
            // this factory's descriptor node type next to the registered nodes.
            if (!QuadChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out var quadChannelFactory))
            {
                throw new NotSupportedException(
                    "Cannot build the channel for this XMx device because the needed node factory for the QuadChannel slot was not found."
                    + Environment.NewLine + "Expected node type: " + this.Descriptor.ProcessingBlockNodeType + Environment.NewLine
                    + "Registered devices: " + QuadChannelFactoryManager.FactoryNodes);
            }

            var quadChannel = quadChannelFactory.CreateQuadChannel<XmxQuadChannel>();

            // A fresh quad processing block is created for each build.
            quadChannel.ProcessingBlock = new XmxQuadJournalBearingVibrationProcessingBlock();

            // The quad channel links the four single channel slots. The casts require each to be a
            // Slot<XmxChannel>.
            quadChannel.SingleChannelSlotA = (Slot<XmxChannel>)quadChannelProperties.ChannelItemA.Slot;
            quadChannel.SingleChannelSlotB = (Slot<XmxChannel>)quadChannelProperties.ChannelItemB.Slot;
            quadChannel.SingleChannelSlotC = (Slot<XmxChannel>)quadChannelProperties.ChannelItemC.Slot;
            quadChannel.SingleChannelSlotD = (Slot<XmxChannel>)quadChannelProperties.ChannelItemD.Slot;

            // The dual slots are looked up from the device's channels and the quad slot's index.
            // The result is read at indexes 0 to 3, so it must hold at least four slots or the
            // indexing below fails.
            if (!SlotsHelper.TryGetDualChannelSlotsInQuadSlot(xmxDevice.Channels, slot.Index, out var dualChannelAandCBSlots))
            {
                throw new InvalidOperationException("Could not find dual channel slots to build this quad channel.");
            }

            // The quad channel records all four dual slots, but dual channels are placed into only
            // the first three below.
            quadChannel.DualChannelSlotA = dualChannelAandCBSlots[0];
            quadChannel.DualChannelSlotB = dualChannelAandCBSlots[1];
            quadChannel.DualChannelSlotC = dualChannelAandCBSlots[2];
            quadChannel.DualChannelSlotD = dualChannelAandCBSlots[3];

            // Each dual slot's factory is found by that dual slot's own node type, so the three
            // lookups can return different factories. Any failed lookup throws after earlier dual
            // channels have already been added.
            if (!DualChannelFactoryManager.TryGetFactory(quadChannel.DualChannelSlotA.Descriptor.NodeType, out var dualChannelFactoryAC))
            {
                throw new NotSupportedException(
                    "Cannot build the channels for this XMx device because the needed node factory for the MultiChannel slot was not found."
                    + Environment.NewLine + "Expected node type: " + Descriptor.ProcessingBlockNodeType + Environment.NewLine
                    + "Registered devices: " + DualChannelFactoryManager.FactoryNodes);
            }

            var dualChannelAC = dualChannelFactoryAC.CreateDualChannel<XmxDualChannel>();
            // First pair: singles A and B become X and Y of a dual shaft absolute channel placed
            // in dual slot A.
            dualChannelAC.ProcessingBlock = new XmxDualShaftAbsoluteVibrationProcessingBlock();

            dualChannelAC.XSingleChannelSlot = quadChannel.SingleChannelSlotA;
            dualChannelAC.YSingleChannelSlot = quadChannel.SingleChannelSlotB;
            xmxDevice.AddSlotElement(quadChannel.DualChannelSlotA, dualChannelAC);

            if (!DualChannelFactoryManager.TryGetFactory(quadChannel.DualChannelSlotB.Descriptor.NodeType, out var dualChannelFactoryBD))
            {
                throw new NotSupportedException(
                    "Cannot build the channels for this XMx device because the needed node factory for the MultiChannel slot was not found."
                    + Environment.NewLine + "Expected node type: " + Descriptor.ProcessingBlockNodeType + Environment.NewLine
                    + "Registered devices: " + DualChannelFactoryManager.FactoryNodes);
            }

            var dualChannelBD = dualChannelFactoryBD.CreateDualChannel<XmxDualChannel>();
            // Second pair: singles C and D become X and Y of a dual shaft absolute channel placed
            // in dual slot B.
            dualChannelBD.ProcessingBlock = new XmxDualShaftAbsoluteVibrationProcessingBlock();

            dualChannelBD.XSingleChannelSlot = quadChannel.SingleChannelSlotC;
            dualChannelBD.YSingleChannelSlot = quadChannel.SingleChannelSlotD;
            xmxDevice.AddSlotElement(quadChannel.DualChannelSlotB, dualChannelBD);

            // Shaft relative vibration dual channel
            if (!DualChannelFactoryManager.TryGetFactory(quadChannel.DualChannelSlotC.Descriptor.NodeType, out var dualChannelFactoryAB))
            {
                throw new NotSupportedException(
                    "Cannot build the channels for this XMx device because the needed node factory for the MultiChannel slot was not found."
                    + Environment.NewLine + "Expected node type: " + Descriptor.ProcessingBlockNodeType + Environment.NewLine
                    + "Registered devices: " + DualChannelFactoryManager.FactoryNodes);
            }

            var dualChannelAB = dualChannelFactoryAB.CreateDualChannel<XmxDualChannel>();

            // This pair uses a shaft relative block with A as X and C as Y, placed in dual slot C.
            // Single slot A is therefore referenced by two dual channels.
            dualChannelAB.ProcessingBlock = new XmxDualShaftRelativeProcessingBlock();

            dualChannelAB.XSingleChannelSlot = quadChannel.SingleChannelSlotA;
            dualChannelAB.YSingleChannelSlot = quadChannel.SingleChannelSlotC;
            xmxDevice.AddSlotElement(quadChannel.DualChannelSlotC, dualChannelAB);

            // The quad channel is added only after its three dual channels. If anything above
            // throws, the elements already added are not removed here.
            xmxDevice.AddSlotElement(slot, quadChannel);

            // Aligns the frequency spans of the four single channels, using A as the reference.
            CheckAndUpdateFrequencySpanParameters(xSingleChannelA, xSingleChannelB, xSingleChannelC, xSingleChannelD);
        }

        #endregion

        #region Methods

        #region AddMethod

        /// <summary>
        /// Same mapping as in the dual absolute factory. Proximity probes give a shaft relative
        /// factory and velocity sensors a bearing absolute factory. Any other family throws
        /// NotSupportedException, and a new instance is returned each time.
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
        /// <summary>Checks the and update frequency span parameters.
        /// </summary>
        /// <param name="channelA">The channel A.</param>
        /// <param name="channelB">The channel B.</param>
        /// <param name="channelC">The channel C.</param>
        /// <param name="channelD">The channel D.</param>
        private static void CheckAndUpdateFrequencySpanParameters(XmxSingleChannel channelA, XmxSingleChannel channelB, XmxSingleChannel channelC, XmxSingleChannel channelD)
        {
            // All four blocks are cast to the shaft absolute single channel interface, so each one
            // must implement it or the cast throws.
            var shaftAbsoluteVibrationBlockA = (IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock)channelA.ProcessingBlock;
            var shaftAbsoluteVibrationBlockB = (IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock)channelB.ProcessingBlock;
            var shaftAbsoluteVibrationBlockC = (IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock)channelC.ProcessingBlock;
            var shaftAbsoluteVibrationBlockD = (IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock)channelD.ProcessingBlock;

            // A is the reference, and B, C and D are each compared and overwritten on their own.
            // For example, if C already equals A but B and D differ, only B and D are changed in
            // place.
            if (!shaftAbsoluteVibrationBlockA.Monitoring.FrequencySpanParameters.Equals(shaftAbsoluteVibrationBlockB.Monitoring.FrequencySpanParameters))
            {
                shaftAbsoluteVibrationBlockB.Monitoring.FrequencySpanParameters.CopyFrom(shaftAbsoluteVibrationBlockA.Monitoring.FrequencySpanParameters);
            }

            if (!shaftAbsoluteVibrationBlockA.Monitoring.FrequencySpanParameters.Equals(shaftAbsoluteVibrationBlockC.Monitoring.FrequencySpanParameters))
            {
                shaftAbsoluteVibrationBlockC.Monitoring.FrequencySpanParameters.CopyFrom(shaftAbsoluteVibrationBlockA.Monitoring.FrequencySpanParameters);
            }

            if (!shaftAbsoluteVibrationBlockA.Monitoring.FrequencySpanParameters.Equals(shaftAbsoluteVibrationBlockD.Monitoring.FrequencySpanParameters))
            {
                shaftAbsoluteVibrationBlockD.Monitoring.FrequencySpanParameters.CopyFrom(shaftAbsoluteVibrationBlockA.Monitoring.FrequencySpanParameters);
            }
        }
        #endregion

        #endregion
    }
}
