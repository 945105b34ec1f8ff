/*
 * Provides one shared factory for manually entered CPU connector configurations. It mirrors the
 * discovered CPU factory, but matches CpuManualConnectorConfiguration.CONNECTOR_TYPE and builds
 * from a ManualDeviceIdentifier. Instance is the only way to obtain it.
 */
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Cpu;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Vm600.Cpu.Discovery;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Vm600.Cpu;

/// <summary>
/// Factory class to instanciate manual Cpu configurations.
/// </summary>
internal class CpuManualConnectorConfigurationFactory : IConnectorConfigurationFactory, IManualDataInterfaceConnectorConfigurationFactory
{
    private static CpuManualConnectorConfigurationFactory _instance;
    public static CpuManualConnectorConfigurationFactory Instance
    {
        get
        {
            // The instance is created lazily, on the first read of Instance.
            if (_instance == null)
            {
                _instance = new CpuManualConnectorConfigurationFactory();
            }
            return _instance;
        }
    }

    private CpuManualConnectorConfigurationFactory() { }

    /// <summary>
    /// Determines if the configuration has a suitable type.
    /// </summary>
    /// <param name="connectorType">
    /// The connector type to check.
    /// </param>
    public bool IsSupported(string connectorType)
    {
        // The comparison is ordinal and case-sensitive, and a null argument throws rather than
        // returning false.
        return connectorType.Equals(CpuManualConnectorConfiguration.CONNECTOR_TYPE);
    }

    public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
    {
        // This accepts the same device types as the discovered CPU factory, since both compare
        // against CpuNetworkNodeProvider.Identifier.
        return deviceTypeInformation.TypeIdentifier.Equals(CpuNetworkNodeProvider.Identifier);
    }

    public IConnectorConfiguration CreateConnectorConfiguration(XmlReader xmlReader)
    {
        // Parsing of the reader is handled by the configuration's constructor.
        return new CpuManualConnectorConfiguration(xmlReader);
    }

    public IManualDataInterfaceConnectorConfiguration CreateManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
    {
        return new CpuManualConnectorConfiguration(manualDeviceIdentifier);
    }
}
