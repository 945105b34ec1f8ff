using System;
using System.Xml;

using ProtoBuf;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2
{

    /// <summary>
    /// Connector for a monitoring card entered by host name or address; its identity, equality and
    /// hash all rest on HostNameOrIpAddress alone.
    /// </summary>
    internal class Mpc4g2SilDataInterfaceConnectorConfiguration : Mpc4g2DataInterfaceConnectorConfiguration, IManualDataInterfaceConnectorConfiguration
    {
        #region private const string XML_ATTRIBUTE_HOSTNAME_OR_IP_ADDRESS

        private const string XML_ATTRIBUTE_HOSTNAME_OR_IP_ADDRESS = "HostNameOrIpAddress";

        #endregion

        #region public const string CONNECTOR_TYPE

        /// <summary>
        /// Connector type for backward compatibility (old version string).
        /// </summary>
        public new const string CONNECTOR_TYPE = "Mpc4g2SilManualDataInterfaceConnectorInformation";

        #endregion

        #region public static readonly PersistedElementDefinition<Mpc4g2SilDataInterfaceConnectorConfiguration> PersistanceDefinition

        /// <summary>
        /// Chains to the base definition so inherited properties persist too; the factory lambda
        /// lets the persistence layer build an empty instance through the private constructor and
        /// then fill HostNameOrIpAddress through the setter.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDataInterfaceConnectorConfiguration>
                                                          PersistanceDefinition
            = new PersistedElementDefinition<Mpc4g2SilDataInterfaceConnectorConfiguration>($"{GlobalProvider.PackageId}.{BasicTags.Mpc4g2.GroupName}.{BasicTags.ManualDataInterfaceConnectorConfiguration}",
                                                                                         new IPropertyDefinition<Mpc4g2SilDataInterfaceConnectorConfiguration>[]
                                                                                         {
                                                                                             new
                                                                                             ObjectDefinition<
                                                                                                 Mpc4g2SilDataInterfaceConnectorConfiguration,
                                                                                                 string>
                                                                                                 (BasicTags.Mpc4gDeviceConnector.HostNameOrIpAddress,
                                                                                                  n => n.HostNameOrIpAddress,
                                                                                                  (n,
                                                                                                   v) =>
                                                                                                      n.HostNameOrIpAddress = v,
                                                                                                  true)
                                                                                         },
                                                                                         () => new Mpc4g2SilDataInterfaceConnectorConfiguration(),
                                                                                         Mpc4g2DataInterfaceConnectorConfiguration
                                                                                             .PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion public static readonly PersistedElementDefinition<Mpc4g2SilDataInterfaceConnectorConfiguration> PersistanceDefinition


        /// <summary>
        /// Private setter: only the constructors, ReadXml and the persistence setter can change it,
        /// which keeps the hash code stable while the object sits in a hashed collection.
        /// </summary>
        public string HostNameOrIpAddress { get; private set; }

        /// <inheritdoc cref="IConnectorConfiguration.Name" />
        public override string Name
        {
            get
            {
                // The resource is a format string whose {0} slot takes the host or address, so a
                // null value gives an empty slot rather than an exception.
                return string.Format(Resources.Mpc4g2DeviceConnector_Name,
                                     HostNameOrIpAddress);
            }
        }


        public Mpc4g2SilDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
                : base(manualDeviceIdentifier)
        {
            // The address is turned into its string form once here; later comparisons are ordinal
            // string comparisons, so two spellings of the same host count as different connectors.
            this.HostNameOrIpAddress = manualDeviceIdentifier.Address.ToString();
        }

        /// <summary>
        /// Used when loading saved XML; the reader must already be positioned on the connector
        /// element.
        /// </summary>
        internal Mpc4g2SilDataInterfaceConnectorConfiguration(XmlReader reader)
        {
            ReadXml(reader);
        }

        private Mpc4g2SilDataInterfaceConnectorConfiguration() { }


        #region sealed override void ReadXml

        /// <summary>
        /// Sealed so the constructor's call to this virtual method cannot reach a further override
        /// whose fields are not yet set up.
        /// </summary>
        public sealed override void ReadXml(XmlReader reader)
        {
            // Rejects any other element, so a mixed-up reader position fails loudly instead of
            // yielding an empty connector.
            if (reader.LocalName != BasicTags.Mpc4g2.TagMpc4g2ManualDataInterfaceConnectorConfiguration)
            {
                throw new ArgumentException("Invalid LocalName",
                                            nameof(reader));
            }

            // GetAttribute returns null when the attribute is missing, and GetHashCode would then
            // throw.
            this.HostNameOrIpAddress = reader.GetAttribute(XML_ATTRIBUTE_HOSTNAME_OR_IP_ADDRESS);

            // Moves past the element so the caller's reader is on the next node; the element is
            // expected to have no children.
            reader.Read();
        }

        #endregion sealed override void ReadXml

        #region override void WriteXml

        /// <inheritdoc cref="IConnectorConfiguration.WriteXml" />
        public  override void WriteXml(XmlWriter writer)
        {
            // Written in its own namespace, while ReadXml compares only the local name, so the
            // namespace is not checked on read.
            writer.WriteStartElement(BasicTags.Mpc4g2.TagMpc4g2ManualDataInterfaceConnectorConfiguration,
                                     BasicTags.Mpc4g2.NameSpaceMpc4g2);
            writer.WriteAttributeString(XML_ATTRIBUTE_HOSTNAME_OR_IP_ADDRESS,
                                        this.HostNameOrIpAddress);
            writer.WriteEndElement();
        }

        #endregion override void WriteXml


        /// <inheritdoc cref="IConnectorConfiguration.Equals(IConnectorConfiguration)" />
        public override bool Equals(IConnectorConfiguration other)
        {
            // Only the same concrete type with the same ordinal host string is equal; a CPU manual
            // connector with the same address never is.
            return other is Mpc4g2SilDataInterfaceConnectorConfiguration conf && conf.HostNameOrIpAddress == this.HostNameOrIpAddress;
        }

        /// <inheritdoc cref="IConnectorConfiguration.GetHashCode" />
        public override int GetHashCode()
        {
            return this.HostNameOrIpAddress.GetHashCode();
        }
    }

}
