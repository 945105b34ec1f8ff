/*
 * The abstract base for connector configurations that reach a data interface. It resolves a
 * location string according to which connector-configuration interface the concrete subclass
 * implements, and keeps the local device taken from a network device identifier.
 */
using System;
using System.Globalization;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Connectors
{
    public abstract class DataInterfaceConnectorConfiguration : ConnectorConfigurationBase
    {

        public override string ResolvedLocation
        {
            get
            {
                // Pattern-matches on the runtime type of this. A manual configuration gives its
                // host name or address. A discovered configuration gives its node's distinct
                // endpoint addresses joined with the current UI culture's list separator:
                // addresses A, A and B with separator ";" give "A;B". A discovered configuration
                // without a node gives an empty string. Any other subclass throws
                // ArgumentOutOfRangeException.
                switch(this)
                {
                    case IManualDataInterfaceConnectorConfiguration manualDataInterfaceConnectorConfiguration:
                    {
                        return manualDataInterfaceConnectorConfiguration.HostNameOrIpAddress;
                    }
                    case IDiscoveredDataInterfaceConnectorConfiguration discoveredDataInterfaceConnectorConfiguration:
                    {
                            if(discoveredDataInterfaceConnectorConfiguration.NetworkNode == null)
                            {
                                return string.Empty;
                            }
                            var addresses = discoveredDataInterfaceConnectorConfiguration.NetworkNode.NetworkNodeServices.SelectMany(s => s.EndPoints.Select(e => e.Address))
                                                             .Distinct().ToArray();
                            return string.Join(CultureInfo.CurrentUICulture.TextInfo.ListSeparator, addresses.AsEnumerable());
                    }
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public override IConnectableDevice LocalDevice { get; }

        #region ctors

        /// <summary>
        /// LocalDevice is copied from the identifier. The parameterless constructor leaves it null.
        /// </summary>
        protected DataInterfaceConnectorConfiguration(NetworkDeviceIdentifier networkDeviceIdentifier)
        {
            LocalDevice = networkDeviceIdentifier.LocalDevice;
        }
        protected DataInterfaceConnectorConfiguration() {}

        #endregion
    }
}
