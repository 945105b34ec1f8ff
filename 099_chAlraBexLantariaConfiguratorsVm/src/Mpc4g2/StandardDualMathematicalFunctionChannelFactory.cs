/*
 * Builds an Mpc4g2 dual channel that computes a mathematical function from two existing single
 * channels. Instead of building new members, BuildAndAssignChannel puts back into the X and Y
 * slots the single channels that the processing properties hold by slot Id. It then gets a
 * dual-channel factory for the slot's node type and creates a processing block whose protection
 * settings take both data entities and the function from those properties. Finally it links both
 * slots and adds the dual channel to the slot's owning node.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.ProcessingProperties;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualMathematicalFunction;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
	public class StandardDualMathematicalFunctionChannelFactory : StandardMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType =>
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DualMathematicalFunctionProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            DualChannelProperties channelProp = (DualChannelProperties)channelProperties;
            // Both casts throw InvalidCastException unless the caller supplies
            // DualChannelProperties carrying dual mathematical function processing properties.
            DualMathematicalFunctionProcessingProperties processingProperties =
                (DualMathematicalFunctionProcessingProperties)channelProp.ProcessingProperties;

            var slotX = (Slot<Mpc4g2Channel>)channelProp.ChannelItemX.Slot;
            var slotY = (Slot<Mpc4g2Channel>)channelProp.ChannelItemY.Slot;

            // Each slot gets back the single channel stored under its own slot Id. This happens
            // before the factory lookup, so a failed lookup leaves the slots already holding these
            // channels.
            Mpc4g2SingleChannel singleChannelXBackup = (Mpc4g2SingleChannel)processingProperties.SingleChannelsBySlotIds[slotX.Id];
            Mpc4g2SingleChannel singleChannelYBackup = (Mpc4g2SingleChannel)processingProperties.SingleChannelsBySlotIds[slotY.Id];
            slotX.Object = singleChannelXBackup;
            slotY.Object = singleChannelYBackup;

            IDualChannelFactory dualChannelFactory;
            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out dualChannelFactory))
            {
                throw new NotSupportedException(string.Format(MultiChannelAndProcessingFactoryErrors.ProcessFactoryNotFoundExceptionMessageTemplate, slot.Name));
            }
            var dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            // The nested initializer sets DataEntityA, DataEntityB and Function on the Protection
            // object the block already holds rather than replacing it, so a null Protection would
            // throw NullReferenceException.
            dualChannel.ProcessingBlock = new Mpc4g2StandardDualMathematicalFunctionProcessingBlock
            {
                Protection =
                {
                    DataEntityA = processingProperties.DataEntityA,
                    DataEntityB = processingProperties.DataEntityB,
                    Function = processingProperties.Function
                }
            };
            // The same slot objects whose contents were restored above become the dual channel's X
            // and Y members.
            dualChannel.XSingleChannelSlot = slotX;
            dualChannel.YSingleChannelSlot = slotY;

            var slotWithSlot = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;
            slotWithSlot.AddSlotElement(slot, dualChannel);
        }
    }
}
