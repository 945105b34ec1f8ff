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
	public class XmsiDmsManualDataInterfaceConnectorConfiguration : DmsManualDataInterfaceConnectorConfiguration
	{
		public const string CONNECTOR_TYPE = "XmsiDmsManualDataInterfaceConnectorConfiguration";

		public new static readonly PersistedElementDefinition<XmsiDmsManualDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<XmsiDmsManualDataInterfaceConnectorConfiguration>(
			CONNECTOR_TYPE,
			new IPropertyDefinition<XmsiDmsManualDataInterfaceConnectorConfiguration>[0],
			_ => new XmsiDmsManualDataInterfaceConnectorConfiguration(),
			DmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override string Name => string.Format(Properties.Resources.XmsiDmsDeviceConnector_Name, HostNameOrIpAddress);

		public override ConfigurationNodeType SupportedConfigurationNodeType => DmsConfigurationNodeTypeProvider.DmsXmsiModule;

		protected override string NodeName => CONNECTOR_TYPE;

		public XmsiDmsManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
			: base(manualDeviceIdentifier)
		{
		}

		internal XmsiDmsManualDataInterfaceConnectorConfiguration(XmlReader reader)
		{
			ReadXml(reader);
		}

		private XmsiDmsManualDataInterfaceConnectorConfiguration()
		{
		}
	}
}
