/*
 * Declares a service that registers device status observer factories and creates an observer for a
 * given connectable device.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;

public interface IDeviceStatusObserverFactoryService
{
    void RegisterFactory(IDeviceStatusObserverFactory factory);

    IDeviceStatusObserver CreateObserver(IConnectableDevice device);
}
