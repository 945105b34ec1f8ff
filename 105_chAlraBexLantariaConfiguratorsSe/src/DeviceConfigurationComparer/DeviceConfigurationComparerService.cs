using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceConfigurationComparer;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.DeviceConfigurationComparer;

public class DeviceConfigurationComparerService : IDeviceConfigurationComparerService
{
    private readonly List<IDeviceConfigurationComparerFactory> _factories = new List<IDeviceConfigurationComparerFactory>();

    public void RegisterFactory(IDeviceConfigurationComparerFactory factory)
    {
        _factories.Add(factory ?? throw new ArgumentNullException(nameof(factory)));
    }

    public bool CompareDeviceConfigurations(IDevice device1, IDevice device2)
    {
        return _factories.First(f => f.IsApplicable(device1, device2)).GetDeviceConfigurationComparer().CompareConfiguration(device1, device2);
    }
}
