/*
 * Provides one shared factory for discovered CPU connector configurations. It answers whether a
 * connector type string or a device type belongs to it, and builds
 * CpuDiscoveredConnectorConfiguration objects either from an XmlReader or from a
 * DiscoveredDeviceIdentifier. Callers reach it only through Instance, because the constructor is
 * private.
 */
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Cpu;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Vm600.Cpu.Discovery;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Vm600.Cpu;

/// <summary>
/// Factory class to instanciate Cpu configurations.
/// </summary>
internal class CpuDiscoveredConnectorConfigurationFactory : IConnectorConfigurationFactory, IDiscoveredDataInterfaceConnectorConfigurationFactory
{
    private static CpuDiscoveredConnectorConfigurationFactory _instance;
    public static CpuDiscoveredConnectorConfigurationFactory Instance
    {
        get
        {
            // The instance is created on first access, not when the type loads.
            if (_instance == null)
            {
                _instance = new CpuDiscoveredConnectorConfigurationFactory();
            }
            return _instance;
        }
    }

    private CpuDiscoveredConnectorConfigurationFactory() { }

    /// <summary>
    /// Determines if the configuration has a suitable type.
    /// </summary>
    /// <param name="connectorType">
    /// The connector type to check.
    /// </param>
    public bool IsSupported(string connectorType)
    {
        // string.Equals is ordinal and case-sensitive, and a null connectorType throws here
        // instead of returning false.
        return connectorType.Equals(CpuDiscoveredConnectorConfiguration.CONNECTOR_TYPE);
    }

    public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
    {
        // The manual CPU factory runs the same test, so a CPU device type is accepted by both
        // factories.
        return deviceTypeInformation.TypeIdentifier.Equals(CpuNetworkNodeProvider.Identifier);
    }

    public IConnectorConfiguration CreateConnectorConfiguration(XmlReader xmlReader)
    {
        // Parsing of the reader is left entirely to the configuration's constructor.
        return new CpuDiscoveredConnectorConfiguration(xmlReader);
    }

    public IDiscoveredDataInterfaceConnectorConfiguration CreateDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
    {
        return new CpuDiscoveredConnectorConfiguration(discoveredDeviceIdentifier);
    }
}
