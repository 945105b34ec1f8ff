/*
 * Abstract base for connector configurations of discovered XMC devices, where the serial number is
 * the identity of the device. The main constructor takes the serial number and network node
 * identifier from the discovered network node when there is one, and otherwise from the discovered
 * identifier itself, throwing ArgumentNullException when either is missing. Restoring through
 * protobuf or the persistence definition goes through ProtoSerialNumber, whose setter also
 * rebuilds the identifier through the abstract GenerateNetworkNodeIdentifier that each derived
 * type implements. The XML helpers only move the serialNumber attribute, so derived readers must
 * rebuild the identifier themselves after calling ReadAttributes.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
    /// <summary>
    /// Represents a configuration of an XMC DataInterface connector located at a discovered network address
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public abstract class XmcDiscoveredDataInterfaceConnectorConfiguration : XmcDataInterfaceConnectorConfiguration,
        IDiscoveredDataInterfaceConnectorConfiguration
    {
        /// <summary>
        /// Persists the serial number under "serial_number" and chains to the parent definition.
        /// Writing goes through ProtoSerialNumber, so a restored object also gets a regenerated
        /// NetworkNodeIdentifier, not just a serial number.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcDiscoveredDataInterfaceConnectorConfiguration>
            PersistanceDefinition =
                new PersistedElementDefinition<XmcDiscoveredDataInterfaceConnectorConfiguration>(
                    "xmc_discovered_dataif_connector_config",
                    new IPropertyDefinition<XmcDiscoveredDataInterfaceConnectorConfiguration>[]
                    {
                        new ObjectDefinition<XmcDiscoveredDataInterfaceConnectorConfiguration, string>(
                            "serial_number",
                            n => n.SerialNumber,
                            (n, v) => n.ProtoSerialNumber = v,
                            true
                        )
                    },
                    XmcDataInterfaceConnectorConfiguration.PersistanceDefinition
                );

        public override IElementDefinition ElementDefinition =>
            PersistanceDefinition;

        /// <summary>
        /// Gets an identifier that is sufficient to uniquely identify a network node in a network
        /// </summary>
        public INetworkNodeIdentifier NetworkNodeIdentifier { get; protected set; }

        /// <summary>
        /// The private setter keeps every outside change going through ProtoSerialNumber.
        /// </summary>
        public string SerialNumber { get; private set; }

        /// <summary>
        /// Protobuf field 1 sits on this wrapper rather than on SerialNumber so that deserializing
        /// runs the setter below.
        /// </summary>
        [ProtoMember(1)]
        public string ProtoSerialNumber
        {
            get { return this.SerialNumber; }

            set
            {
                this.SerialNumber = value;
                // Calls a virtual method from a setter, so the derived override runs even during
                // deserialization, before any derived constructor body; overrides must not depend
                // on derived state.
                this.NetworkNodeIdentifier = this.GenerateNetworkNodeIdentifier(value);
            }
        }

        /// <summary>
        /// Gets a node containing a DataInterface object
        /// </summary>
        public INetworkNode NetworkNode { get; protected set; }

        /// <summary>
        /// The discovered network node takes priority: when it is present, the identifier's own
        /// serial number and network node identifier are ignored.
        /// </summary>
        protected XmcDiscoveredDataInterfaceConnectorConfiguration(
            DiscoveredDeviceIdentifier discoveredDeviceIdentifier
        ) : base(discoveredDeviceIdentifier)
        {
            this.NetworkNode = discoveredDeviceIdentifier.NetworkNode;

            if (this.NetworkNode != null)
            {
                this.SerialNumber = this.NetworkNode.SerialNumber ??
                                    throw new ArgumentNullException(nameof(NetworkNode.SerialNumber));
                this.NetworkNodeIdentifier = this.NetworkNode.Identifier ??
                                             throw new ArgumentNullException(nameof(NetworkNode.Identifier));
            }
            else
            {
                this.SerialNumber = discoveredDeviceIdentifier.SerialNumber ??
                                    throw new ArgumentNullException(nameof(discoveredDeviceIdentifier.SerialNumber));
                this.NetworkNodeIdentifier = discoveredDeviceIdentifier.NetworkNodeIdentifier ??
                                             throw new ArgumentNullException(
                                                 nameof(discoveredDeviceIdentifier.NetworkNodeIdentifier)
                                             );
            }
        }

        /// <summary>
        /// Leaves SerialNumber and the identifiers null until protobuf, persistence or XML reading
        /// fills them in.
        /// </summary>
        protected XmcDiscoveredDataInterfaceConnectorConfiguration()
        {
        }

        /// <summary>
        /// Only the serial number is compared, so two configurations of different derived types
        /// with the same serial number count as equal.
        /// </summary>
        public override bool Equals(IConnectorConfiguration other)
        {
            var t = other as XmcDiscoveredDataInterfaceConnectorConfiguration;
            return t != null && t.SerialNumber == this.SerialNumber;
        }

        public override int GetHashCode()
        {
            // Throws if SerialNumber is still null, as it is after the parameterless constructor
            // and before any deserialization.
            return this.SerialNumber.GetHashCode();
        }

        /// <summary>
        /// Extensible method for derived classes
        /// </summary>
        /// <param name="reader">
        /// </param>
        protected virtual void ReadAttributes(XmlReader reader)
        {
            // XmlReader.GetAttribute returns null when the attribute is absent.
            // NetworkNodeIdentifier is not updated here.
            this.SerialNumber = reader.GetAttribute("serialNumber");
        }

        /// <summary>
        /// Extensible method for derived classes
        /// </summary>
        /// <param name="writer">
        /// </param>
        protected virtual void WriteAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString("serialNumber", this.SerialNumber);
        }

        /// <summary>
        /// Receives the serial number from the ProtoSerialNumber setter and must return the
        /// identifier type matching the device kind.
        /// </summary>
        protected abstract INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber);
    }
}
