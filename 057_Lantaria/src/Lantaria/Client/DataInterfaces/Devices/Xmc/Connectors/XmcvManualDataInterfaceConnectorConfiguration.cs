/*
 * Configures the connector for an XMCV card entered by hand with a host name or IP address,
 * building on the manual XMC connector. Its persistence definition declares no properties of its
 * own and defers to the base definition for everything it stores. XML loading checks the element
 * name and reads the base attributes. Unlike the discovered variant, it sets no network node
 * identifier while reading. Writing emits a Connector element with those same attributes.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
	[ProtoContract(AsReferenceDefault = true)]
	public class XmcvManualDataInterfaceConnectorConfiguration : XmcManualDataInterfaceConnectorConfiguration
	{
		/// <summary>
		/// The empty property array plus the parent definition means that all persisted values come
		/// from the manual XMC base.
		/// </summary>
		public static readonly PersistedElementDefinition<XmcvManualDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<XmcvManualDataInterfaceConnectorConfiguration>("XmcvManualDataInterfaceConnectorConfiguration", new IPropertyDefinition<XmcvManualDataInterfaceConnectorConfiguration>[0], () => new XmcvManualDataInterfaceConnectorConfiguration(), XmcManualDataInterfaceConnectorConfiguration.PersistanceDefinition, null);

		public const string CONNECTOR_TYPE = "XmcvManualDataInterfaceConnectorConfiguration";

		public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

		public override ConfigurationNodeType SupportedConfigurationNodeType => XmcConfigurationNodeTypeProvider.XmcvCard;

		/// <summary>
		/// The XMV name format is filled with the host name or IP address, because a manual entry
		/// has no discovered serial.
		/// </summary>
		public override string Name => string.Format(Properties.Resources.XMV_NAME, HostNameOrIpAddress);

		public XmcvManualDataInterfaceConnectorConfiguration(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.ManualDeviceIdentifier manualDeviceIdentifier)
			: base(manualDeviceIdentifier)
		{
		}

		/// <summary>
		/// Use this only with a reader positioned on this connector's element.
		/// </summary>
		internal XmcvManualDataInterfaceConnectorConfiguration(XmlReader reader)
		{
			ReadXml(reader);
		}

		private XmcvManualDataInterfaceConnectorConfiguration()
		{
		}

		public sealed override void ReadXml(XmlReader reader)
		{
			// The element name is rejected before any attribute is read, so a mismatch leaves the
			// object untouched.
			if (reader.LocalName != "XmcvManualDataInterfaceConnectorConfiguration")
			{
				throw new ArgumentException("Dom-Node is not from the Type XmlDiscoveredDataInterfaceConnectorConfiguration", "reader");
			}
			ReadAttributes(reader);
			// Advances past the element so the caller's reader continues at the next node.
			reader.Read();
		}

		public override void WriteXml(XmlWriter writer)
		{
			// Only the base attributes are written, matching what ReadXml reads back.
			writer.WriteStartElement("Connector", "Lantaria.Client.DataInterfaces.Devices");
			WriteAttributes(writer);
			writer.WriteEndElement();
		}
	}
}
