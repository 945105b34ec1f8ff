/*
 * Provides the abstract base for discovered Xmx connectors, where the serial number is the
 * identity. The constructor takes the serial number and network node identifier from the
 * discovered node when one is attached, and otherwise from the identifier itself. Equality and
 * hashing use only the serial number. The ProtoSerialNumber setter, which both protobuf and the
 * persisted definition use, keeps NetworkNodeIdentifier in step through the abstract
 * GenerateNetworkNodeIdentifier. Subclasses use ReadAttributes and WriteAttributes inside their
 * own ReadXml and WriteXml.
 */
using System;
using System.Xml;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors;

/// <summary>
/// The configuration for a discovered Xm* data interface connector.
/// </summary>
[ProtoContract(AsReferenceDefault = true)]
public abstract class XmxDiscoveredDataInterfaceConnectorConfiguration : XmxDataInterfaceConnectorConfiguration,
    IDiscoveredDataInterfaceConnectorConfiguration
{
    #region "Constructors and Destructor"

    protected XmxDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
        : base(discoveredDeviceIdentifier)
    {
        // When the node is present, its own serial number and identifier take priority over those
        // carried on the identifier.
        this.NetworkNode = discoveredDeviceIdentifier.NetworkNode;
        if (this.NetworkNode != null)
        {
            // A null serial number or identifier throws ArgumentNullException with no parameter
            // name, so a half-filled configuration is never built.
            this.SerialNumber = this.NetworkNode.SerialNumber ?? throw new ArgumentNullException();
            this.NetworkNodeIdentifier = this.NetworkNode.Identifier ?? throw new ArgumentNullException();
        }
        else
        {
            this.SerialNumber = discoveredDeviceIdentifier.SerialNumber ?? throw new ArgumentNullException();
            this.NetworkNodeIdentifier = discoveredDeviceIdentifier.NetworkNodeIdentifier ?? throw new ArgumentNullException();
        } 
    }

    protected XmxDiscoveredDataInterfaceConnectorConfiguration()
    {
    }

    #endregion

    #region Public Methods and Operators

    public override bool Equals(IConnectorConfiguration other)
    {
        // Any subclass instance with an equal serial string is equal, whatever its concrete type.
        // String equality is ordinal and case-sensitive.
        return other is XmxDiscoveredDataInterfaceConnectorConfiguration o && o.SerialNumber == this.SerialNumber;
    }

    public override int GetHashCode()
    {
        // Hashes the same single field Equals compares, so equal instances share a hash.
        return this.SerialNumber.GetHashCode();
    }
    #endregion

    #region Methods
    protected virtual void ReadAttributes(XmlReader reader)
    {
        // Only the serial number is read here. The identifier is not rebuilt, so a subclass
        // ReadXml must do that, as the XMV subclass does. A missing attribute yields null.
        this.SerialNumber = reader.GetAttribute(XmxPersistanceNames.SerialNumberAttribute);
    }

    protected virtual void WriteAttributes(XmlWriter writer)
    {
        writer.WriteAttributeString(XmxPersistanceNames.SerialNumberAttribute, this.SerialNumber);
    }

    protected abstract INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber);
    #endregion

    #region Properties
    public override IElementDefinition ElementDefinition { get => PersistanceDefinition; }
    public INetworkNodeIdentifier NetworkNodeIdentifier { get; protected set; } = null;

    public string SerialNumber { get; private set; } = null;
    
    /// <summary>
    /// This is protobuf member 1. Its setter assigns SerialNumber first, then regenerates the
    /// identifier, so an override of GenerateNetworkNodeIdentifier can read this.SerialNumber.
    /// </summary>
    [ProtoMember(1)]
    public string ProtoSerialNumber
    {
        get { return SerialNumber; }
        set { 
            SerialNumber = value;
            NetworkNodeIdentifier = GenerateNetworkNodeIdentifier(value);
        }
    }

    public INetworkNode NetworkNode { get; protected set; } = null;
    #endregion

    #region Variables
    public static readonly PersistedElementDefinition<XmxDiscoveredDataInterfaceConnectorConfiguration> PersistanceDefinition = new(
       "XmxDiscoveredDataInterfaceConnectorConfiguration",
       new IPropertyDefinition<XmxDiscoveredDataInterfaceConnectorConfiguration>[]
       {
            new ObjectDefinition<XmxDiscoveredDataInterfaceConnectorConfiguration, string>(XmxPersistanceNames.SerialNumberAttribute, x => x.SerialNumber, (x, v) => x.ProtoSerialNumber = v, true),
       }, XmxDataInterfaceConnectorConfiguration.PersistanceDefinition);
    #endregion
}
