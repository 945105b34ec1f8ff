/*
 * Builds manual connector configurations for the same card type as the discovered-device factory
 * through one shared instance made on first use. Support is decided by a connector type string or
 * a device type identifier. A configuration is then built either from XML or from a manual device
 * identifier.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using System;
using System.Xml;

internal class Telvodex2ManualConnectorConfigurationFactory : IConnectorConfigurationFactory, IManualDataInterfaceConnectorConfigurationFactory
{
    private static Telvodex2ManualConnectorConfigurationFactory _instance;

    public static Telvodex2ManualConnectorConfigurationFactory Instance
    {
        get
        {
            if (_instance == null)
                _instance = new Telvodex2ManualConnectorConfigurationFactory();
            return _instance;
        }
    }

    private Telvodex2ManualConnectorConfigurationFactory()
    { }

    /// <summary>
    /// Compares against a string-table entry, so a null connectorType throws instead of returning
    /// false.
    /// </summary>
    public bool IsSupported(string connectorType)
    {
        // We want to check that our unmarshaler can unmarshal this.
        return connectorType.Equals(global::StringTable.Get(32670));
    }

    public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
    {
        return deviceTypeInformation.TypeIdentifier.Equals(ch.AlraBex.Lantaria.Discovery.Belrevia.Telvodex2CardNetworkNodeProvider.Identifier);
    }

    public IConnectorConfiguration CreateConnectorConfiguration(XmlReader xmlReader)
    {
        // The reader is passed to the configuration's constructor, which does the reading.
        return new Telvodex2ManualConnectorConfiguration(xmlReader);
    }

    public IManualDataInterfaceConnectorConfiguration CreateManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
    {
        return new Telvodex2ManualConnectorConfiguration(manualDeviceIdentifier);
    }
}
