/*
 * Supplies XMX tacho channels to the single-channel factory lookup. It applies to the tacho node
 * type, and also to an auxiliary channel whose selected processing carries the Tacho coupling
 * flag. It creates tacho channels with automatic naming enabled.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.SingleChannelFactory
{
    public class XmxTachoChannelFactory : ChannelFactory.SingleChannelFactory.ISingleChannelFactory
    {
        public bool IsApplicable(ConfigurationNodeType configurationNodeType, SingleChannelProperties singleChannelProperties)
        {
            // Only the Tacho bit is tested, so a coupling that mixes Tacho with other flags still
            // matches. An auxiliary node whose processing is not a single-channel block descriptor
            // falls through and returns false.
            if (configurationNodeType.Is(XmxConfigurationNodeTypeProvider.XmxAuxiliaryChannel)  && singleChannelProperties.SelectedProcessing is SingleChannelProcessingBlockDescriptor channel && (channel.Coupling & global::ch.AlraBex.Lantaria.Common.Configuration.SignalCoupling.Tacho) == global::ch.AlraBex.Lantaria.Common.Configuration.SignalCoupling.Tacho)
            {
                return true;
            }
            // Apart from the auxiliary case above, only the tacho node type qualifies, whatever
            // the properties hold.
            return configurationNodeType.Is(XmxConfigurationNodeTypeProvider.XmxTachoChannel);
        }

        public bool IsCompatible(ISingleChannel singleChannel)
        {
            return singleChannel is XmxTachoChannel;
        }

        public ISingleChannel CreateSingleChannel()
        {
            var singleChannel = new XmxTachoChannel();
            singleChannel.IsAutoNaming = true;
            return singleChannel;
        }
    }
}
