/*
 * Supplies XMX quasi-static channels to the single-channel factory lookup. It applies to the
 * quasi-static node type, and also to an auxiliary channel whose selected processing carries the
 * Ccld coupling flag. It creates quasi-static channels with automatic naming enabled.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.SingleChannelFactory
{
    public class XmxQuasiStaticChannelFactory : ChannelFactory.SingleChannelFactory.ISingleChannelFactory
    {
        public bool IsApplicable(ConfigurationNodeType configurationNodeType, SingleChannelProperties singleChannelProperties)
        {
            // The masked comparison tests only the Ccld bit, so a coupling that combines Ccld with
            // other flags still matches. An auxiliary node whose processing is not a
            // single-channel block descriptor falls through to the node-type check below and
            // returns false.
            if (configurationNodeType.Is(XmxConfigurationNodeTypeProvider.XmxAuxiliaryChannel)  && singleChannelProperties.SelectedProcessing is SingleChannelProcessingBlockDescriptor channel && (channel.Coupling & global::ch.AlraBex.Lantaria.Common.Configuration.SignalCoupling.Ccld) == global::ch.AlraBex.Lantaria.Common.Configuration.SignalCoupling.Ccld)
            {
                return true;
            }
            // Apart from the auxiliary case above, only the quasi-static node type qualifies,
            // whatever the properties hold.
            return configurationNodeType.Is(XmxConfigurationNodeTypeProvider.XmxQuasiStaticChannel);
        }

        public bool IsCompatible(ISingleChannel singleChannel)
        {
            return singleChannel is XmxQuasiStaticChannel;
        }

        public ISingleChannel CreateSingleChannel()
        {
            var singleChannel = new XmxQuasiStaticChannel();
            singleChannel.IsAutoNaming = true;
            return singleChannel;
        }
    }
}
