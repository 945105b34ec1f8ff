/*
 * Builds connector configurations of the manual kind for the same device type, either from stored
 * XML or from a ManualDeviceIdentifier. Callers use the shared Instance, check IsSupported by
 * connector type or device type, and then call the matching create method.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2.Mpc4g2Sil.Connectors;

using Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using DataInterfaces.Devices.DevicesInfo;
using System.Xml;

internal class Mpc4g2SilManualConnectorConfigurationFactory : IConnectorConfigurationFactory, IManualDataInterfaceConnectorConfigurationFactory
{
    private static Mpc4g2SilManualConnectorConfigurationFactory _instance;

    public static Mpc4g2SilManualConnectorConfigurationFactory Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Mpc4g2SilManualConnectorConfigurationFactory();
            }

            return _instance;
        }
    }

    public bool IsSupported(string connectorType)
    {
        // Compares ordinally against the constant of the plain configuration class, not the
        // discovered one.
        return connectorType.Equals(Mpc4g2SilDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
    }

    public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
    {
        // This is the same identifier the discovered factory accepts, so both factories support
        // this device type, and the connector type string decides which one reads the XML.
        return deviceTypeInformation.TypeIdentifier.Equals(Mpc4g2SilNetworkNodeProvider.Identifier);
    }

    public IConnectorConfiguration CreateConnectorConfiguration(XmlReader xmlReader)
    {
        return new Mpc4g2SilDataInterfaceConnectorConfiguration(xmlReader);
    }

    public IManualDataInterfaceConnectorConfiguration CreateManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
    {
        return new Mpc4g2SilDataInterfaceConnectorConfiguration(manualDeviceIdentifier);
    }
}
