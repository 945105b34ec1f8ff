using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
	[ProtoContract(AsReferenceDefault = true)]
	public class XmsiDmsDiscoveredDataInterfaceConnectorConfiguration : DmsDiscoveredDataInterfaceConnectorConfiguration
	{
		public const string CONNECTOR_TYPE = "XmsiDmsDiscoveredDataInterfaceConnectorConfiguration";

		public new static readonly PersistedElementDefinition<XmsiDmsDiscoveredDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<XmsiDmsDiscoveredDataInterfaceConnectorConfiguration>(
			CONNECTOR_TYPE,
			new IPropertyDefinition<XmsiDmsDiscoveredDataInterfaceConnectorConfiguration>[0],
			_ => new XmsiDmsDiscoveredDataInterfaceConnectorConfiguration(),
			DmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override string Name => string.Format(Properties.Resources.XmsiDmsDeviceConnector_Name, SerialNumber);

		public override ConfigurationNodeType SupportedConfigurationNodeType => DmsConfigurationNodeTypeProvider.DmsXmsiModule;

		protected override string NodeName => CONNECTOR_TYPE;

		public XmsiDmsDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
			: base(discoveredDeviceIdentifier)
		{
		}

		internal XmsiDmsDiscoveredDataInterfaceConnectorConfiguration(XmlReader reader)
		{
			ReadXml(reader);
		}

		private XmsiDmsDiscoveredDataInterfaceConnectorConfiguration()
		{
		}

		protected override INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber)
		{
			return new XmsiDmsModuleNetworkNodeIdentifier(serialNumber);
		}
	}
}
