/*
 * Connector configuration for an Xmc device entered by hand and addressed by host name or IP
 * address. Persistence adds nothing to the base manual-connector definition, and the XML form is
 * one attribute-only element named after the class. Two such connectors count as equal when their
 * host names or addresses match, and the hash code comes from the same value, so collections treat
 * them as one entry. Its display name is the localized Xmc connector text filled in with the
 * address.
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
    /// protobuf-net reference tracking is the default for this type, so an object referenced from
    /// several places is kept as one shared instance.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class XmcManualDataInterfaceConnectorConfiguration : XmxManualDataInterfaceConnectorConfiguration
    {
        #region Static Fields and Constants

        /// <summary>
        /// Also the XML element name that ReadXml checks, so renaming the class changes the stored
        /// tag.
        /// </summary>
        public const string CONNECTOR_TYPE = nameof(XmcManualDataInterfaceConnectorConfiguration);

        /// <summary>
        /// With no properties of its own, every persisted value comes from the base manual
        /// definition; the factory calls the private constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcManualDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<XmcManualDataInterfaceConnectorConfiguration>(
            CONNECTOR_TYPE,                                                                                        // ObjectType
            new IPropertyDefinition<XmcManualDataInterfaceConnectorConfiguration>[0],      // Properties
            () => new XmcManualDataInterfaceConnectorConfiguration(), XmxManualDataInterfaceConnectorConfiguration.PersistanceDefinition              // BaseDefinition
            );

        #endregion // Static Fields and Constants

        #region IElementBase Members

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion // IElementBase Members

        public override string Name
        {
            get { return string.Format(XmcDeviceConnector_Name, this.HostNameOrIpAddress); }
        }

        public override ConfigurationNodeType SupportedConfigurationNodeType
        {
            get { return XmxConfigurationNodeTypeProvider.XmcDevice; }
        }

        #region Constructors

        public XmcManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
            : base(manualDeviceIdentifier)
        {
        }

        /// <summary>
        /// ReadXml is sealed, so this constructor always runs exactly the override below.
        /// </summary>
        internal XmcManualDataInterfaceConnectorConfiguration(XmlReader reader)
        {
            this.ReadXml(reader);
        }

        private XmcManualDataInterfaceConnectorConfiguration()
        {
        }

        #endregion // Constructors

        #region Public Methods

        public override bool Equals(IConnectorConfiguration other)
        {
            var otherXmm = other as XmcManualDataInterfaceConnectorConfiguration;
            return otherXmm != null && otherXmm.HostNameOrIpAddress == this.HostNameOrIpAddress;
        }

        /// <summary>
        /// Based on the same field as Equals, so equal connectors share a hash. It assumes
        /// HostNameOrIpAddress is set; calling GetHashCode on a null string throws.
        /// </summary>
        public override int GetHashCode()
        {
            return this.HostNameOrIpAddress.GetHashCode();
        }

        #endregion // Public Methods

        #region IConfigurationNodeBase Members

        /// <summary>
        /// Throws ArgumentException unless the reader is on this connector's element; only the
        /// local name is compared. After ReadAttributes, Read moves past the attribute-only element
        /// that WriteXml produces.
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
            // Writes the element in the class's CLR namespace; the base writes the attributes and
            // the element is then closed empty.
            writer.WriteStartElement(CONNECTOR_TYPE, $"{typeof(XmcManualDataInterfaceConnectorConfiguration).Namespace}");
            this.WriteAttributes(writer);
            writer.WriteEndElement();
        }

        #endregion // IConfigurationNodeBase Members
    }
}
