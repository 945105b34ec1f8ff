/*
 * Holds the connector settings for an automatically discovered Mpc4g2 standard device, identified
 * by its serial number. A network node identifier is always derived from that serial number,
 * whether it arrives through the public constructor, the persistence definition, protobuf or XML.
 * Only the serial number is written out, and equality and hashing depend on it alone.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2.Mpc4g2Standard.Connectors
{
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

    [ProtoContract(AsReferenceDefault = true)]
    internal class Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration : Mpc4g2DataInterfaceConnectorConfiguration, IDiscoveredDataInterfaceConnectorConfiguration
    {
        /// <summary>
        /// Persists one string property, "Serial number", whose setter goes through
        /// ProtoSerialNumber. The private constructor serves as the factory, and the base class
        /// definition is chained as the parent.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration> PersistanceDefinition = new(CONNECTOR_TYPE, [
            new ObjectDefinition<Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration, string>(
                "Serial number",
                n => n.SerialNumber,
                (
                    (n, v) =>
                    {
                        // Assigning ProtoSerialNumber instead of SerialNumber also rebuilds
                        // NetworkNodeIdentifier, so a loaded instance is never left without one.
                        n.ProtoSerialNumber = v;
                    }),
                true
            )],
            () => new Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration(),
            Mpc4g2DataInterfaceConnectorConfiguration.PersistanceDefinition);

        private const string XML_ATTRIBUTE_SERIAL_NUMBER = "SerialNumber";

        public const string CONNECTOR_TYPE = "Mpc4g2StandardAutomaticallyDiscoveredDataInterfaceConnectorInformation";

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override string Name => string.Format(Resources.Mpc4g2DeviceConnector_Name, this.SerialNumber);

        [ProtoIgnore]
        public INetworkNodeIdentifier NetworkNodeIdentifier { get; private set; }

        [ProtoIgnore]
        public string SerialNumber { get; private set; }

        /// <summary>
        /// Protobuf stores only this member. Its setter restores both SerialNumber and
        /// NetworkNodeIdentifier on deserialization, while NetworkNode stays null.
        /// </summary>
        [ProtoMember(1)]
        public string ProtoSerialNumber
        {
            get => this.SerialNumber;
            set
            {
                this.SerialNumber = value;
                this.NetworkNodeIdentifier = GenerateNetworkNodeIdentifier(value);
            }
        }

        /// <summary>
        /// Set only by the public constructor. It is null for instances built from XML, protobuf or
        /// the persistence factory.
        /// </summary>
        [ProtoIgnore]
        public INetworkNode NetworkNode { get; }

        public Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier) : base(discoveredDeviceIdentifier)
        {
            this.NetworkNode = discoveredDeviceIdentifier.NetworkNode;
            // When a live node is present, its serial number and identifier take precedence.
            // Otherwise the values on the discovered identifier are used. A null value in either
            // branch throws, so a constructed instance always has both.
            if (this.NetworkNode != null)
            {
                this.SerialNumber = this.NetworkNode.SerialNumber ?? throw new ArgumentNullException(nameof(discoveredDeviceIdentifier.NetworkNode.SerialNumber));
                this.NetworkNodeIdentifier = this.NetworkNode.Identifier ?? throw new ArgumentNullException(nameof(discoveredDeviceIdentifier.NetworkNode.Identifier));
            }
            else
            {
                this.SerialNumber = discoveredDeviceIdentifier.SerialNumber ?? throw new ArgumentNullException(nameof(discoveredDeviceIdentifier.SerialNumber));
                this.NetworkNodeIdentifier = discoveredDeviceIdentifier.NetworkNodeIdentifier ?? throw new ArgumentNullException(nameof(discoveredDeviceIdentifier.NetworkNodeIdentifier));
            }
        }

        internal Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration(XmlReader reader)
        {
            this.ReadXml(reader);
        }

        private Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration()
        {
        }

        /// <summary>
        /// The reader must be positioned on an element named CONNECTOR_TYPE. A missing SerialNumber
        /// attribute yields null, which is still passed to the identifier factory. The final Read
        /// moves past the start element, which assumes an empty element like the one WriteXml
        /// emits.
        /// </summary>
        public sealed override void ReadXml(XmlReader reader)
        {
            if (reader.LocalName != CONNECTOR_TYPE)
            {
                throw new ArgumentException("Invalid connector configuration type", nameof(reader));
            }

            this.SerialNumber = reader.GetAttribute("SerialNumber");
            this.NetworkNodeIdentifier = GenerateNetworkNodeIdentifier(this.SerialNumber);
            _ = reader.Read();
        }

        /// <summary>
        /// Writes a single empty element in the Mpc4g2 namespace that carries only the serial
        /// number, which is the shape ReadXml consumes.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(CONNECTOR_TYPE, BasicTags.Mpc4g2.NameSpaceMpc4g2);
            writer.WriteAttributeString("SerialNumber", this.SerialNumber);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Only the serial number is compared, so two connectors with the same serial number but
        /// different NetworkNode values are equal. Any other connector type gives false.
        /// </summary>
        public override bool Equals(IConnectorConfiguration other) => other is Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration c && c.SerialNumber == this.SerialNumber;

        /// <summary>
        /// Matches Equals by hashing the same single field.
        /// </summary>
        public override int GetHashCode() => this.SerialNumber.GetHashCode();

        /// <summary>
        /// Builds a new identifier object on every call, from the serial number alone.
        /// </summary>
        private INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber) => new Mpc4g2StandardNetworkNodeIdentifier(serialNumber);
    }
}
