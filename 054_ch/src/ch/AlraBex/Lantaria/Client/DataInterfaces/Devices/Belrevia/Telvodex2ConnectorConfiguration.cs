/*
 * Defines the two connector configurations for Telvodex2 cards, both deriving from one abstract
 * base. The discovered variant is keyed by a serial number and the manual variant by a host name
 * or IP address. Each variant moves that single key through XML (ReadXml/WriteXml), protobuf (one
 * member each) and a persisted element definition, and uses it for equality and hashing. The
 * abstract base persists nothing of its own. It only links each variant's persisted definition to
 * the definition of ConnectorConfigurationBase.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Connectors;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Belrevia;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ConfigurationNodeTypeProvider = ch.AlraBex.Lantaria.Configuration.Belrevia.ConfigurationNodeTypeProvider;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    /// <summary>
    /// AsReferenceDefault makes protobuf-net write instances as references, so an object reached
    /// twice in one graph comes back as one shared instance.
    /// </summary>
    [ProtoBuf.ProtoContract(AsReferenceDefault = true)]
    internal abstract class Telvodex2ConnectorConfiguration : DataInterfaceConnectorConfiguration, IXmlSerializable
    {
        #region Constructors

        protected Telvodex2ConnectorConfiguration()
        {
        }

        /// <summary>
        /// Subclasses pass their discovered or manual device identifier through here to the base
        /// connector configuration.
        /// </summary>
        protected Telvodex2ConnectorConfiguration(NetworkDeviceIdentifier networkDeviceIdentifier)
            : base(networkDeviceIdentifier)
        {
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// The property array is empty because this level adds no persisted values; the third
        /// argument ties this definition to ConnectorConfigurationBase's definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Telvodex2ConnectorConfiguration>
            PersistanceDefinition =
                new PersistedElementDefinition<Telvodex2ConnectorConfiguration>(
                    nameof(Telvodex2ConnectorConfiguration),
                    new IPropertyDefinition<Telvodex2ConnectorConfiguration>[] { },
                    ConnectorConfigurationBase.PersistanceDefinition);

        /// <summary>
        /// Each variant overrides this again so that the most specific definition is the one
        /// reported.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion Public Properties
    }

    [ProtoBuf.ProtoContract(AsReferenceDefault = true)]
    internal class Telvodex2DiscoveredConnectorConfiguration
        : Telvodex2ConnectorConfiguration, IDiscoveredDataInterfaceConnectorConfiguration
    {
        #region Constructors

        /// <summary>
        /// Values are taken from the discovered network node when there is one, otherwise from the
        /// identifier's own fields; in both branches a null serial number or node identifier throws
        /// ArgumentNullException, and NetworkNode stays null in the second branch.
        /// </summary>
        public Telvodex2DiscoveredConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
            : base(discoveredDeviceIdentifier)
        {
            NetworkNode = discoveredDeviceIdentifier.NetworkNode;

            if (NetworkNode != null)
            {
                SerialNumber = NetworkNode.SerialNumber ?? throw new ArgumentNullException(nameof(SerialNumber));
                NetworkNodeIdentifier = NetworkNode.Identifier ??
                                        throw new ArgumentNullException(nameof(NetworkNodeIdentifier));
            }
            else
            {
                SerialNumber = discoveredDeviceIdentifier.SerialNumber ?? throw new ArgumentNullException(nameof(SerialNumber));
                NetworkNodeIdentifier = discoveredDeviceIdentifier.NetworkNodeIdentifier ?? throw new ArgumentNullException(nameof(NetworkNodeIdentifier));
            }
        }

        // Only used by ProtoBuf serialization/deserialization
        private Telvodex2DiscoveredConnectorConfiguration()
        {
        }

        /// <summary>
        /// The reader must already be on the card element, or ReadXml throws.
        /// </summary>
        public Telvodex2DiscoveredConnectorConfiguration(XmlReader reader)
            => ReadXml(reader);

        public sealed override void ReadXml(XmlReader reader)
        {
            // Only the local name is compared, so the element's namespace is not checked here.
            if (reader.LocalName != XmlNames.CardElement)
            {
                throw new ArgumentException(string.Format(@"Element name should be {0}", XmlNames.CardElement), nameof(reader));
            }

            // XmlReader.GetAttribute returns null when the attribute is missing, and that null
            // then flows into the identifier below.
            SerialNumber = reader.GetAttribute(XmlNames.SerialNumberAttribute);
            // After an XML load the identifier is rebuilt from the serial number alone and
            // NetworkNode is left null, so such an instance carries no live node.
            NetworkNodeIdentifier = new Telvodex2CardNetworkNodeIdentifier(SerialNumber);

            // Advancing past the start element leaves the reader on the next node for the caller;
            // for a self-closing card element this steps past the whole element.
            reader.Read();
        }

        #endregion Constructors

        #region Public Methods

        public override void WriteXml(XmlWriter writer)
        {
            // Writes one empty element carrying only the serial attribute, which is exactly what
            // ReadXml consumes.
            writer.WriteStartElement(XmlNames.CardElement, XmlNames.CardNamespace);
            writer.WriteAttributeString(XmlNames.SerialNumberAttribute, SerialNumber);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Only the serial number counts, so two configurations with different NetworkNode objects
        /// but the same serial are equal, and a manual configuration never equals a discovered one.
        /// </summary>
        public override bool Equals(IConnectorConfiguration other)
        {
            return other is Telvodex2DiscoveredConnectorConfiguration connectorOther &&
                   connectorOther.SerialNumber == SerialNumber;
        }

        /// <summary>
        /// The hash uses the same single key as Equals, keeping the two consistent for dictionaries
        /// and sets.
        /// </summary>
        public override int GetHashCode()
        {
            return SerialNumber.GetHashCode();
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// The getter reads SerialNumber, but the setter goes through ProtoSerialNumber so that
        /// restoring the value also rebuilds NetworkNodeIdentifier.
        /// </summary>
        public static readonly PersistedElementDefinition<Telvodex2DiscoveredConnectorConfiguration>
            PersistanceDefinition =
                new PersistedElementDefinition<Telvodex2DiscoveredConnectorConfiguration>(
                    nameof(Telvodex2DiscoveredConnectorConfiguration),
                    new IPropertyDefinition<Telvodex2DiscoveredConnectorConfiguration>[]
                    {
                        new ObjectDefinition<Telvodex2DiscoveredConnectorConfiguration, string>(
                            nameof(SerialNumber),
                            instance => instance.SerialNumber,
                            (instance, value) => instance.ProtoSerialNumber = value, true)
                    },
                    Telvodex2ConnectorConfiguration.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Both variants report the same card node type; they differ only in how the device is
        /// addressed.
        /// </summary>
        public override ConfigurationNodeType SupportedConfigurationNodeType => ConfigurationNodeTypeProvider.Telvodex2Card;

        /// <summary>
        /// The display name is the CardName resource formatted with the serial number.
        /// </summary>
        public override string Name => string.Format(Properties.Resources.CardName, SerialNumber);

        public const string CONNECTOR_TYPE = @"DiscoveredDataInterfaceConnectorConfiguration";

        /// <summary>
        /// Not serialized directly; it is rebuilt from the serial number whenever ProtoSerialNumber
        /// is set.
        /// </summary>
        [ProtoBuf.ProtoIgnore]
        public INetworkNodeIdentifier NetworkNodeIdentifier { get; protected set; }

        [ProtoBuf.ProtoIgnore]
        public string SerialNumber { get; private set; }

        /// <summary>
        /// This is the only protobuf field of the discovered variant. Setting it to "X" gives
        /// SerialNumber "X" and a new Telvodex2CardNetworkNodeIdentifier("X"), matching what
        /// ReadXml produces.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public string ProtoSerialNumber
        {
            get => SerialNumber;
            set
            {
                SerialNumber = value;
                NetworkNodeIdentifier = new Telvodex2CardNetworkNodeIdentifier(value);
            }
        }

        /// <summary>
        /// Only the discovery constructor can fill this; instances restored from XML or protobuf
        /// have it null.
        /// </summary>
        [ProtoBuf.ProtoIgnore]
        public INetworkNode NetworkNode { get; protected set; }

        #endregion Public Properties
    }

    [ProtoBuf.ProtoContract(AsReferenceDefault = true)]
    internal class Telvodex2ManualConnectorConfiguration
        : Telvodex2ConnectorConfiguration, IManualDataInterfaceConnectorConfiguration
    {
        #region Constructors

        /// <summary>
        /// The address is stored as its string form, and equality later compares that string.
        /// </summary>
        public Telvodex2ManualConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
            : base(manualDeviceIdentifier)
        {
            HostNameOrIpAddress = manualDeviceIdentifier.Address.ToString();
        }

        public Telvodex2ManualConnectorConfiguration(XmlReader reader)
            => ReadXml(reader);

        /// <summary>
        /// Parameterless constructor for protobuf-net, which then sets HostNameOrIpAddress through
        /// ProtoMember(1).
        /// </summary>
        private Telvodex2ManualConnectorConfiguration()
        {
        }

        public sealed override void ReadXml(XmlReader reader)
        {
            // As in the discovered variant, only the local name is checked; a different element
            // throws ArgumentException.
            if (reader.LocalName != XmlNames.NodeElement)
            {
                throw new ArgumentException(string.Format(@"Element name should be {0}", XmlNames.NodeElement), nameof(reader));
            }

            // A missing host attribute yields null here.
            HostNameOrIpAddress = reader.GetAttribute(XmlNames.HostAttribute);

            reader.Read();
        }

        #endregion Constructors

        #region Public Methods

        public override void WriteXml(XmlWriter writer)
        {
            // Writes a single empty element whose only content is the host attribute.
            writer.WriteStartElement(PropertyNames.NodeElement, PropertyNames.DevicesNamespace);
            writer.WriteAttributeString(PropertyNames.HostAttribute, HostNameOrIpAddress);
            writer.WriteEndElement();
        }

        /// <summary>
        /// The comparison is textual, so a host name and the IP address it resolves to are not
        /// equal.
        /// </summary>
        public override bool Equals(IConnectorConfiguration other)
        {
            return other is Telvodex2ManualConnectorConfiguration connectorOther &&
                   connectorOther.HostNameOrIpAddress == HostNameOrIpAddress;
        }

        public override int GetHashCode()
        {
            // The hash matches Equals by using the same host string.
            return HostNameOrIpAddress.GetHashCode();
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Unlike the discovered variant, the setter writes HostNameOrIpAddress directly because
        /// there is no derived identifier to rebuild.
        /// </summary>
        public static readonly PersistedElementDefinition<Telvodex2ManualConnectorConfiguration>
            PersistanceDefinition =
                new PersistedElementDefinition<Telvodex2ManualConnectorConfiguration>(
                    nameof(Telvodex2ManualConnectorConfiguration),
                    new IPropertyDefinition<Telvodex2ManualConnectorConfiguration>[]
                    {
                        new ObjectDefinition<Telvodex2ManualConnectorConfiguration, string>(
                            nameof(HostNameOrIpAddress),
                            instance => instance.HostNameOrIpAddress,
                            (instance, value) => instance.HostNameOrIpAddress = value, true)
                    },
                    Telvodex2ConnectorConfiguration.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override ConfigurationNodeType SupportedConfigurationNodeType => ConfigurationNodeTypeProvider.Telvodex2Card;

        /// <summary>
        /// Protobuf field numbers are scoped per type, so reusing 1 here does not clash with the
        /// discovered variant's field 1.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public string HostNameOrIpAddress { get; private set; }

        public override string Name => string.Format(Properties.Resources.CardName, HostNameOrIpAddress);

        public const string CONNECTOR_TYPE = @"ManualDataInterfaceConnectorConfiguration";

        #endregion Public Properties
    }
}
