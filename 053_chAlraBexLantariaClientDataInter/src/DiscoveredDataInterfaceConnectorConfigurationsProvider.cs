using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
	/// <summary>
	/// Process-wide registry shared by every caller; factories are added and never removed.
	/// </summary>
	public static class DiscoveredDataInterfaceConnectorConfigurationsProvider
	{
		private static readonly object _lock = new object();
		private static readonly List<IDiscoveredDataInterfaceConnectorConfigurationFactory> _connectorConfigurationFactories =
			new List<IDiscoveredDataInterfaceConnectorConfigurationFactory>();

		public static void RegisterConnectorConfigurationFactory(
			IDiscoveredDataInterfaceConnectorConfigurationFactory connectorConfigurationFactory)
		{
			// The same lock guards registration and lookup so the list is never changed while
			// being enumerated.
			lock (_lock)
			{
				// Duplicates are not rejected, and the order of registration is the order of
				// lookup.
				_connectorConfigurationFactories.Add(connectorConfigurationFactory);
			}
		}

		/// <summary>
		/// Tries to create a connector configuration for a specific discovered device identifier.
		/// </summary>
		/// <param name="discoveredDeviceIdentifier">The discovered device identifier.</param>
		/// <param name="connectorConfiguration">The created connector configuration, or null if not supported.</param>
		/// <returns>A value indicating whether the operation succeeded or not.</returns>
		public static bool TryGetConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier, out IDiscoveredDataInterfaceConnectorConfiguration connectorConfiguration)
		{
			lock (_lock)
			{
				// Only the first registered factory that supports the device type is used; later
				// matches are ignored.
				foreach (var factory in from factory in _connectorConfigurationFactories where factory.IsSupported(discoveredDeviceIdentifier.DeviceTypeInformation) select factory)
				{
					connectorConfiguration = factory.CreateDiscoveredDataInterfaceConnectorConfiguration(discoveredDeviceIdentifier);
					return true;
				}

				connectorConfiguration = null;
				// No supporting factory, including an empty registry, gives false with a null
				// configuration.
				return false;
			}
		}
	}
}
