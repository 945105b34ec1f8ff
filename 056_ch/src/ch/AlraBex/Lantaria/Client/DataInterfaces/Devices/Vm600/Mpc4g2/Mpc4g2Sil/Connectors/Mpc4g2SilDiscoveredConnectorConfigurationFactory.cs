/*
 * Builds connector configurations of the discovered kind for devices whose type identifier is
 * Mpc4g2SilNetworkNodeProvider.Identifier. A caller first asks IsSupported, by connector type
 * string or by device type, and then creates a configuration through the shared Instance, either
 * from stored XML or from a DiscoveredDeviceIdentifier.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2.Mpc4g2Sil.Connectors;

using Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using DataInterfaces.Devices.DevicesInfo;
using System.Xml;

internal class Mpc4g2SilDiscoveredConnectorConfigurationFactory : IConnectorConfigurationFactory, IDiscoveredDataInterfaceConnectorConfigurationFactory
{
    private static Mpc4g2SilDiscoveredConnectorConfigurationFactory _instance;

    /// <summary>
    /// Created on the first read and then reused, with no lock around the null check.
    /// </summary>
    public static Mpc4g2SilDiscoveredConnectorConfigurationFactory Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Mpc4g2SilDiscoveredConnectorConfigurationFactory();
            }

            return _instance;
        }
    }

    public bool IsSupported(string connectorType)
    {
        // String.Equals compares ordinally and case-sensitively, so a type string that differs
        // only in case is not supported.
        return connectorType.Equals(Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
    }

    public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
    {
        return deviceTypeInformation.TypeIdentifier.Equals(Mpc4g2SilNetworkNodeProvider.Identifier);
    }

    /// <summary>
    /// All reading of the XML is left to the configuration's constructor, and the factory adds no
    /// checks of its own.
    /// </summary>
    public IConnectorConfiguration CreateConnectorConfiguration(XmlReader xmlReader)
    {
        return new Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration(xmlReader);
    }

    public IDiscoveredDataInterfaceConnectorConfiguration CreateDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
    {
        return new Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration(discoveredDeviceIdentifier);
    }
}
