/*
 * Serves as the one lazily created factory for Xmcvs discovered-connector configurations. Callers
 * test a connector type string, or a device type and package, with IsSupported. After a match they
 * create the configuration from XML or from a discovered device identifier. The static instance is
 * the only state shared between calls.
 */
using System;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
    internal class XmcvsDiscoveredDataInterfaceConnectorDescriptorFactory : IConnectorConfigurationFactory, IDiscoveredDataInterfaceConnectorConfigurationFactory
    {
        /// <summary>
        /// Null until Instance is first read; that read stores the factory every later caller
        /// receives.
        /// </summary>
        private static XmcvsDiscoveredDataInterfaceConnectorDescriptorFactory _instance;

        public static XmcvsDiscoveredDataInterfaceConnectorDescriptorFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XmcvsDiscoveredDataInterfaceConnectorDescriptorFactory();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Private, so callers must go through Instance.
        /// </summary>
        private XmcvsDiscoveredDataInterfaceConnectorDescriptorFactory()
        {
        }

        public bool IsSupported(string connectorType)
        {
            // Ordinal, case-sensitive equality with the Xmcvs discovered connector type; null
            // throws NullReferenceException.
            return connectorType.Equals(XmcvsDiscoveredDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
        }

        public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
        {
            // Requires the Xmvs node provider identifier and the Xmc package. The package is the
            // same one the Xmcc and Xmcv factories use, so the identifier is what separates the
            // device families.
            return deviceTypeInformation.TypeIdentifier.Equals(XmvsDeviceNetworkNodeProvider.Identifier) &&
                deviceTypeInformation.Package.Equals(XmcGlobalProvider.PackageId);
        }

        public IConnectorConfiguration CreateConnectorConfiguration(System.Xml.XmlReader xmlReader)
        {
            return new XmcvsDiscoveredDataInterfaceConnectorConfiguration(xmlReader);
        }

        public IDiscoveredDataInterfaceConnectorConfiguration CreateDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
        {
            // Builds the configuration from the discovered identifier instead of XML.
            return new XmcvsDiscoveredDataInterfaceConnectorConfiguration(discoveredDeviceIdentifier);
        }
    }
}
