/*
 * Holds the connector settings for a VM600 CPU that a user entered by host name or IP address
 * instead of finding it by discovery. The address string is the only stored value: it is set from
 * a manual device identifier, from an XML element through ReadXml, or through the persistence
 * definition's setter, and it is written back by WriteXml and as protobuf member 1. Equality,
 * hashing and the display name all derive from that string.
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
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Cpu
{
    /// <summary>
    /// Class containing the connector information for a manually specified CPU.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    internal class CpuManualConnectorConfiguration : CpuConnectorConfiguration, IManualDataInterfaceConnectorConfiguration
    {
        #region public const string CONNECTOR_TYPE

        /// <summary>
        /// Connector type for backward compatibility (old version string).
        /// </summary>
        public const string CONNECTOR_TYPE = "CpuManualDataInterfaceConnectorConfiguration";

        #endregion public const string CONNECTOR_TYPE

        #region public static readonly PersistedElementDefinition<CpuManualConnectorConfiguration> PersistanceDefinition

        /// <summary>
        /// Persists the host name or IP address under the CPU host tag, reading and writing the
        /// property directly, with the CPU base definition as parent; the key adds the
        /// manual-connector tag to the package id and CPU group name.
        /// </summary>
        public static readonly PersistedElementDefinition<CpuManualConnectorConfiguration>
            PersistanceDefinition
                = new PersistedElementDefinition<CpuManualConnectorConfiguration>($"{GlobalProvider.PackageId}.{BasicTags.Vm600.Cpu.GroupName}.{BasicTags.Vm600.ManualDataInterfaceConnectorConfiguration}",
                                                                                  new IPropertyDefinition<CpuManualConnectorConfiguration>[]
                                                                                  {
                                                                                      new
                                                                                      ObjectDefinition<
                                                                                          CpuManualConnectorConfiguration,
                                                                                          string>
                                                                                          (BasicTags.Vm600.Cpu.TagHostNameOrIpAddress,
                                                                                           n => n.HostNameOrIpAddress,
                                                                                           (n,
                                                                                            v) =>
                                                                                               n.HostNameOrIpAddress = v,
                                                                                           true)
                                                                                  },
                                                                                  CpuConnectorConfiguration
                                                                                      .PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion public static readonly PersistedElementDefinition<CpuManualConnectorConfiguration> PersistanceDefinition

        /// <summary>
        /// Reports the same CPU device node type as the discovered variant.
        /// </summary>
        public override ConfigurationNodeType SupportedConfigurationNodeType
        {
            get
            {
                return CpuConfigurationNodeTypeProvider.CpuDevice;
            }
        }

        /// <summary>
        /// Stored exactly as given, with no normalisation, so a host name and the IP address it
        /// resolves to count as different connectors.
        /// </summary>
        [ProtoMember(1)]
        public string HostNameOrIpAddress { get; private set; }

        /// <inheritdoc cref="IConnectorConfiguration.Name" />
        public override string Name
        {
            get
            {
                return string.Format(Localization.Packages.Vm600.Cpu.CardName,
                                     HostNameOrIpAddress);
            }
        }

        /// <summary>
        /// Converts the identifier's address to its string form, which becomes the connector's only
        /// stored value.
        /// </summary>
        public CpuManualConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
                : base(manualDeviceIdentifier)
        {
            this.HostNameOrIpAddress = manualDeviceIdentifier.Address.ToString();
        }

        /// <summary>
        /// Fills the instance from the reader's current element through ReadXml, after the base
        /// parameterless constructor has run.
        /// </summary>
        public CpuManualConnectorConfiguration(XmlReader reader)
        {
            ReadXml(reader);
        }

        /// <summary>
        /// Gives deserializers a parameterless constructor to call before HostNameOrIpAddress is
        /// set.
        /// </summary>
        private CpuManualConnectorConfiguration() { }


        #region sealed override void ReadXml

        public sealed override void ReadXml(XmlReader reader)
        {
            // Accepts only the manual CPU connector element; any other element name throws
            // ArgumentException without changing the instance.
            if (reader.LocalName != BasicTags.Vm600.TagManualDataInterfaceConnectorConfiguration)
            {
                throw new ArgumentException("Invalid LocalName",
                                            nameof(reader));
            }

            // A missing attribute yields null from GetAttribute, and that null is stored as is.
            this.HostNameOrIpAddress = reader.GetAttribute(BasicTags.Vm600.Cpu.TagHostNameOrIpAddress);

            // Moves the reader past the element, which WriteXml writes with no child content.
            reader.Read();
        }

        #endregion sealed override void ReadXml

        #region override void WriteXml

        /// <inheritdoc cref="IConnectorConfiguration.WriteXml" />
        public override void WriteXml(XmlWriter writer)
        {
            // Emits one element in the VM600 namespace with the address as its only attribute,
            // under the same name that ReadXml checks.
            writer.WriteStartElement(BasicTags.Vm600.TagManualDataInterfaceConnectorConfiguration,
                                     BasicTags.Vm600.NameSpace);
            writer.WriteAttributeString(BasicTags.Vm600.Cpu.TagHostNameOrIpAddress,
                                        this.HostNameOrIpAddress);
            writer.WriteEndElement();
        }

        #endregion override void WriteXml


        /// <inheritdoc cref="IConnectorConfiguration.Equals(IConnectorConfiguration)" />
        public override bool Equals(IConnectorConfiguration other)
        {
            // Equal only to another manual CPU connector with the same address under ordinal,
            // case-sensitive comparison, so "Host" and "host" differ.
            return other is CpuManualConnectorConfiguration conf && conf.HostNameOrIpAddress == this.HostNameOrIpAddress;
        }

        /// <inheritdoc cref="IConnectorConfiguration.GetHashCode" />
        public override int GetHashCode()
        {
            // Hashes the same string that Equals compares, keeping the hash codes of equal
            // connectors equal.
            return this.HostNameOrIpAddress.GetHashCode();
        }
    }
}
