/*
 * Turns an XMX input channel into its bus identifier by reading the channel's input id and passing
 * it to XmxBusHelper.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Vm600.Vm600.Bus.InputOutputIdentifier;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Bus
{
    public class XmxInputOutputIdentifierFactory : IInputOutputIdentifierFactory
    {
        public bool IsApplicable(IInputChannel inputChannel)
        {
            return inputChannel is IXmxInputChannel;
        }

        /// <summary>
        /// Call IsApplicable first: the cast throws for channels that are not IXmxInputChannel, and
        /// an unmapped id makes the helper throw.
        /// </summary>
        public InputOutputIdentifier GetIdentifier(IInputChannel inputChannel)
        {
            return XmxBusHelper.GetInputOutputIdentifier(((IXmxInputChannel)inputChannel).InputId.Value);
        }
    }
}
