/*
 * Declares a service that takes comparer factory registrations and compares two devices'
 * configurations, returning a bool.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceConfigurationComparer;

public interface IDeviceConfigurationComparerService
{
    void RegisterFactory(IDeviceConfigurationComparerFactory factory);
    bool CompareDeviceConfigurations(IDevice device1, IDevice device2);
}
