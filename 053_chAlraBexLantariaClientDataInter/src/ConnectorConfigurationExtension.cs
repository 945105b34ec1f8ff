/*
 * Converts a connector configuration into the driver connection configuration for its kind. A
 * manual configuration carries over its host name or IP address. A discovered configuration
 * carries over its serial number.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;

public static class ConnectorConfigurationExtension
{
    public static IDriverConnectionConfiguration ToDriverConnectionConfiguration(this IConnectorConfiguration connectorConfiguration)
    {
        switch (connectorConfiguration)
        {
            case IManualDataInterfaceConnectorConfiguration manualConfiguration:
                return new ManualDriverConnectionConfiguration(manualConfiguration.HostNameOrIpAddress);
            case IDiscoveredDataInterfaceConnectorConfiguration discoveredConfiguration:
                return new DiscoveredDriverConnectionConfiguration(discoveredConfiguration.SerialNumber);
            default:
                // Any other implementation, including a null configuration, matches neither type
                // pattern and ends here with ArgumentOutOfRangeException.
                throw new ArgumentOutOfRangeException();
        }
    }
}
