namespace ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
/// <summary>
/// Contains information abount device configuration and cymedor extracted from device configuration
/// </summary>
public class DeviceSplitConfigurationInfo
{
    /// <summary>
    /// Gets the device configuration content.
    /// </summary>
    /// <value>
    /// The device configuration.
    /// </value>
    public string DeviceConfiguration { get; }

    /// <summary>
    /// Gets the cymedor configuration content.
    /// </summary>
    public string CymedorConfiguration { get; }

    /// <summary>
    /// Gets the cymedor configuration hash.
    /// </summary>
    /// <value>
    /// The cymedor configuration hash.
    /// </value>
    public string CymedorConfigurationHash { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceSplitConfigurationInfo"/> class.
    /// </summary>
    /// <param name="deviceConfiguration">The device configuration xml content.</param>
    /// <param name="cymedorConfiguration">The cymedor configuration xml content.</param>
    /// <param name="cymedorConfigurationHash">The cymedor configuration hash.</param>
    public DeviceSplitConfigurationInfo(string deviceConfiguration, string cymedorConfiguration, string cymedorConfigurationHash = null)
    {
        // Stored as given, with no validation; any value may be null.
        DeviceConfiguration = deviceConfiguration;
        CymedorConfiguration = cymedorConfiguration;
        // Optional; null when no hash was supplied.
        CymedorConfigurationHash = cymedorConfigurationHash;
    }
}
