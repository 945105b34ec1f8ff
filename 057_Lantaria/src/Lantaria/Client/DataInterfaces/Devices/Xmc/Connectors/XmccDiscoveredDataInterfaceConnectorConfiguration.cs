using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ProtoBuf;
using System;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
    /// <summary>
    /// Represents a XMCC Connector device configuration device that has been discovered at a network address
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class XmccDiscoveredDataInterfaceConnectorConfiguration : XmcDiscoveredDataInterfaceConnectorConfiguration
    {
        /// <summary>
        /// Type key for this connector kind, taken from the class name.
        /// </summary>
        public const string CONNECTOR_TYPE = "XmccDiscoveredDataInterfaceConnectorConfiguration";

        /// <summary>
        /// Adds no properties of its own. The factory builds an empty instance through the private
        /// constructor, and the parent chain then supplies "serial_number".
        /// </summary>
        public static readonly PersistedElementDefinition<XmccDiscoveredDataInterfaceConnectorConfiguration>
            PersistanceDefinition = new PersistedElementDefinition<XmccDiscoveredDataInterfaceConnectorConfiguration>(
                "xmcc_discovered_dataif_connector_config",
                new IPropertyDefinition<XmccDiscoveredDataInterfaceConnectorConfiguration>[0],
                () => new XmccDiscoveredDataInterfaceConnectorConfiguration(),
                XmcDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition
            );

        public override IElementDefinition ElementDefinition =>
            PersistanceDefinition;

        /// <summary>
        /// Gets the node type supported by devices identified by this type of device identifier.
        /// In some case the node type of the written configuration does
        /// not match "this.NetworkNode.NodeType". For example should we write an XMCC configuration to an 
        /// XMCM we would has to be able to write an XMCM configuration file. 
        /// </summary>
        public override ConfigurationNodeType SupportedConfigurationNodeType =>
            XmcConfigurationNodeTypeProvider.XmccCard;

        /// <summary>
        /// Gets the name of the configuration
        /// </summary>
        public override string Name
        {
            // The display name is the XMC_NAME resource formatted with the serial number.
            get { return string.Format(Properties.Resources.XMC_NAME, this.SerialNumber); }
        }

        /// <summary>
        /// Gets a node containing a DataInterface object
        /// </summary>
        public new XmcDeviceNetworkNode NetworkNode
        {
            // Returns null both when no node was set and when the base node is of another type.
            get { return base.NetworkNode as XmcDeviceNetworkNode; }
            protected set { base.NetworkNode = value; }
        }

        public XmccDiscoveredDataInterfaceConnectorConfiguration(
            DiscoveredDeviceIdentifier discoveredDeviceIdentifier
        ) : base(discoveredDeviceIdentifier)
        {
        }

        /// <summary>
        /// Reads the connector from XML. The reader must be positioned on a "connector" element.
        /// </summary>
        internal XmccDiscoveredDataInterfaceConnectorConfiguration(XmlReader reader)
        {
            this.ReadXml(reader);
        }

        // Deserialization constructor
        private XmccDiscoveredDataInterfaceConnectorConfiguration()
        {
        }

        /// <summary>
        /// Parses the xml formated stream from the provided reader to set the receiver contents.
        /// </summary>
        /// <param name="reader">
        /// </param>
        /// <exception cref="ArgumentException">
        /// </exception>
        public sealed override void ReadXml(XmlReader reader)
        {
            // Only the local name is checked, so a "connector" element from any namespace,
            // including an XMCVS one, is accepted.
            if (reader.LocalName != "connector")
            {
                throw new ArgumentException(
                    Properties.Resources.EXC_INVALID_XMCC_CONFIGURATION_XML,
                    nameof(reader)
                );
            }

            // ReadAttributes does not rebuild the identifier, so it is set in the next line.
            // Without that, NetworkNodeIdentifier would keep whatever value it had before.
            this.ReadAttributes(reader);
            this.NetworkNodeIdentifier = new XmcDeviceNetworkNodeIdentifier(this.SerialNumber);

            // Moves the reader past the start element, so the caller continues after this
            // connector.
            reader.Read();
        }

        /// <summary>
        /// Writes the xml equivalent of the receiver to the provided stream
        /// </summary>
        /// <param name="writer">
        /// </param>
        public override void WriteXml(XmlWriter writer)
        {
            // All attributes are written inside this element, in namespace "Xmcc", which ReadXml
            // does not check.
            writer.WriteStartElement("connector", "Xmcc");
            this.WriteAttributes(writer);
            writer.WriteEndElement();
        }

        protected override INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber)
        {
            // Uses this.SerialNumber, which the ProtoSerialNumber setter assigns just before
            // calling this.
            return new XmcDeviceNetworkNodeIdentifier(this.SerialNumber);
        }
    }
}
