/*
 * Connector configuration for an Xmvs device found by discovery and identified by serial number.
 * Its persistence definition chains to the base discovered-connector definition with no added
 * properties. XML round-tripping uses one attribute-only element named after the class. After
 * reading, the network node identifier is derived again from the serial number, so it is never
 * stored on its own. The NetworkNode property narrows the base node to XmvsDeviceNetworkNode.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using static ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors
{
    /// <summary>
    /// protobuf-net reference tracking is the default for this type, so an instance referenced from
    /// several places is kept as one shared object.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class XmvsDiscoveredDataInterfaceConnectorConfiguration : XmxDiscoveredDataInterfaceConnectorConfiguration
    {
        #region Static Fields and Constants

        /// <summary>
        /// Serves as both the persisted object type and the XML tag checked in ReadXml, so renaming
        /// the class changes what can be read back.
        /// </summary>
        public const string CONNECTOR_TYPE = nameof(XmvsDiscoveredDataInterfaceConnectorConfiguration);

        /// <summary>
        /// The empty property array means every stored value comes from the base discovered
        /// definition; the factory uses the private constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<XmvsDiscoveredDataInterfaceConnectorConfiguration> PersistanceDefinition = new PersistedElementDefinition<XmvsDiscoveredDataInterfaceConnectorConfiguration>(
            CONNECTOR_TYPE,                                                                                        // ObjectType
            new IPropertyDefinition<XmvsDiscoveredDataInterfaceConnectorConfiguration>[0],      // Properties
            () => new XmvsDiscoveredDataInterfaceConnectorConfiguration(), XmxDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition              // BaseDefinition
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
            get { return string.Format(XmvsDeviceConnector_Name, this.SerialNumber); }
        }

        /// <summary>
        /// Hides the base property; when the base node is of another type, the 'as' cast makes the
        /// getter return null.
        /// </summary>
        public new XmvsDeviceNetworkNode NetworkNode
        {
            get { return base.NetworkNode as XmvsDeviceNetworkNode; }
            protected set { base.NetworkNode = value; }
        }

        #region Constructors

        public XmvsDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
            : base(discoveredDeviceIdentifier)
        {
        }

        /// <summary>
        /// ReadXml is sealed, so this constructor always runs exactly the override below.
        /// </summary>
        internal XmvsDiscoveredDataInterfaceConnectorConfiguration(XmlReader reader)
        {
            this.ReadXml(reader);
        }

        private XmvsDiscoveredDataInterfaceConnectorConfiguration()
        {
        }

        #endregion // Constructors

        /// <summary>
        /// The reader has to be on this connector's start element, or an ArgumentException is
        /// thrown; the namespace is not checked. The identifier has to be built after
        /// ReadAttributes, which fills SerialNumber, and the last Read moves past the
        /// attribute-only element.
        /// </summary>
        public override sealed void ReadXml(XmlReader reader)
        {
            if (reader.LocalName != CONNECTOR_TYPE)
            {
                throw new ArgumentException(Properties.Resources.Exception_InvalidTag, CONNECTOR_TYPE);
            }

            this.ReadAttributes(reader);
            this.NetworkNodeIdentifier = new XmvsDeviceNetworkNodeIdentifier(this.SerialNumber);
            reader.Read();
        }

        public override void WriteXml(XmlWriter writer)
        {
            // The element namespace is the CLR namespace of this class, and the base writes its
            // attributes inside.
            writer.WriteStartElement(CONNECTOR_TYPE, $"{typeof(XmvsDiscoveredDataInterfaceConnectorConfiguration).Namespace}");
            this.WriteAttributes(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Builds the Xmvs identifier from this connector's SerialNumber property.
        /// </summary>
        protected override INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber)
        {
            return new XmvsDeviceNetworkNodeIdentifier(this.SerialNumber);
        }
    }
}
