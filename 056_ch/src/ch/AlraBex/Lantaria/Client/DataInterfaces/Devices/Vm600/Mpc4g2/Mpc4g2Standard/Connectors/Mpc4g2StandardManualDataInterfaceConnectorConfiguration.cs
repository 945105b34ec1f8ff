namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2.Mpc4g2Standard.Connectors
{
    using System;
    using System.Xml;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Properties;
    using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    /// <summary>
    /// Connector entered by hand; its only key is the host name or IP address text.
    /// </summary>
    internal class Mpc4g2StandardManualDataInterfaceConnectorConfiguration : Mpc4g2DataInterfaceConnectorConfiguration, IManualDataInterfaceConnectorConfiguration
    {
        /// <summary>
        /// The address is persisted as plain text, so the value read back is exactly the string
        /// that was stored.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardManualDataInterfaceConnectorConfiguration> PersistanceDefinition = new(
            "Mpc4g2StandardManualDataInterfaceConnectorInformation",
            [
                new ObjectDefinition<Mpc4g2StandardManualDataInterfaceConnectorConfiguration, string>(
                "HostNameOrIpAddress",
                n => n.HostNameOrIpAddress,
                (
                    (n, v) =>
                    {
                        n.HostNameOrIpAddress = v;
                    }),
                true
            )
            ],
            () => new Mpc4g2StandardManualDataInterfaceConnectorConfiguration(),
            Mpc4g2DataInterfaceConnectorConfiguration.PersistanceDefinition);

        private const string XML_ATTRIBUTE_HOSTNAME_OR_IP_ADDRESS = "HostNameOrIpAddress";

        public const string CONNECTOR_TYPE = "Mpc4g2StandardManualDataInterfaceConnectorInformation";

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public string HostNameOrIpAddress { get; private set; }

        public override string Name => string.Format(Resources.Mpc4g2DeviceConnector_Name, this.HostNameOrIpAddress);

        /// <summary>
        /// The address is stored in its string form; a null address throws ArgumentNullException.
        /// </summary>
        public Mpc4g2StandardManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier) : base(manualDeviceIdentifier) => this.HostNameOrIpAddress = (manualDeviceIdentifier.Address ?? throw new ArgumentNullException(nameof(manualDeviceIdentifier.Address))).ToString();

        internal Mpc4g2StandardManualDataInterfaceConnectorConfiguration(XmlReader reader) => this.ReadXml(reader);

        private Mpc4g2StandardManualDataInterfaceConnectorConfiguration()
        {
        }

        /// <summary>
        /// Expects the reader on a "Connector" element, which is the name WriteXml emits.
        /// </summary>
        public sealed override void ReadXml(XmlReader reader)
        {
            if (reader.LocalName != "Connector")
            {
                throw new ArgumentException("Invalid connector configuration type", nameof(reader));
            }

            // A missing attribute yields null here, and GetHashCode then throws on it.
            this.HostNameOrIpAddress = reader.GetAttribute("HostNameOrIpAddress");
            _ = reader.Read();
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Connector", Vm600NetworkConstants.VM600_NP_MPC4G2_STANDARD_DEVICE_GUID);
            writer.WriteAttributeString("HostNameOrIpAddress", this.HostNameOrIpAddress);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Matching is on the exact text, ordinal and case-sensitive, so a host name and its IP
        /// address count as different connectors.
        /// </summary>
        public override bool Equals(IConnectorConfiguration other) => other is Mpc4g2StandardManualDataInterfaceConnectorConfiguration c && c.HostNameOrIpAddress == this.HostNameOrIpAddress;

        public override int GetHashCode() => this.HostNameOrIpAddress.GetHashCode();
    }
}
