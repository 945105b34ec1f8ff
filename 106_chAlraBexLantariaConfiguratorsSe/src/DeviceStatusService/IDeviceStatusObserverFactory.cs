/*
 * Declares a factory that says whether it applies to a device and creates a status observer for
 * it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;

public interface IDeviceStatusObserverFactory
{
    bool IsApplicable(IDevice device);

    IDeviceStatusObserver CreateObserver(IDevice device);
}
