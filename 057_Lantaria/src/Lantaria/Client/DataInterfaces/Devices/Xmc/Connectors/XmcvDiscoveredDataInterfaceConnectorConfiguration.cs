/*
 * Configures the connector for an XMCV card that was found by device discovery, building on the
 * discovered XMC connector. Its persistence definition adds no properties of its own and chains to
 * the base definition, so all persisted fields come from the base class. Loading from XML checks
 * the element name, reads the base attributes, and then derives a network node identifier from the
 * serial number it has just read. Writing emits a Connector element that carries the same base
 * attributes.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
	[ProtoContract(AsReferenceDefault = true)]
	public class XmcvDiscoveredDataInterfaceConnectorConfiguration : XmcDiscoveredDataInterfaceConnectorConfiguration
	{
		/// <summary>
		/// The empty property array means this type persists nothing beyond its base definition,
		/// and the factory lambda uses the private parameterless constructor.
		/// </summary>
		public static readonly PersistedElementDefinition<XmcvDiscoveredDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<XmcvDiscoveredDataInterfaceConnectorConfiguration>("XmcvDiscoveredDataInterfaceConnectorConfiguration", new IPropertyDefinition<XmcvDiscoveredDataInterfaceConnectorConfiguration>[0], () => new XmcvDiscoveredDataInterfaceConnectorConfiguration(), XmcDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition, null);

		public const string CONNECTOR_TYPE = "XmcvDiscoveredDataInterfaceConnectorConfiguration";

		public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

		public override ConfigurationNodeType SupportedConfigurationNodeType => XmcConfigurationNodeTypeProvider.XmcvCard;

		/// <summary>
		/// The resource format string is filled with the serial number, so two discovered cards
		/// differ in name only by serial.
		/// </summary>
		public override string Name => string.Format(Properties.Resources.XMV_NAME, SerialNumber);

		public new XmvDeviceNetworkNode NetworkNode
		{
			get
			{
				// Because of the as cast, a base node of any other type reads back as null instead
				// of throwing.
				return base.NetworkNode as XmvDeviceNetworkNode;
			}
			protected set
			{
				base.NetworkNode = value;
			}
		}

		public XmcvDiscoveredDataInterfaceConnectorConfiguration(ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo.DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
			: base(discoveredDeviceIdentifier)
		{
		}

		/// <summary>
		/// The reader must already be positioned on this connector's element, or ReadXml throws.
		/// </summary>
		internal XmcvDiscoveredDataInterfaceConnectorConfiguration(XmlReader reader)
		{
			ReadXml(reader);
		}

		private XmcvDiscoveredDataInterfaceConnectorConfiguration()
		{
		}

		public sealed override void ReadXml(XmlReader reader)
		{
			// The name is checked before anything is read, so a wrong element is rejected without
			// changing this object.
			if (reader.LocalName != "XmcvDiscoveredDataInterfaceConnectorConfiguration")
			{
				throw new ArgumentException("Dom-Node is not from the Type XmlDiscoveredDataInterfaceConnectorConfiguration", "reader");
			}
			ReadAttributes(reader);
			// This must run after ReadAttributes, because that call is what fills SerialNumber.
			NetworkNodeIdentifier = new XmvDeviceNetworkNodeIdentifier(SerialNumber);
			// Moves the reader past this element so the caller can continue with the next node.
			reader.Read();
		}

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("Connector", "Lantaria.Client.DataInterfaces.Devices");
			WriteAttributes(writer);
			writer.WriteEndElement();
		}

		protected override INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber)
		{
			// Identifiers created through this hook are XmvDeviceNetworkNodeIdentifier instances
			// built from the SerialNumber property.
			return new XmvDeviceNetworkNodeIdentifier(SerialNumber);
		}
	}
}
