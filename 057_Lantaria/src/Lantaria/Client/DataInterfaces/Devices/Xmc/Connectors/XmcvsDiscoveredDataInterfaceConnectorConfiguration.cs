using System;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
    /// <summary>
    /// Represents a XMC configuration device that has been discovered on the network
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class XmcvsDiscoveredDataInterfaceConnectorConfiguration : XmcDiscoveredDataInterfaceConnectorConfiguration
    {
        /// <summary>
        /// Type key for this connector kind, taken from the class name.
        /// </summary>
        public const string CONNECTOR_TYPE = "XmcvsDiscoveredDataInterfaceConnectorConfiguration";

        /// <summary>
        /// Adds no properties of its own. The factory builds an empty instance, and the parent
        /// chain then supplies "serial_number".
        /// </summary>
        public static readonly PersistedElementDefinition<XmcvsDiscoveredDataInterfaceConnectorConfiguration>
            PersistanceDefinition =
                new PersistedElementDefinition<XmcvsDiscoveredDataInterfaceConnectorConfiguration>(
                    "xmcc_discovered_dataif_connector_config",
                    new IPropertyDefinition<XmcvsDiscoveredDataInterfaceConnectorConfiguration>[0],
                    () => new XmcvsDiscoveredDataInterfaceConnectorConfiguration(),
                    XmcDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition
                );

        /// <summary>
        /// Derived from the base override, so this type's definition is used when saving.
        /// </summary>
        public override IElementDefinition ElementDefinition =>
            PersistanceDefinition;

        /// <summary>
        /// Gets the node type supported by devices identified by this type of device identifier.
        /// In some case the node type of the written configuration does
        /// not match "this.SupportedConfigurationNodeTyp". For example should we write an XMC configuration to an 
        /// XMCC we would has to be able to write an XMCC configuration file. 
        /// </summary>
        public override ConfigurationNodeType SupportedConfigurationNodeType =>
            XmcConfigurationNodeTypeProvider.XmcvsCard;

        /// <summary>
        /// Gets the name of the configuration
        /// </summary>
        public override string Name =>
            string.Format(Properties.Resources.XMVS_NAME, this.SerialNumber);

        /// <summary>
        /// Gets a node containing a DataInterface object
        /// </summary>
        public new XmvsDeviceNetworkNode NetworkNode
        {
            // Returns null both when no node was set and when the base node is of another type.
            get { return base.NetworkNode as XmvsDeviceNetworkNode; }
            protected set { base.NetworkNode = value; }
        }

        /// <summary>
        /// The serial number and node identifier come from the base constructor, which throws if
        /// either is null.
        /// </summary>
        public XmcvsDiscoveredDataInterfaceConnectorConfiguration(
            DiscoveredDeviceIdentifier discoveredDeviceIdentifier
        ) : base(discoveredDeviceIdentifier)
        {
        }

        /// <summary>
        /// Reads the connector from XML. The reader must be positioned on a "connector" element.
        /// </summary>
        internal XmcvsDiscoveredDataInterfaceConnectorConfiguration(XmlReader reader)
        {
            this.ReadXml(reader);
        }

        // Deserialization constructor
        private XmcvsDiscoveredDataInterfaceConnectorConfiguration()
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
            // Only the local name is checked, so a "connector" element in the "Xmcc" namespace is
            // accepted as well.
            if (reader.LocalName != "connector")
            {
                throw new ArgumentException(
                    Properties.Resources.EXC_INVALID_DWS_CONFIGURATION_XML,
                    nameof(reader)
                );
            }

            // ReadAttributes does not rebuild the identifier, so it is set in the next line from
            // the serial number just read.
            this.ReadAttributes(reader);
            this.NetworkNodeIdentifier = new XmvsDeviceNetworkNodeIdentifier(this.SerialNumber);

            // Moves the reader past the start element.
            reader.Read();
        }

        /// <summary>
        /// Writes the xml equivalent of the receiver to the provided stream
        /// </summary>
        /// <param name="writer">
        /// </param>
        public override void WriteXml(XmlWriter writer)
        {
            // Writes in namespace "Xmcvs", which ReadXml does not check.
            writer.WriteStartElement("connector", "Xmcvs");
            this.WriteAttributes(writer);
            writer.WriteEndElement();
        }

        protected override INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber)
        {
            // Uses this.SerialNumber, which the ProtoSerialNumber setter assigns just before
            // calling this.
            return new XmvsDeviceNetworkNodeIdentifier(this.SerialNumber);
        }
    }
}
