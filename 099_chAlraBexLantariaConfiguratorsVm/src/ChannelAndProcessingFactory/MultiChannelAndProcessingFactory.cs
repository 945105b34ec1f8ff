using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.ChannelAndProcessingFactory
{
    public abstract class MultiChannelAndProcessingFactory : IChannelAndProcessingFactory
    {
        protected abstract ConfigurationNodeType SupportedConfigurationNodeType { get; }

        public abstract ProcessingBlockDescriptor Descriptor { get; }

        public virtual bool IsCompatible(ISlot slot, ProcessingBlockDescriptor targetProcessingBlock)
        {
            return Descriptor.Equals(targetProcessingBlock) && IsCompatible(slot);
        }

        public virtual bool IsCompatible(ISlot slot)
        {
            return slot.Descriptor.NodeType.Is(SupportedConfigurationNodeType);
        }

        public abstract void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties);
    }
}
