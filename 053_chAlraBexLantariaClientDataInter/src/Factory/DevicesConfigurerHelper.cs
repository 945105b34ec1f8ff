/*
 * Turns network device identifiers into connector configurations, choosing a provider by the
 * runtime type of each identifier. Manual identifiers go to the manual provider and discovered
 * identifiers to the discovered provider. When a provider cannot build a configuration, the
 * failure is logged and then thrown like an identifier of any other type. One failing device
 * therefore aborts the whole list.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory
{
    public static class DevicesConfigurerHelper
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Devices DI");

        public static List<IConnectorConfiguration> GenerateConnectorConfigurations(IEnumerable<NetworkDeviceIdentifier> networkDeviceIdentifiers)
        {
            var result = new List<IConnectorConfiguration>();

            // The result has one configuration per identifier, in input order. An exception from
            // any identifier stops the loop, and no partial list is returned.
            foreach (var networkDeviceIdentifier in networkDeviceIdentifiers)
            {
                result.Add(GenerateConnectorConfiguration(networkDeviceIdentifier));
            }
            return result;
        }

        public static IConnectorConfiguration GenerateConnectorConfiguration(NetworkDeviceIdentifier networkDeviceIdentifier)
        {
            switch (networkDeviceIdentifier)
            {
                case ManualDeviceIdentifier manualDevice:
                {
                    if (ManualDataInterfaceConnectorConfigurationsProvider
                        .TryGetConnectorConfiguration(manualDevice, out var manualDataInterfaceConnectorConfiguration))
                    {
                        // The null-forgiving operator relies on the Try pattern handing back a
                        // value whenever it returns true.
                        return manualDataInterfaceConnectorConfiguration!;
                    }
                    _logger.Error("Unable to generate a proper connector configuration for a device of type {TypeIdentifier} at address {Address}", networkDeviceIdentifier.DeviceTypeInformation.TypeIdentifier, manualDevice.Address);
                    // Break leaves the switch and reaches the throw below, so this device is both
                    // logged and thrown as an out-of-range argument.
                    break;
                }
                case DiscoveredDeviceIdentifier discoveredDevice:
                {
                    if (DiscoveredDataInterfaceConnectorConfigurationsProvider
                        .TryGetConnectorConfiguration(discoveredDevice, out var discoveredDataInterfaceConnectorConfiguration))
                    {
                        return discoveredDataInterfaceConnectorConfiguration!;
                    }
                    _logger.Error("Unable to generate a proper connector configuration for a device named {DeviceName}, id: {Name}", discoveredDevice.DeviceTypeInformation.DeviceName, discoveredDevice.Name);
                    break;
                }
            }
            // Also reached for identifiers of any other subclass and for null, since a type
            // pattern never matches null.
            throw new ArgumentOutOfRangeException("networkDeviceIdentifier", "Trying to generate a connector configuration for an unknown type of identifier");
        }
    }
}
