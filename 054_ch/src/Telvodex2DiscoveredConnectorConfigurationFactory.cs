/*
 * Builds connector configurations for discovered devices of one card type through one shared
 * instance made on first use. Support is decided by matching either a connector type string or a
 * device's type identifier. A configuration is then built either from XML or from a discovered
 * device identifier.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using System;
using System.Xml;

internal class Telvodex2DiscoveredConnectorConfigurationFactory : IConnectorConfigurationFactory, IDiscoveredDataInterfaceConnectorConfigurationFactory
{
    private static Telvodex2DiscoveredConnectorConfigurationFactory _instance;

    /// <summary>
    /// Creates the instance on the first read and returns that same object on every later read.
    /// </summary>
    public static Telvodex2DiscoveredConnectorConfigurationFactory Instance
    {
        get
        {
            if (_instance == null)
                _instance = new Telvodex2DiscoveredConnectorConfigurationFactory();
            return _instance;
        }
    }

    private Telvodex2DiscoveredConnectorConfigurationFactory()
    { }

    public bool IsSupported(string connectorType)
    {
        // We want to check that our unmarshaler can unmarshal this.
        return connectorType.Equals(global::StringTable.Get(32511));
    }

    public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
    {
        // The manual factory matches the same provider identifier, so both factories claim this
        // device type and differ only in the configuration they build.
        return deviceTypeInformation.TypeIdentifier.Equals(ch.AlraBex.Lantaria.Discovery.Belrevia.Telvodex2CardNetworkNodeProvider.Identifier);
    }

    public IConnectorConfiguration CreateConnectorConfiguration(XmlReader xmlReader)
    {
        return new Telvodex2DiscoveredConnectorConfiguration(xmlReader);
    }

    public IDiscoveredDataInterfaceConnectorConfiguration CreateDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
    {
        return new Telvodex2DiscoveredConnectorConfiguration(discoveredDeviceIdentifier);
    }
}
