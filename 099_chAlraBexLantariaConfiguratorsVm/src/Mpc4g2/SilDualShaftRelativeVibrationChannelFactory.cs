/*
 * Builds a SIL dual shaft-relative vibration channel. The X and Y slots each get a single
 * shaft-relative channel from SilShaftRelativeVibrationChannelFactory. A dual-channel model is
 * then created through the factory registered for the dual slot's node type, given a SIL dual
 * processing block and both single-channel slots, and added to the owning node. Afterwards the
 * protection frequency span parameters of the two single channels are aligned so that Y matches X.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class SilDualShaftRelativeVibrationChannelFactory : SilMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType =>
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DualShaftRelativeProcessingBlock.Descriptor;


        /// <summary>
        /// Expects DualChannelProperties; any other ChannelProperties type throws
        /// InvalidCastException at the first cast.
        /// </summary>
        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            var dualChannelProperties = (DualChannelProperties)channelProperties;
            var shaftRelativeChannelFactory = new SilShaftRelativeVibrationChannelFactory();
            shaftRelativeChannelFactory.BuildAndAssignChannel(dualChannelProperties.ChannelItemX.Slot,
                                                            dualChannelProperties.ChannelItemX.Properties);
            shaftRelativeChannelFactory.BuildAndAssignChannel(dualChannelProperties.ChannelItemY.Slot,
                                                             dualChannelProperties.ChannelItemY.Properties);
            // These reads depend on the two builds above having put Mpc4g2SingleChannel objects
            // into the X and Y slots; any other object type makes the cast throw.
            var xChannel = (Mpc4g2SingleChannel)dualChannelProperties.ChannelItemX.Slot.Object;
            var yChannel = (Mpc4g2SingleChannel)dualChannelProperties.ChannelItemY.Slot.Object;

            // When this throws, both single channels have already been built and assigned.
            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out var dualChannelFactory))
            {
                throw new NotSupportedException($"Dual channel factory not found.");
            }

            Mpc4g2DualChannel model = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();

            // Unlike the taper factories, this block is constructed without a reference to the
            // model.
            model.ProcessingBlock = new ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Mpc4g2SilDualShaftRelativeProcessingBlock();
            model.XSingleChannelSlot = (Slot<Mpc4g2Channel>)dualChannelProperties.ChannelItemX.Slot;
            model.YSingleChannelSlot = (Slot<Mpc4g2Channel>)dualChannelProperties.ChannelItemY.Slot;
            
            // The owner of the slot's collection must implement IConfigurationNodeWithSlots, or
            // the cast throws.
            var owner = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;
            owner.AddSlotElement(slot, model);

            CheckAndUpdateFrequencySpanParameters(xChannel, yChannel);

        }

        /// <summary>
        /// Both processing blocks must be Mpc4g2ShaftRelativeProcessingBlock instances, or the
        /// casts throw. X is the source and Y the target, so X's span settings win whenever the two
        /// differ.
        /// </summary>
        private void CheckAndUpdateFrequencySpanParameters(Mpc4g2SingleChannel xChannel, Mpc4g2SingleChannel yChannel)
        {
            var firstDone = (Mpc4g2ShaftRelativeProcessingBlock)xChannel.ProcessingBlock;
            var secondDone = (Mpc4g2ShaftRelativeProcessingBlock)yChannel.ProcessingBlock;

            if (!firstDone.Protection.FrequencySpanParameters.Equals(
                secondDone.Protection.FrequencySpanParameters))
            {

                secondDone.Protection.FrequencySpanParameters.CopyFrom(
                    firstDone.Protection
                    .FrequencySpanParameters);
            }
        }
        
    }
}
