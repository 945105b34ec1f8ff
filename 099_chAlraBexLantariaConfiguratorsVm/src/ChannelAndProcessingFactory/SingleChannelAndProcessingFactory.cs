using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.SingleChannelFactory;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.ChannelAndProcessingFactory
{
    public abstract class SingleChannelAndProcessingFactory : ISingleChannelAndProcessingFactory, IChannelAndProcessingFactory
    {
        public abstract ProcessingBlockDescriptor Descriptor { get; }

        public virtual bool IsCompatible(ISlot slot, ProcessingBlockDescriptor targetProcessingBlock)
        {
            return Descriptor.Equals(targetProcessingBlock) && IsCompatible(slot);
        }

        public abstract bool IsCompatible(ISlot slot);

        public virtual void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            var singleChannelProperties = (SingleChannelProperties)channelProperties;
            var channel = CreateSingleChannelAndProcessing(singleChannelProperties, slot.Descriptor.NodeType, slot.Name);
            var owner = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;
            owner.AddSlotElement(slot, (IConfigurationNodeSlotElement)channel);
        }

        public ISingleChannel CreateSingleChannelAndProcessing(SingleChannelProperties singleChannelProperties, ConfigurationNodeType configurationNodeType, string channelName)
        {
            if (!SingleChannelFactoryManager.TryGetFactory(configurationNodeType, singleChannelProperties, out var singleChannelFactory))
            {
                throw new NotSupportedException($"Single channel factory not found for {configurationNodeType.Name}. Registered devices: {SingleChannelFactoryManager.FactoryNodes}");
            }

            var channel = singleChannelFactory.CreateSingleChannel();
            channel.Name = channelName;
            AssignProcessing(channel);
            UpdateInputChannel(configurationNodeType, channel, singleChannelProperties, ((IProcessingBlock)channel.ProcessingBlock).Coupling);
            return channel;
        }

        protected abstract void AssignProcessing(ISingleChannel channel);

        protected abstract void UpdateInputChannel(ConfigurationNodeType nodeType, ISingleChannel channel, SingleChannelProperties singleChannelProperties, SignalCoupling oldCoupling);
    }
}
