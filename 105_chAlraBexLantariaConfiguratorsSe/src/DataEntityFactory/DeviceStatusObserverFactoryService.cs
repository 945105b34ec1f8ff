using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.DataEntityFactory;

public class DeviceStatusObserverFactoryService : IDeviceStatusObserverFactoryService
{
    private readonly List<IDeviceStatusObserverFactory> _factories = new List<IDeviceStatusObserverFactory>();

    public void RegisterFactory(IDeviceStatusObserverFactory factory)
    {
        _factories.Add(factory ?? throw new ArgumentNullException(nameof(factory)));
    }

    public IDeviceStatusObserver CreateObserver(IConnectableDevice device)
    {
        return _factories.First(f => f.IsApplicable(device)).CreateObserver(device);
    }
}
