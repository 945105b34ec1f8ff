/*
 * Connector configuration for an Xmvs device entered by hand and addressed by host name or IP
 * address. It adds no properties to the base manual-connector persistence definition. It reads and
 * writes itself as one attribute-only element named after the class. Its display name is the
 * localized Xmvs connector text filled in with the address, and the configuration node type it
 * reports is the Xmvs device type.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using static ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors
{
    /// <summary>
    /// protobuf-net reference tracking is the default for this type, so a shared instance is kept
    /// as one object.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class XmvsManualDataInterfaceConnectorConfiguration : XmxManualDataInterfaceConnectorConfiguration
    {
        #region Static Fields and Constants

        /// <summary>
        /// Also the XML element name checked by ReadXml, so renaming the class changes the stored
        /// tag.
        /// </summary>
        public const string CONNECTOR_TYPE = nameof(XmvsManualDataInterfaceConnectorConfiguration);

        /// <summary>
        /// With no properties of its own, everything persisted comes from the base manual
        /// definition; the factory calls the private constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<XmvsManualDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<XmvsManualDataInterfaceConnectorConfiguration>(
            CONNECTOR_TYPE,                                                                                        // ObjectType
            new IPropertyDefinition<XmvsManualDataInterfaceConnectorConfiguration>[0],      // Properties
            () => new XmvsManualDataInterfaceConnectorConfiguration(), XmxManualDataInterfaceConnectorConfiguration.PersistanceDefinition              // BaseDefinition
            );

        #endregion // Static Fields and Constants

        #region IElementBase Members

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion // IElementBase Members

        public override ConfigurationNodeType SupportedConfigurationNodeType
        {
            get { return XmxConfigurationNodeTypeProvider.XmvsDevice; }
        }

        public override string Name
        {
            get { return string.Format(XmvsDeviceConnector_Name, this.HostNameOrIpAddress); }
        }

        #region Constructors

        public XmvsManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
            : base(manualDeviceIdentifier)
        {
        }

        /// <summary>
        /// ReadXml is sealed, so this constructor always runs exactly the override below.
        /// </summary>
        internal XmvsManualDataInterfaceConnectorConfiguration(XmlReader reader)
        {
            this.ReadXml(reader);
        }

        private XmvsManualDataInterfaceConnectorConfiguration()
        {
        }

        #endregion // Constructors

        /// <summary>
        /// Throws ArgumentException unless the reader's local name matches CONNECTOR_TYPE. Once the
        /// base has read the attributes, Read moves past the element, which WriteXml writes with no
        /// child content.
        /// </summary>
        public override sealed void ReadXml(XmlReader reader)
        {
            if (reader.LocalName != CONNECTOR_TYPE)
            {
                throw new ArgumentException(Properties.Resources.Exception_InvalidTag, CONNECTOR_TYPE);
            }

            this.ReadAttributes(reader);
            reader.Read();
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Writes the start tag in this class's CLR namespace, then the base attributes, then
            // closes the element.
            writer.WriteStartElement(CONNECTOR_TYPE, $"{typeof(XmvsManualDataInterfaceConnectorConfiguration).Namespace}");
            this.WriteAttributes(writer);
            writer.WriteEndElement();
        }
    }
}
