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
	public class XtranDmsManualDataInterfaceConnectorConfiguration : DmsManualDataInterfaceConnectorConfiguration
	{
		public const string CONNECTOR_TYPE = "XtranDmsManualDataInterfaceConnectorConfiguration";

		public new static readonly PersistedElementDefinition<XtranDmsManualDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<XtranDmsManualDataInterfaceConnectorConfiguration>(
			CONNECTOR_TYPE,
			new IPropertyDefinition<XtranDmsManualDataInterfaceConnectorConfiguration>[0],
			_ => new XtranDmsManualDataInterfaceConnectorConfiguration(),
			DmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override string Name => string.Format(Properties.Resources.XtranDmsDeviceConnector_Name, HostNameOrIpAddress);

		public override ConfigurationNodeType SupportedConfigurationNodeType => DmsConfigurationNodeTypeProvider.DmsXtranModule;

		protected override string NodeName => CONNECTOR_TYPE;

		public XtranDmsManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
			: base(manualDeviceIdentifier)
		{
		}

		internal XtranDmsManualDataInterfaceConnectorConfiguration(XmlReader reader)
		{
			ReadXml(reader);
		}

		private XtranDmsManualDataInterfaceConnectorConfiguration()
		{
		}
	}
}
