/*
 * Exposes a channel's optional device and properties, plus a try-pattern slot lookup that reports
 * success as a bool.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelSignalInput;

public interface IChannelViewModel
{
    IDevice? Device { get; }

    ChannelProperties? ChannelProperties { get; }
    
    bool TryGetSlot(out ISlot? slot);
}
