/*
 * An XMX input channel that is also an input channel reference and exposes a separate VM600 input
 * channel.
 */
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxInputChannelReference : IXmxInputChannel, IInputChannelReference
{
    /// <summary>
    /// Typed as the base IVm600InputChannel, so the type allows a channel that is not an XMX one.
    /// </summary>
    IVm600InputChannel Vm600InputChannel { get; }
}
