using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
	internal class XtranDiscoveredConnectorConfigurationFactory : IConnectorConfigurationFactory, IDiscoveredDataInterfaceConnectorConfigurationFactory
	{
		public static readonly XtranDiscoveredConnectorConfigurationFactory Instance = new XtranDiscoveredConnectorConfigurationFactory();

		private XtranDiscoveredConnectorConfigurationFactory()
		{
		}

		public bool IsSupported(string connectorType)
		{
			return connectorType == XtranDmsDiscoveredDataInterfaceConnectorConfiguration.CONNECTOR_TYPE;
		}

		public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
		{
			return deviceTypeInformation.TypeIdentifier.Equals(XtranDmsModuleNetworkNodeProvider.Identifier) && deviceTypeInformation.Package.Equals(DmsGlobalProvider.PackageId);
		}

		public IConnectorConfiguration CreateConnectorConfiguration(XmlReader xmlReader)
		{
			return new XtranDmsDiscoveredDataInterfaceConnectorConfiguration(xmlReader);
		}

		public IDiscoveredDataInterfaceConnectorConfiguration CreateDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
		{
			return new XtranDmsDiscoveredDataInterfaceConnectorConfiguration(discoveredDeviceIdentifier);
		}
	}
}
