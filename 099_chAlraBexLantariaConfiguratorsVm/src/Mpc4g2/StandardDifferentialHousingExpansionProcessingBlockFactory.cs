/*
 * Builds a dual channel on an Mpc4g2 dual-channel slot whose X and Y members are first built by
 * the housing expansion channel factory. BuildAndAssignChannel then gets a dual-channel factory
 * for the slot's node type and gives the new dual channel a housing expansion processing block. It
 * then links both member slots to the dual channel and adds it to the node that owns the slot.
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
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialHousingExpansion;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
	public class StandardDifferentialHousingExpansionProcessingBlockFactory : StandardMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType =>
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DifferentialHousingExpansionProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            var slotWithChannel = (Slot<Mpc4g2Channel>)slot;
            // Throws InvalidCastException unless the properties are DualChannelProperties, which
            // hold the X and Y slot and properties pairs.
            DualChannelProperties channelProp = (DualChannelProperties)channelProperties;

            // A single factory instance builds both members in order, X first and then Y.
            StandardHousingExpansionChannelFactory standardHousingExpansionChannelFactory = new StandardHousingExpansionChannelFactory();
            standardHousingExpansionChannelFactory.BuildAndAssignChannel(channelProp.ChannelItemX.Slot, channelProp.ChannelItemX.Properties);
            standardHousingExpansionChannelFactory.BuildAndAssignChannel(channelProp.ChannelItemY.Slot, channelProp.ChannelItemY.Properties);

            IDualChannelFactory dualChannelFactory;
            // Factories are looked up by the slot's node type; a missing one raises
            // NotSupportedException naming the slot, after both members were already built.
            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out dualChannelFactory))
            {
                throw new NotSupportedException(string.Format(MultiChannelAndProcessingFactoryErrors.ProcessFactoryNotFoundExceptionMessageTemplate, slot.Name));
            }

            var dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            // This block takes no dual channel in its constructor, so it can be attached before
            // the X and Y slots are set.
            dualChannel.ProcessingBlock = new Mpc4g2StandardDifferentialHousingExpansionProcessingBlock();

            dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)channelProp.ChannelItemX.Slot;
            dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)channelProp.ChannelItemY.Slot;

            var slotWithSlot = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;
            slotWithSlot.AddSlotElement(slot, dualChannel);
        }
    }
}
