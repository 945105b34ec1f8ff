/*
 * Declares a factory that says whether it applies to a pair of devices and supplies a
 * configuration comparer.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceConfigurationComparer;

public interface IDeviceConfigurationComparerFactory
{
    bool IsApplicable(IDevice device1, IDevice device2);

    IDeviceConfigurationComparer GetDeviceConfigurationComparer();
}
