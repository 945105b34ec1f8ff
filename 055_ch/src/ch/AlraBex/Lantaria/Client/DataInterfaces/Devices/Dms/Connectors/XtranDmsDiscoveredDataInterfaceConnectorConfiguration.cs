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
	public class XtranDmsDiscoveredDataInterfaceConnectorConfiguration : DmsDiscoveredDataInterfaceConnectorConfiguration
	{
		public const string CONNECTOR_TYPE = "XtranDmsDiscoveredDataInterfaceConnectorConfiguration";

		public new static readonly PersistedElementDefinition<XtranDmsDiscoveredDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<XtranDmsDiscoveredDataInterfaceConnectorConfiguration>(
			CONNECTOR_TYPE,
			new IPropertyDefinition<XtranDmsDiscoveredDataInterfaceConnectorConfiguration>[0],
			_ => new XtranDmsDiscoveredDataInterfaceConnectorConfiguration(),
			DmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override string Name => string.Format(Properties.Resources.XtranDmsDeviceConnector_Name, SerialNumber);

		public override ConfigurationNodeType SupportedConfigurationNodeType => DmsConfigurationNodeTypeProvider.DmsXtranModule;

		protected override string NodeName => CONNECTOR_TYPE;

		public XtranDmsDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
			: base(discoveredDeviceIdentifier)
		{
		}

		internal XtranDmsDiscoveredDataInterfaceConnectorConfiguration(XmlReader reader)
		{
			ReadXml(reader);
		}

		private XtranDmsDiscoveredDataInterfaceConnectorConfiguration()
		{
		}

		protected override INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber)
		{
			return new XtranDmsModuleNetworkNodeIdentifier(serialNumber);
		}
	}
}
