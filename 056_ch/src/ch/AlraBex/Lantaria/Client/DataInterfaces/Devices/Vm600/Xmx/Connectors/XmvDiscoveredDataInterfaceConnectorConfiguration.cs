/*
 * Holds the configuration for an XMV connector found by discovery, keyed by its serial number.
 * ReadXml accepts only the XMV device connector element and reads the serial number attribute
 * through the Xmx discovered base. It then rebuilds the network node identifier from that serial
 * number. WriteXml writes the same element name in the AlraBex namespace with only the attributes,
 * so the two methods round-trip. The persisted element definition adds no properties, creates
 * instances through the private constructor, and inherits the serial number property from the Xmx
 * discovered definition.
 */
using System;
using System.Xml;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ProtoBuf;
using XmxStrings = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors;

/// <summary>
/// The configuration for a discovered XMV data interface connector.
/// </summary>
[ProtoContract(AsReferenceDefault = true)]
public class XmvDiscoveredDataInterfaceConnectorConfiguration : XmxDiscoveredDataInterfaceConnectorConfiguration
{
    #region "Constructors and Destructor"

    public XmvDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier) : base(discoveredDeviceIdentifier)
    {

    }

    internal XmvDiscoveredDataInterfaceConnectorConfiguration(XmlReader reader)
    {
        // ReadXml is sealed, so this constructor always runs the body below and no further
        // override.
        this.ReadXml(reader);
    }

    private XmvDiscoveredDataInterfaceConnectorConfiguration()
    {
    }
    #endregion

    #region Public Methods and Operators
    public sealed override void ReadXml(XmlReader reader)
    {
        // Any other element name, including the XMV manual connector's node, is rejected with an
        // ArgumentException instead of being half read.
        if (reader.LocalName != XmxPersistanceNames.XmvDeviceConnectorNodeName)
        {
            throw new ArgumentException("The connector type is not supported.", nameof(reader));
        }
        this.ReadAttributes(reader);
        // ReadAttributes in the base only stores the serial number, so the identifier has to be
        // rebuilt here for XML loads.
        this.NetworkNodeIdentifier = new XmvDeviceNetworkNodeIdentifier(this.SerialNumber);
        // WriteXml emits an element with attributes and no content, so one Read moves the reader
        // past it.
        reader.Read();
    }

    public override void WriteXml(XmlWriter writer)
    {
        writer.WriteStartElement(XmxPersistanceNames.XmvDeviceConnectorNodeName,XmxPersistanceNames.AlraBexXmlNamespace);
        this.WriteAttributes(writer);
        writer.WriteEndElement();
    }

    protected override INetworkNodeIdentifier GenerateNetworkNodeIdentifier(string serialNumber)
    {
        // The base ProtoSerialNumber setter assigns SerialNumber before calling this, so
        // this.SerialNumber already equals the argument.
        return new XmvDeviceNetworkNodeIdentifier(this.SerialNumber);
    }
    #endregion

    #region
    public override string Name
        => string.Format(XmxStrings.XmvDeviceConnector_Name, this.SerialNumber);

    public new XmvDeviceNetworkNode NetworkNode
    {
        // The getter yields null whenever the base node is not an XmvDeviceNetworkNode.
        get => base.NetworkNode as XmvDeviceNetworkNode; protected set => base.NetworkNode = value;
    }
    #endregion
    #region Variables
    public static readonly PersistedElementDefinition<XmvDiscoveredDataInterfaceConnectorConfiguration> PersistanceDefinition
    = new(
       "XmvDiscoveredDataInterfaceConnectorConfiguration",
       Array.Empty<IPropertyDefinition<XmvDiscoveredDataInterfaceConnectorConfiguration>>(),
        () =>
        {
            return new XmvDiscoveredDataInterfaceConnectorConfiguration();
        }, XmxDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
    #endregion  

    /// <summary>
    /// Same string as the persisted definition name above.
    /// </summary>
    public const string CONNECTOR_TYPE = "XmvDiscoveredDataInterfaceConnectorConfiguration";

    public override IElementDefinition ElementDefinition { get => PersistanceDefinition; }

    /// <summary>
    /// Overrides the XmxDevice node type from the Xmx base with the XMV-specific one.
    /// </summary>
    public override ConfigurationNodeType SupportedConfigurationNodeType
        => XmxConfigurationNodeTypeProvider.XmvDevice;
}
