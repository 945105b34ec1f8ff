using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

/// <summary>
///     Compares the system definition to the remote archived one
/// </summary>
public interface ISystemConfigurationComparer
{
    /// <summary>
    /// Compares a local hardware device configuration with the one read back from the device.
    /// Returns true when they match.
    /// </summary>
    bool CompareConfiguration(HardwareDevice localConfiguration, HardwareDevice deviceConfiguration);

    /// <summary>
    ///     Compare the remote "archived" config and the local config locally available
    /// </summary>
    /// <param name="localDevice">The local config (configuration of the Configurator)</param>
    /// <param name="remoteHardwareDevice">The remote config (configuration of the Device)</param>
    /// <returns>True if the configurations are the same</returns>
    bool CompareConfiguration(IDevice localDevice, HardwareDevice remoteHardwareDevice);
}
