using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using System.Xml;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600;

/// <summary>
/// Builds connector settings for a card the user entered by hand, either from that entry or from
/// saved XML.
/// </summary>
internal class Mpc4g2StandardManualConnectorConfigurationFactory : IConnectorConfigurationFactory, IManualDataInterfaceConnectorConfigurationFactory
{
    private static Mpc4g2StandardManualConnectorConfigurationFactory _instance;

    public static Mpc4g2StandardManualConnectorConfigurationFactory Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Mpc4g2StandardManualConnectorConfigurationFactory();
            }

            return _instance;
        }
    }

    public bool IsSupported( string connectorType )
    {
        // Ordinal, case-sensitive match; a null connectorType throws.
        return connectorType.Equals(global::StringTable.Get(13804) );
    }

    public bool IsSupported( DeviceTypeInformation deviceTypeInformation )
    {
        // Both factories accept the same identifier, so a device type alone matches either one. A
        // null TypeIdentifier throws.
        return deviceTypeInformation.TypeIdentifier.Equals( Mpc4g2StandardNetworkNodeProvider.Identifier );
    }

    public IConnectorConfiguration CreateConnectorConfiguration( XmlReader xmlReader )
    {
        return new Mpc4g2StandardManualDataInterfaceConnectorConfiguration( xmlReader );
    }

    public IManualDataInterfaceConnectorConfiguration CreateManualDataInterfaceConnectorConfiguration(
        ManualDeviceIdentifier manualDeviceIdentifier )
    {
        return new Mpc4g2StandardManualDataInterfaceConnectorConfiguration( manualDeviceIdentifier );
    }
}
