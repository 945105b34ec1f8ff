/*
 * Supplies XMX dynamic channels to the single-channel factory lookup. It is applicable to the
 * dynamic-channel node type alone, and it creates dynamic channels that start with automatic
 * naming enabled.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.SingleChannelFactory
{
    public class XmxDynamicChannelFactory : ChannelFactory.SingleChannelFactory.ISingleChannelFactory
    {
        public bool IsApplicable(ConfigurationNodeType configurationNodeType, SingleChannelProperties singleChannelProperties)
        {
            // The channel properties are ignored; only the node type decides.
            return configurationNodeType.Is(XmxConfigurationNodeTypeProvider.XmxDynamicChannel);
        }

        public bool IsCompatible(ISingleChannel singleChannel)
        {
            // Compatibility is a runtime type test on the existing channel.
            return singleChannel is XmxDynamicChannel;
        }

        public ISingleChannel CreateSingleChannel()
        {
            var singleChannel = new XmxDynamicChannel();
            singleChannel.IsAutoNaming = true;
            return singleChannel;
        }
    }
}
