/*
 * Abstract base for connector configurations of XMC devices reached at a manually entered address,
 * where the host name or IP text is the identity. The main constructor stores the address as a
 * string. That same string is persisted under "hostname_or_ip", carried as protobuf field 1 and
 * read and written as the hostNameOrIpAddress XML attribute. Equality and hashing use only that
 * string.
 */
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
    /// <summary>
    /// Represents a configuration of an XMC DataInterface connector located at a manual network address
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public abstract class XmcManualDataInterfaceConnectorConfiguration : XmcDataInterfaceConnectorConfiguration,
        IManualDataInterfaceConnectorConfiguration
    {
        /// <summary>
        /// Chains to the parent definition so the inherited properties are persisted together with
        /// the address.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcManualDataInterfaceConnectorConfiguration>
            PersistanceDefinition = new PersistedElementDefinition<XmcManualDataInterfaceConnectorConfiguration>(
                "xmc_manual_dataif_connector_config",
                new IPropertyDefinition<XmcManualDataInterfaceConnectorConfiguration>[]
                {
                    new ObjectDefinition<XmcManualDataInterfaceConnectorConfiguration, string>(
                        "hostname_or_ip",
                        n => n.HostNameOrIpAddress,
                        (n, v) => n.HostNameOrIpAddress = v,
                        true
                    )
                },
                XmcDataInterfaceConnectorConfiguration.PersistanceDefinition
            );

        public override IElementDefinition ElementDefinition =>
            PersistanceDefinition;

        [ProtoMember(1)]
        public string HostNameOrIpAddress { get; private set; }

        /// <summary>
        /// Uses the address's ToString form, so two identifiers whose addresses give the same text
        /// produce equal configurations.
        /// </summary>
        protected XmcManualDataInterfaceConnectorConfiguration(
            ManualDeviceIdentifier manualDeviceIdentifier
        ) : base(manualDeviceIdentifier)
        {
            this.HostNameOrIpAddress = manualDeviceIdentifier.Address.ToString();
        }

        /// <summary>
        /// Leaves HostNameOrIpAddress null until deserialization or XML reading sets it.
        /// </summary>
        protected XmcManualDataInterfaceConnectorConfiguration()
        {
        }

        public override bool Equals(IConnectorConfiguration other)
        {
            var t = other as XmcManualDataInterfaceConnectorConfiguration;
            // String == is ordinal and case-sensitive: "Host1" and "host1" are different
            // configurations, and a host name never equals its resolved IP text.
            return t != null && t.HostNameOrIpAddress == this.HostNameOrIpAddress;
        }

        public override int GetHashCode()
        {
            // Throws if HostNameOrIpAddress is still null.
            return this.HostNameOrIpAddress.GetHashCode();
        }

        /// <summary>
        /// Extensible method for derived classes
        /// </summary>
        /// <param name="reader">
        /// </param>
        protected virtual void ReadAttributes(XmlReader reader)
        {
            // Yields null when the attribute is missing; there is no check here.
            this.HostNameOrIpAddress = reader.GetAttribute("hostNameOrIpAddress");
        }

        /// <summary>
        /// Extensible method for derived classes
        /// </summary>
        /// <param name="writer">
        /// </param>
        protected virtual void WriteAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString("hostNameOrIpAddress", this.HostNameOrIpAddress);
        }
    }
}
