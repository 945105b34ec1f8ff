/*
 * Holds the connector settings that identify a VM600 CPU reached over the network: an abstract
 * base with no stored values of its own, and a discovered variant keyed by serial number. The
 * discovered variant can be built in three ways: from a discovery result, from an XML element
 * through ReadXml, or by the persistence and protobuf layers through the private parameterless
 * constructor followed by the ProtoSerialNumber setter. On both restore paths the serial number is
 * the only stored value, and the network node identifier is rebuilt from it, while the live
 * network node is set only by the discovery constructor. Equality, hashing and the display name
 * all depend on the serial number alone.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Cpu;
using ch.AlraBex.Lantaria.Vm600.Cpu.Discovery;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Cpu
{

    /// <summary>
    /// Abstract base shared by the discovered and manual CPU connectors; it adds no stored values
    /// and only extends the VM600 connector persistence chain.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    internal abstract class CpuConnectorConfiguration : Vm600DataInterfaceConnectorConfiguration
    {
        #region public static readonly PersistedElementDefinition<CpuConnectorConfiguration> PersistanceDefinition

        /// <summary>
        /// Registers an element definition with an empty property list whose parent is the VM600
        /// connector definition, so the CPU subclasses chain to that parent through this level; its
        /// key joins the package id and the CPU group name.
        /// </summary>
        public static readonly PersistedElementDefinition<CpuConnectorConfiguration>
            PersistanceDefinition
                = new PersistedElementDefinition<CpuConnectorConfiguration>($"{GlobalProvider.PackageId}.{BasicTags.Vm600.Cpu.GroupName}",
                                                                            new IPropertyDefinition<CpuConnectorConfiguration>[]
                                                                            { },
                                                                            Vm600DataInterfaceConnectorConfiguration
                                                                                .PersistanceDefinition);

        /// <summary>
        /// Each shown subclass overrides this to return its own definition, so the most-derived
        /// definition governs how an instance is persisted.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion public static readonly PersistedElementDefinition<CpuConnectorConfiguration> PersistanceDefinition

        #region protected constructors

        /// <summary>
        /// Passes the device identifier up to the VM600 base for subclasses created from a
        /// discovery or manual entry.
        /// </summary>
        protected CpuConnectorConfiguration(NetworkDeviceIdentifier networkDeviceIdentifier)
                : base(networkDeviceIdentifier)
        {
        }

        /// <summary>
        /// Used by subclass constructors that fill themselves from XML or from the persistence
        /// layer instead of from an identifier.
        /// </summary>
        protected CpuConnectorConfiguration() { }

        #endregion protected constructors
    }


    /// <summary>
    /// Class containing the connector information for a plugged and discovered CPU.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    internal class CpuDiscoveredConnectorConfiguration : CpuConnectorConfiguration, IDiscoveredDataInterfaceConnectorConfiguration
    {
        #region public const string CONNECTOR_TYPE

        /// <summary>
        /// Connector type for backward compatibility (old version string).
        /// </summary>
        public const string CONNECTOR_TYPE = "CpuDiscoveredDataInterfaceConnectorConfiguration";

        #endregion public const string CONNECTOR_TYPE

        #region public static readonly PersistedElementDefinition<CpuDiscoveredConnectorConfiguration> PersistanceDefinition

        /// <summary>
        /// Persists one value, read from SerialNumber and written through ProtoSerialNumber so that
        /// restoring a stored instance also rebuilds NetworkNodeIdentifier; new instances come from
        /// the private parameterless constructor, and the parent definition is the CPU base one.
        /// </summary>
        public static readonly PersistedElementDefinition<CpuDiscoveredConnectorConfiguration>
            PersistanceDefinition
                = new PersistedElementDefinition<CpuDiscoveredConnectorConfiguration>($"{GlobalProvider.PackageId}.{BasicTags.Vm600.Cpu.GroupName}.{BasicTags.Vm600.DiscoveredDataInterfaceConnectorConfiguration}",
                                                                                       new IPropertyDefinition<CpuDiscoveredConnectorConfiguration>[]
                                                                                       {
                                                                                           new ObjectDefinition<CpuDiscoveredConnectorConfiguration,                                                                                                                string>(BasicTags.Vm600.Cpu.TagSerialNumber,
                                                                                                                                                                                                                               n => n.SerialNumber,
                                                                                                                                                                                                                               (n,
                                                                                                                                                                                                                                v) =>
                                                                                                                                                                                                                                   n.ProtoSerialNumber =
                                                                                                                                                                                                                                       v,
                                                                                                                                                                                                                               true)
                                                                                       },
                                                                                       () => new CpuDiscoveredConnectorConfiguration(),
                                                                                       CpuConnectorConfiguration.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion public static readonly PersistedElementDefinition<CpuDiscoveredConnectorConfiguration> PersistanceDefinition

        /// <summary>
        /// Both CPU connector variants report the same CPU device node type.
        /// </summary>
        public override ConfigurationNodeType SupportedConfigurationNodeType
        {
            get
            {
                return CpuConfigurationNodeTypeProvider.CpuDevice;
            }
        }



        /// <inheritdoc cref="IConnectorConfiguration.Equals(IConnectorConfiguration)" />
        public override bool Equals(IConnectorConfiguration other)
        {
            // Two discovered CPU connectors are equal when their serial numbers match under
            // ordinal string comparison; network node and identifier are not compared, and any
            // other connector type, including a manual CPU connector, is unequal.
            return other is CpuDiscoveredConnectorConfiguration conf && conf.SerialNumber == this.SerialNumber;
        }

        /// <inheritdoc cref="IConnectorConfiguration.GetHashCode" />
        public override int GetHashCode()
        {
            // Hashes the serial number only, matching what Equals compares, so equal connectors
            // get equal hash codes.
            return this.SerialNumber.GetHashCode();
        }

        /// <summary>
        /// Name of the connector which can be used for external management.
        /// </summary>
        public override string Name => string.Format(Localization.Packages.Vm600.Cpu.CardName,
                    SerialNumber);


        /// <summary>
        /// Identifier of the network node of the device.
        /// </summary>
        [global::ch.AlraBex.Lantaria.Annotations.NotNull]
        [ProtoIgnore]
        public global::ch.AlraBex.Lantaria.Configuration.Utils.Discovery.INetworkNodeIdentifier? NetworkNodeIdentifier { get; protected set; }

        /// <summary>
        /// Serial number of the card.
        /// </summary>
        [global::ch.AlraBex.Lantaria.Annotations.NotNull]
        [ProtoIgnore]
        public string SerialNumber { get; private set; }

        /// <summary>
        /// Serial number of the device.
        /// </summary>
        [global::ch.AlraBex.Lantaria.Annotations.NotNull]
        [ProtoMember(1)]
        public string ProtoSerialNumber
        {
            get
            {
                return this.SerialNumber;
            }
            set
            {
                // Setting the serial number also replaces NetworkNodeIdentifier with a CPU
                // identifier built from it, because the identifier itself is not serialized; for
                // example, restoring serial "A1" yields a CpuNetworkNodeIdentifier for "A1".
                this.SerialNumber = value;
                this.NetworkNodeIdentifier = new CpuNetworkNodeIdentifier(value);
            }
        }

        /// <summary>
        /// Live network node from discovery; it is not serialized, so after restoring from XML or
        /// protobuf it keeps whatever value it had, which for the parameterless constructors is
        /// null.
        /// </summary>
        [ProtoIgnore]
        public global::ch.AlraBex.Lantaria.Configuration.Utils.Discovery.INetworkNode? NetworkNode { get; protected set; }

        /// <summary>
        /// Takes the serial number and identifier from the discovered network node when one is
        /// present, otherwise from the discovery identifier itself; in either branch a null serial
        /// number or identifier throws ArgumentNullException, so a constructed instance holds both.
        /// </summary>
        public CpuDiscoveredConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
                : base(discoveredDeviceIdentifier)
        {
            this.NetworkNode = discoveredDeviceIdentifier.NetworkNode;

            if (this.NetworkNode != null)
            {
                // When a node is present, its own values take precedence over those carried by the
                // identifier.
                this.SerialNumber = this.NetworkNode.SerialNumber ?? throw new ArgumentNullException(nameof(discoveredDeviceIdentifier.SerialNumber));
                this.NetworkNodeIdentifier = this.NetworkNode.Identifier ?? throw new ArgumentNullException(nameof(this.NetworkNode.Identifier));
            }
            else
            {
                this.SerialNumber = discoveredDeviceIdentifier.SerialNumber ?? throw new ArgumentNullException(nameof(discoveredDeviceIdentifier.SerialNumber));
                this.NetworkNodeIdentifier = discoveredDeviceIdentifier.NetworkNodeIdentifier ?? throw new ArgumentNullException(nameof(discoveredDeviceIdentifier.NetworkNodeIdentifier));
            }
        }


        /// <summary>
        /// Target for the persistence factory; the definition's setter then fills the serial number
        /// through ProtoSerialNumber.
        /// </summary>
        private CpuDiscoveredConnectorConfiguration() { }

        /// <summary>
        /// Builds an instance directly from the reader's current element; the base parameterless
        /// constructor runs first, so only what ReadXml sets is filled.
        /// </summary>
        public CpuDiscoveredConnectorConfiguration(XmlReader reader)
        {
            ReadXml(reader);
        }


        #region sealed override void ReadXml

        public sealed override void ReadXml(XmlReader reader)
        {
            // The reader must be positioned on the discovered-connector element; any other element
            // name throws ArgumentException before anything is changed.
            if (reader.LocalName != BasicTags.Vm600.TagDiscoveredDataInterfaceConnectorConfiguration)
            {
                throw new ArgumentException("Invalid LocalName",
                                            nameof(reader));
            }

            // GetAttribute returns null when the attribute is absent, and that null is stored as
            // the serial number and passed to the identifier.
            this.SerialNumber = reader.GetAttribute(BasicTags.Vm600.Cpu.TagSerialNumber);
            this.NetworkNodeIdentifier = new CpuNetworkNodeIdentifier(this.SerialNumber);

            // WriteXml writes this element with no child content, so one Read moves the caller's
            // reader past it.
            reader.Read();
        }

        #endregion sealed override void ReadXml

        #region override void WriteXml

        public override void WriteXml(XmlWriter writer)
        {
            // Writes a single element in the VM600 namespace whose only data is the serial number
            // attribute, using the same element name and attribute that ReadXml expects.
            writer.WriteStartElement(BasicTags.Vm600.TagDiscoveredDataInterfaceConnectorConfiguration,
                                     BasicTags.Vm600.NameSpace);
            writer.WriteAttributeString(BasicTags.Vm600.Cpu.TagSerialNumber,
                                        this.SerialNumber);
            writer.WriteEndElement();
        }

        #endregion override void WriteXml
    }
}
