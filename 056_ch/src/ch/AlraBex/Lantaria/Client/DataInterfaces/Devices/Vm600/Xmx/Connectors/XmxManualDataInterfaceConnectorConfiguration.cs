/*
 * Provides the abstract base for Xmx connectors entered by hand, where the host name or IP address
 * string is the identity. The constructor stores the text form of the manual identifier's address.
 * Equals and GetHashCode both use that string alone. ReadAttributes and WriteAttributes move it
 * through a single XML attribute for subclass ReadXml and WriteXml. Protobuf member 1 and the
 * persisted definition's property reach the same auto-property.
 */
using System.Xml;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors;

/// <summary>
/// The configuration for a manually configured Xm* data interface connector.
/// </summary>
[ProtoContract(AsReferenceDefault = true)]
public abstract class XmxManualDataInterfaceConnectorConfiguration : XmxDataInterfaceConnectorConfiguration,
    IManualDataInterfaceConnectorConfiguration
{
    #region "Constructors and Destructor"
    protected XmxManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
        : base(manualDeviceIdentifier)
    {
        // Stores the address as text, so later comparisons work on this string and not on the
        // address object.
        this.HostNameOrIpAddress = manualDeviceIdentifier.Address.ToString();
    }

    protected XmxManualDataInterfaceConnectorConfiguration()
    {
    }
    #endregion

    #region IDynamicObjectConfiguration Methods

    public override bool Equals(IConnectorConfiguration other)
    {
        // Compares raw strings ordinally, so "Host" and "host", or a name and its IP, count as
        // different connectors.
        return other is XmxManualDataInterfaceConnectorConfiguration o && o.HostNameOrIpAddress == this.HostNameOrIpAddress;
    }

    public override int GetHashCode()
    {
        return this.HostNameOrIpAddress.GetHashCode();
    }
    #endregion

    #region Methods
    protected virtual void ReadAttributes(XmlReader reader)
    {
        // A missing attribute leaves the host null.
        this.HostNameOrIpAddress = reader.GetAttribute(XmxPersistanceNames.HostAttribute);
    }

    protected virtual void WriteAttributes(XmlWriter writer)
    {
        writer.WriteAttributeString(XmxPersistanceNames.HostAttribute, this.HostNameOrIpAddress);
    }
    #endregion

    #region Properties
    public override IElementDefinition ElementDefinition { get => PersistanceDefinition; }

    [ProtoMember(1)]
    public string HostNameOrIpAddress { get; private set; } = null;
    #endregion

    #region Variables
    public static readonly PersistedElementDefinition<XmxManualDataInterfaceConnectorConfiguration> PersistanceDefinition = new(
   "XmxManualDataInterfaceConnectorConfiguration",
   new IPropertyDefinition<XmxManualDataInterfaceConnectorConfiguration>[]
   {
            new ObjectDefinition<XmxManualDataInterfaceConnectorConfiguration,string>(XmxPersistanceNames.HostAttribute,x => x.HostNameOrIpAddress,(x,v)=> x.HostNameOrIpAddress = v, true),
   }, XmxDataInterfaceConnectorConfiguration.PersistanceDefinition);
    #endregion
}
