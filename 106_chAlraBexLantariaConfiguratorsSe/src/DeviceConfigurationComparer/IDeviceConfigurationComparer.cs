/*
 * Declares a comparison of the configurations of two devices that yields a bool.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceConfigurationComparer;

public interface IDeviceConfigurationComparer
{
    bool CompareConfiguration(IDevice device1, IDevice device2);
}
