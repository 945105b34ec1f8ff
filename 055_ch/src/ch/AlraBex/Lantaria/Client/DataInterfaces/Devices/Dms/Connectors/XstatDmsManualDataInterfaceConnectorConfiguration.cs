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
	public class XstatDmsManualDataInterfaceConnectorConfiguration : DmsManualDataInterfaceConnectorConfiguration
	{
		public const string CONNECTOR_TYPE = "XstatDmsManualDataInterfaceConnectorConfiguration";

		public new static readonly PersistedElementDefinition<XstatDmsManualDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<XstatDmsManualDataInterfaceConnectorConfiguration>(
			CONNECTOR_TYPE,
			new IPropertyDefinition<XstatDmsManualDataInterfaceConnectorConfiguration>[0],
			_ => new XstatDmsManualDataInterfaceConnectorConfiguration(),
			DmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override string Name => string.Format(Properties.Resources.XstatDmsDeviceConnector_Name, HostNameOrIpAddress);

		public override ConfigurationNodeType SupportedConfigurationNodeType => DmsConfigurationNodeTypeProvider.DmsXstatModule;

		protected override string NodeName => CONNECTOR_TYPE;

		public XstatDmsManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
			: base(manualDeviceIdentifier)
		{
		}

		internal XstatDmsManualDataInterfaceConnectorConfiguration(XmlReader reader)
		{
			ReadXml(reader);
		}

		private XstatDmsManualDataInterfaceConnectorConfiguration()
		{
		}
	}
}
