/*
 * Holds a process-wide list of factories that build manual data-interface connector
 * configurations. Registration and lookup both run under one lock. A lookup asks the factories for
 * a configuration matching a manual device identifier.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
	public static class ManualDataInterfaceConnectorConfigurationsProvider
	{
		private static readonly object m_lock = new object();
		private static readonly List<IManualDataInterfaceConnectorConfigurationFactory> m_connectorConfigurationFactories =
			new List<IManualDataInterfaceConnectorConfigurationFactory>();

		public static void RegisterConnectorConfigurationFactory(IManualDataInterfaceConnectorConfigurationFactory connectorConfigurationFactory)
		{
			lock (m_lock)
			{
				m_connectorConfigurationFactories.Add(connectorConfigurationFactory);
			}
		}

		public static bool TryGetConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier, out IManualDataInterfaceConnectorConfiguration connectorConfiguration)
		{
			lock (m_lock)
			{
				// The first registered factory that supports the device type information builds
				// the configuration, and later factories are not asked. If no factory matches, the
				// out value is null and false is returned.
				foreach (var factory in from factory in m_connectorConfigurationFactories where factory.IsSupported(manualDeviceIdentifier.DeviceTypeInformation) select factory)
				{
					connectorConfiguration = factory.CreateManualDataInterfaceConnectorConfiguration(manualDeviceIdentifier);
					return true;
				}

				connectorConfiguration = null;
				return false;
			}
		}
	}
}
