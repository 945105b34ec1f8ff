/*
 * Acts as the single lazily created factory for Xmcv discovered-connector configurations. Callers
 * first check a match with IsSupported, either on a connector type string or on a device type and
 * package pair. On a match they create the configuration either from XML or from a discovered
 * device identifier. Only the shared instance holds state.
 */
using System;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
    internal class XmcvDiscoveredDataInterfaceConnectorDescriptorFactory : IConnectorConfigurationFactory, IDiscoveredDataInterfaceConnectorConfigurationFactory
    {
        /// <summary>
        /// Null until Instance is first read; that first read stores the factory that all later
        /// calls return.
        /// </summary>
        private static XmcvDiscoveredDataInterfaceConnectorDescriptorFactory _instance;

        public static XmcvDiscoveredDataInterfaceConnectorDescriptorFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XmcvDiscoveredDataInterfaceConnectorDescriptorFactory();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Private, leaving Instance as the only way to create the factory.
        /// </summary>
        private XmcvDiscoveredDataInterfaceConnectorDescriptorFactory()
        {
        }

        public bool IsSupported(string connectorType)
        {
            // Case-sensitive match on the Xmcv discovered connector type; passing null throws
            // NullReferenceException.
            return connectorType.Equals(XmcvDiscoveredDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
        }

        public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
        {
            // Matches the Xmv node provider identifier together with the Xmc package. Both must
            // hold, and a mismatch on the identifier skips the package check.
            return deviceTypeInformation.TypeIdentifier.Equals(XmvDeviceNetworkNodeProvider.Identifier) &&
                deviceTypeInformation.Package.Equals(XmcGlobalProvider.PackageId);
        }

        public IConnectorConfiguration CreateConnectorConfiguration(System.Xml.XmlReader xmlReader)
        {
            return new XmcvDiscoveredDataInterfaceConnectorConfiguration(xmlReader);
        }

        public IDiscoveredDataInterfaceConnectorConfiguration CreateDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
        {
            // The returned configuration is built around the discovered identifier rather than
            // read from XML.
            return new XmcvDiscoveredDataInterfaceConnectorConfiguration(discoveredDeviceIdentifier);
        }
    }
}
