/*
 * An input channel under both the VM600 and common input channel contracts, linked to its
 * XmxSingleChannel and XmxDevice.
 */
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxInputChannel : IVm600InputChannel, IInputChannel
{
    XmxSingleChannel Channel { get; }

    XmxDevice Device { get; }

    /// <summary>
    /// Nullable, so callers must handle a channel that has no XmxInputId.
    /// </summary>
    XmxInputId? InputId { get; }
}
