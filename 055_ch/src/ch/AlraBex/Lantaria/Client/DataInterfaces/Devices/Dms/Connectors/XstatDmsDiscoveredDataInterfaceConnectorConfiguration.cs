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
	public class XstatDmsDiscoveredDataInterfaceConnectorConfiguration : DmsDiscoveredDataInterfaceConnectorConfiguration
	{
		public const string CONNECTOR_TYPE = "XstatDmsDiscoveredDataInterfaceConnectorConfiguration";

		public new static readonly PersistedElementDefinition<XstatDmsDiscoveredDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<XstatDmsDiscoveredDataInterfaceConnectorConfiguration>(
			CONNECTOR_TYPE,
			new IPropertyDefinition<XstatDmsDiscoveredDataInterfaceConnectorConfiguration>[0],
			_ => new XstatDmsDiscoveredDataInterfaceConnectorConfiguration(),
			DmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override string Name => string.Format(Properties.Resources.XstatDmsDeviceConnector_Name, SerialNumber);

		public override ConfigurationNodeType SupportedConfigurationNodeType => DmsConfigurationNodeTypeProvider.DmsXstatModule;

		protected override string NodeName => CONNECTOR_TYPE;

		public XstatDmsDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
			: base(discoveredDeviceIdentifier)
		{
		}

		internal XstatDmsDiscoveredDataInterfaceConnectorConfiguration(XmlReader reader)
		{
			ReadXml(reader);
		}

		private XstatDmsDiscoveredDataInterfaceConnectorConfiguration()
		{
		}

		protected override INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber)
		{
			return new XstatDmsModuleNetworkNodeIdentifier(serialNumber);
		}
	}
}
