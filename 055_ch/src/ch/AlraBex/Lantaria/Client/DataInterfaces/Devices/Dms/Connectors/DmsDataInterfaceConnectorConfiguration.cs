using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Connectors;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
	[ProtoContract(AsReferenceDefault = true)]
	public abstract class DmsDataInterfaceConnectorConfiguration : DataInterfaceConnectorConfiguration
	{
		public const string HOST_ATTRIBUTE = "host";

		public const string SERIAL_NUMBER_ATTRIBUTE = "serialNumber";

		public static readonly PersistedElementDefinition<DmsDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<DmsDataInterfaceConnectorConfiguration>(
			"DmsDataInterfaceConnectorConfiguration",
			new IPropertyDefinition<DmsDataInterfaceConnectorConfiguration>[0],
			ConnectorConfigurationBase.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected abstract string NodeName { get; }

		protected DmsDataInterfaceConnectorConfiguration(NetworkDeviceIdentifier networkDeviceIdentifier)
			: base(networkDeviceIdentifier)
		{
		}

		protected DmsDataInterfaceConnectorConfiguration()
		{
		}

		public sealed override void ReadXml(System.Xml.XmlReader reader)
		{
			if (reader.LocalName != NodeName)
			{
				throw new ArgumentException("The connector type is not supported.", nameof(reader));
			}
			ReadAttributes(reader);
			reader.Read();
		}

		public sealed override void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteStartElement(DmsPersistenceRegistrations.NAMESPACE_PREFIX, NodeName, DmsPersistenceRegistrations.NAMESPACE);
			WriteAttributes(writer);
			writer.WriteEndElement();
		}

		protected abstract void ReadAttributes(System.Xml.XmlReader reader);

		protected abstract void WriteAttributes(System.Xml.XmlWriter writer);
	}
}
