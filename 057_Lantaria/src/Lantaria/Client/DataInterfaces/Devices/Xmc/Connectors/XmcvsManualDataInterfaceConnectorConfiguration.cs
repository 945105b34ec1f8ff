using System;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
    /// <summary>
    /// Represents a XMCVS device configuration device that is manually configured
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class XmcvsManualDataInterfaceConnectorConfiguration : XmcManualDataInterfaceConnectorConfiguration
    {
        /// <summary>
        /// Type key for this connector kind, taken from the class name.
        /// </summary>
        public const string CONNECTOR_TYPE = "XmcvsManualDataInterfaceConnectorConfiguration";

        /// <summary>
        /// Adds no properties of its own. The factory builds an empty instance, and the parent
        /// chain then supplies "hostname_or_ip".
        /// </summary>
        public static readonly PersistedElementDefinition<XmcvsManualDataInterfaceConnectorConfiguration>
            PersistanceDefinition = new PersistedElementDefinition<XmcvsManualDataInterfaceConnectorConfiguration>(
                "xmcc_manual_dataif_connector_config",
                new IPropertyDefinition<XmcvsManualDataInterfaceConnectorConfiguration>[0],
                () => new XmcvsManualDataInterfaceConnectorConfiguration(),
                XmcManualDataInterfaceConnectorConfiguration.PersistanceDefinition
            );

        /// <summary>
        /// Derived from the base override, so this type's definition is used when saving.
        /// </summary>
        public override IElementDefinition ElementDefinition =>
            PersistanceDefinition;

        /// <summary>
        /// Gets the node type supported by devices identified by this type of device identifier.
        /// In some case the node type of the written configuration does
        /// not match "this.NetworkNode.NodeType". For example should we write an XMC configuration to an 
        /// XMCC we would has to be able to write an XMCC configuration file. 
        /// </summary>
        public override ConfigurationNodeType SupportedConfigurationNodeType =>
            XmcConfigurationNodeTypeProvider.XmcvsCard;

        /// <summary>
        /// Gets the name of the configuration
        /// </summary>
        public override string Name =>
            string.Format(Properties.Resources.XMVS_NAME, this.HostNameOrIpAddress);

        /// <summary>
        /// The address text comes from the identifier in the base constructor.
        /// </summary>
        public XmcvsManualDataInterfaceConnectorConfiguration(
            ManualDeviceIdentifier manualDeviceIdentifier
        ) : base(manualDeviceIdentifier)
        {
        }

        /// <summary>
        /// Reads the connector from XML. The reader must be positioned on a "connector" element.
        /// </summary>
        internal XmcvsManualDataInterfaceConnectorConfiguration(XmlReader reader)
        {
            this.ReadXml(reader);
        }

        // Deserialization constructor
        private XmcvsManualDataInterfaceConnectorConfiguration()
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
            // Only the local name is checked, so a "connector" element from any namespace is
            // accepted.
            if (reader.LocalName != "connector")
            {
                throw new ArgumentException(
                    Properties.Resources.EXC_INVALID_DWS_CONFIGURATION_XML,
                    nameof(reader)
                );
            }

            // Only the address string is read, and there is no node identifier to rebuild.
            this.ReadAttributes(reader);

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
    }
}
