/*
 * Builds a SIL rotor expansion single-taper channel. Position channels are first built into the X
 * and Y slots, then a dual-channel model is obtained from the factory registered for the dual
 * slot's node type. The model is wired to both slots, given a single-taper processing block, and
 * added to its owner.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class SilRotorExpansionSingleTaperChannelFactory : SilMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2RotorExpansionSingleTaperProcessingBlock.Descriptor;


        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            // Only DualChannelProperties is accepted; any other type throws InvalidCastException
            // at this cast.
            var dualChannelProperties = (DualChannelProperties)channelProperties;

            var positionChannelFactory = new SilPositionChannelFactory();
            positionChannelFactory.BuildAndAssignChannel(dualChannelProperties.ChannelItemX.Slot,
                                                             dualChannelProperties.ChannelItemX.Properties);
            positionChannelFactory.BuildAndAssignChannel(dualChannelProperties.ChannelItemY.Slot,
                                                            dualChannelProperties.ChannelItemY.Properties);
            // A missing factory throws only after both position channels already exist in their
            // slots.
            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out var dualChannelFactory))
            {
                throw new NotSupportedException($"Dual channel factory not found.");
            }

            Mpc4g2DualChannel model = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            // The X and Y slots must be Slot<Mpc4g2Channel>, or these casts throw.
            model.XSingleChannelSlot = (Slot<Mpc4g2Channel>)dualChannelProperties.ChannelItemX.Slot;
            model.YSingleChannelSlot = (Slot<Mpc4g2Channel>)dualChannelProperties.ChannelItemY.Slot;
            // The slots are assigned before this line, so the model handed to the block
            // constructor already references both channels.
            model.ProcessingBlock = new ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Mpc4g2SilRotorExpansionSingleTaperProcessingBlock(model);

            // The owner of the slot's collection must implement IConfigurationNodeWithSlots;
            // AddSlotElement then places the model in the dual slot.
            var owner = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;
            owner.AddSlotElement(slot, model);
        }
    }
}
