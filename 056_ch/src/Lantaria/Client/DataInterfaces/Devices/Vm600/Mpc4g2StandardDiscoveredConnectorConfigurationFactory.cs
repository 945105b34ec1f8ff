/*
 * Produces connector configurations for the standard Mpc4g2 device when it was found by discovery.
 * A configuration is either rebuilt from saved XML or built new from a discovered device
 * identifier. Callers first use one of the IsSupported checks, by connector type string or by
 * device type information, to pick this factory. They then ask its single shared Instance for the
 * configuration.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2.Mpc4g2Standard.Connectors;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using System.Xml;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600;

internal class Mpc4g2StandardDiscoveredConnectorConfigurationFactory : IConnectorConfigurationFactory, IDiscoveredDataInterfaceConnectorConfigurationFactory
{
    /// <summary>
    /// Stays null until Instance is first read; from then on, that one object is returned on every
    /// call.
    /// </summary>
    private static Mpc4g2StandardDiscoveredConnectorConfigurationFactory _instance;

    public static Mpc4g2StandardDiscoveredConnectorConfigurationFactory Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Mpc4g2StandardDiscoveredConnectorConfigurationFactory();
            }

            return _instance;
        }
    }

    public bool IsSupported( string connectorType )
    {
        // Ordinal, case-sensitive match against a string-table entry looked up by number. A null
        // connectorType throws instead of returning false.
        return connectorType.Equals( global::StringTable.Get(13401) );
    }

    public bool IsSupported( DeviceTypeInformation deviceTypeInformation )
    {
        // Uses the same identifier test as the manual factory, so a device type passing here
        // passes there too. The connector type string is what separates the two.
        return deviceTypeInformation.TypeIdentifier.Equals( Mpc4g2StandardNetworkNodeProvider.Identifier );
    }

    public IConnectorConfiguration CreateConnectorConfiguration( XmlReader xmlReader )
    {
        // The constructor does the reading from xmlReader, so it decides where the reader must
        // stand.
        return new Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration( xmlReader );
    }

    public IDiscoveredDataInterfaceConnectorConfiguration
        CreateDiscoveredDataInterfaceConnectorConfiguration( DiscoveredDeviceIdentifier discoveredDeviceIdentifier )
    {
        return new Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration( discoveredDeviceIdentifier );
    }
}
