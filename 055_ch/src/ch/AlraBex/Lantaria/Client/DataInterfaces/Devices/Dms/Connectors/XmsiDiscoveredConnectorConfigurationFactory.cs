using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
	internal class XmsiDiscoveredConnectorConfigurationFactory : IConnectorConfigurationFactory, IDiscoveredDataInterfaceConnectorConfigurationFactory
	{
		public static readonly XmsiDiscoveredConnectorConfigurationFactory Instance = new XmsiDiscoveredConnectorConfigurationFactory();

		private XmsiDiscoveredConnectorConfigurationFactory()
		{
		}

		public bool IsSupported(string connectorType)
		{
			return connectorType == XmsiDmsDiscoveredDataInterfaceConnectorConfiguration.CONNECTOR_TYPE;
		}

		public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
		{
			return deviceTypeInformation.TypeIdentifier.Equals(XmsiDmsModuleNetworkNodeProvider.Identifier) && deviceTypeInformation.Package.Equals(DmsGlobalProvider.PackageId);
		}

		public IConnectorConfiguration CreateConnectorConfiguration(XmlReader xmlReader)
		{
			return new XmsiDmsDiscoveredDataInterfaceConnectorConfiguration(xmlReader);
		}

		public IDiscoveredDataInterfaceConnectorConfiguration CreateDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
		{
			return new XmsiDmsDiscoveredDataInterfaceConnectorConfiguration(discoveredDeviceIdentifier);
		}
	}
}
