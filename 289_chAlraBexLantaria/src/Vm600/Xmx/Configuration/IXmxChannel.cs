/*
 * Ties a configuration channel to the concrete XmxDevice it belongs to.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxChannel : IChannel
{
    XmxDevice Device { get; }
}
