/*
 * Describes a connector to an MPC4G2-SIL device found by network discovery, identified by its
 * serial number alone. The serial number is the only persisted value. XML reading, protobuf
 * deserialization and the persistence definition each set it and then rebuild the network node
 * identifier from it. The live network node is kept only when the object is built from a discovery
 * result. Equality and hashing use the serial number alone, so two configurations for the same
 * device compare equal however they were created.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2.Mpc4g2Sil.Connectors
{
    [ProtoContract(AsReferenceDefault = true)]
    internal class Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration : Mpc4g2DataInterfaceConnectorConfiguration, IDiscoveredDataInterfaceConnectorConfiguration
    {
        private const string XML_ATTRIBUTE_SERIAL_NUMBER = "SerialNumber";

        public const string CONNECTOR_TYPE = "Mpc4g2SilAutomaticallyDiscoveredDataInterfaceConnectorInformation";
        public static readonly PersistedElementDefinition<Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration> PersistanceDefinition;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        /// <summary>
        /// The display name is the resource format string filled in with the serial number.
        /// </summary>
        public override string Name => String.Format(Properties.Resources.Mpc4g2DeviceConnector_Name, SerialNumber);

        [ProtoIgnore]
        public INetworkNodeIdentifier NetworkNodeIdentifier { get; private set; }

        [ProtoIgnore]
        public string SerialNumber { get; private set; }

        /// <summary>
        /// This is the only member written to the protobuf stream. Its setter also rebuilds
        /// NetworkNodeIdentifier, because protobuf ignores that property and it would otherwise
        /// stay null after deserialization.
        /// </summary>
        [ProtoMember(1)]
        public string ProtoSerialNumber
        {
            get { return SerialNumber; }
            set
            {
                SerialNumber = value;
                NetworkNodeIdentifier = GenerateNetworkNodeIdentifier(value);
            }
        }

        /// <summary>
        /// This is get-only and not serialized, so only the discovery constructor sets it; objects
        /// read from XML or protobuf leave it null.
        /// </summary>
        [ProtoIgnore]
        public INetworkNode NetworkNode { get; }

        /// <summary>
        /// Prefers the serial number and identifier of the discovered network node when there is
        /// one, and otherwise takes those carried by the identifier itself. Either way, a missing
        /// value throws ArgumentNullException.
        /// </summary>
        public Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
            : base(discoveredDeviceIdentifier)
        {
            NetworkNode = discoveredDeviceIdentifier.NetworkNode;
            if (NetworkNode != null)
            {
                SerialNumber = NetworkNode.SerialNumber ?? throw new ArgumentNullException(nameof(NetworkNode.SerialNumber));
                NetworkNodeIdentifier = NetworkNode.Identifier ?? throw new ArgumentNullException(nameof(NetworkNode.Identifier));
            }
            else
            {
                SerialNumber = discoveredDeviceIdentifier.SerialNumber ?? throw new ArgumentNullException(nameof(discoveredDeviceIdentifier.SerialNumber));
                NetworkNodeIdentifier = discoveredDeviceIdentifier.NetworkNodeIdentifier ?? throw new ArgumentNullException(nameof(discoveredDeviceIdentifier.NetworkNodeIdentifier));
            }
        }

        internal Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration(XmlReader reader)
        {
            ReadXml(reader);
        }

        private Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration()
        {
            // private constructor needed for ProtoBuf serialization
        }

        /// <summary>
        /// Only the local name is checked, not the namespace that WriteXml emits. The final Read
        /// moves past the element, which fits the empty element WriteXml produces, with the serial
        /// number as its only attribute.
        /// </summary>
        public sealed override void ReadXml(XmlReader reader)
        {
            if (reader.LocalName != CONNECTOR_TYPE)
                throw new ArgumentException("The element of the passed xml document is not a MPC4G2_SIL discovered device connector configuration.", nameof(reader));

            SerialNumber = reader.GetAttribute(XML_ATTRIBUTE_SERIAL_NUMBER);
            NetworkNodeIdentifier = GenerateNetworkNodeIdentifier(SerialNumber);
            reader.Read();
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(CONNECTOR_TYPE, BasicTags.Mpc4g2.NameSpaceMpc4g2);
            writer.WriteAttributeString(XML_ATTRIBUTE_SERIAL_NUMBER, SerialNumber);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Any other connector type, including null, is unequal; two instances with the same serial
        /// number are equal.
        /// </summary>
        public override bool Equals(IConnectorConfiguration other)
        {
            var otherObj = other as Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration;
            if (otherObj != null)
                return otherObj.SerialNumber == SerialNumber;
            return false;
        }

        public override int GetHashCode()
        {
            return SerialNumber.GetHashCode();
        }

        private INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber)
        {
            return new Mpc4g2SilNetworkNodeIdentifier(serialNumber);
        }

        /// <summary>
        /// Builds the persistence definition with SerialNumber as its one property. The property's
        /// setter goes through ProtoSerialNumber so the identifier is rebuilt on load. New
        /// instances come from the private constructor, and the base connector definition is passed
        /// along.
        /// </summary>
        static Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration()
        {
            var xmlLocalName = CONNECTOR_TYPE;
            IPropertyDefinition<Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration>[] propertyDefinitions =
            {
                new ObjectDefinition<Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration, string>(
                    nameof(SerialNumber),
                    n => n.SerialNumber,
                    (n, v) => n.ProtoSerialNumber = v, true)
            };
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration>(
                xmlLocalName,
                propertyDefinitions,
                () => new Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration(),
                Mpc4g2DataInterfaceConnectorConfiguration.PersistanceDefinition);
        }
    }
}
