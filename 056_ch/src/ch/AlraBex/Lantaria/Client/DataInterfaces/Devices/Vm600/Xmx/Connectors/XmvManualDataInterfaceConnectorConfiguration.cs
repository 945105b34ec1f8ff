/*
 * Holds the configuration for an XMV connector entered by hand, keyed by host name or IP address.
 * ReadXml accepts only the XMV manual connector element and reads the host attribute through the
 * Xmx manual base. WriteXml writes that attribute back under the same element name. Unlike the
 * discovered variant, no network node identifier is derived when reading. The persisted definition
 * adds no properties of its own, creates instances through the private constructor, and inherits
 * the host property from the Xmx manual definition.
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
/// The configuration for a manually configured XMV data interface connector.
/// </summary>
[ProtoContract(AsReferenceDefault = true)]
public class XmvManualDataInterfaceConnectorConfiguration : XmxManualDataInterfaceConnectorConfiguration
{
    #region "Constructors and Destructor"

    public XmvManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier) : base(manualDeviceIdentifier)
    {

    }

    internal XmvManualDataInterfaceConnectorConfiguration(XmlReader reader)
    {
        // ReadXml is sealed, so this call cannot reach a further override.
        this.ReadXml(reader);
    }

    private XmvManualDataInterfaceConnectorConfiguration()
    {
    }
    #endregion

    #region Public Methods and Operators
    public sealed override void ReadXml(XmlReader reader)
    {
        // An element with any other local name, such as the discovered XMV node, raises an
        // ArgumentException before any state changes.
        if (reader.LocalName != XmxPersistanceNames.XmvManualDataInterfaceConnectorConfigurationNodeName)
        {
            throw new ArgumentException("The connector type is not supported.", nameof(reader));
        }
        this.ReadAttributes(reader);
        // Moves past the element. Nothing is written inside it, so there is no child content to
        // consume.
        reader.Read();
    }

    public override void WriteXml(XmlWriter writer)
    {
        // Writes the unprefixed local node name that ReadXml compares against.
        writer.WriteStartElement(XmxPersistanceNames.XmvManualDataInterfaceConnectorConfigurationNodeName, XmxPersistanceNames.AlraBexXmlNamespace);
        this.WriteAttributes(writer);
        writer.WriteEndElement();
    }
    #endregion
    #region
    /// <summary>
    /// Uses the same localized format as the discovered XMV connector, but fills it with the host
    /// instead of a serial number.
    /// </summary>
    public override string Name
     => string.Format(XmxStrings.XmvDeviceConnector_Name, HostNameOrIpAddress);

    #endregion
    #region Variables
    /// <summary>
    /// Has no own properties. The host property comes from the Xmx manual parent definition.
    /// </summary>
    public static readonly PersistedElementDefinition<XmvManualDataInterfaceConnectorConfiguration> PersistanceDefinition
    = new(
       "XmvManualDataInterfaceConnectorConfiguration",
       Array.Empty<IPropertyDefinition<XmvManualDataInterfaceConnectorConfiguration>>(),
        () =>
        {
            return new XmvManualDataInterfaceConnectorConfiguration();
        }, XmxManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
    #endregion
    public override IElementDefinition ElementDefinition { get => PersistanceDefinition; }
    /// <summary>
    /// Reports the XMV node type, replacing the XmxDevice type set in the Xmx base.
    /// </summary>
    public override ConfigurationNodeType SupportedConfigurationNodeType
        => XmxConfigurationNodeTypeProvider.XmvDevice;
    public const string CONNECTOR_TYPE = "XmvManualDataInterfaceConnectorConfiguration";
}
