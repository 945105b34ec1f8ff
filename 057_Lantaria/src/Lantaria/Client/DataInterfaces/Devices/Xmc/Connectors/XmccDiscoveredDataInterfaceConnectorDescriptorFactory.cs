/*
 * Serves as the shared, lazily created factory that builds Xmcc discovered-connector
 * configurations. A caller first asks one of the two IsSupported overloads, either by connector
 * type string or by device type and package. If it matches, the caller then builds a configuration
 * either from XML or from a discovered device identifier. The factory has no fields of its own
 * beyond the instance.
 */
using System;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
    internal class XmccDiscoveredDataInterfaceConnectorDescriptorFactory : IConnectorConfigurationFactory, IDiscoveredDataInterfaceConnectorConfigurationFactory
    {
        /// <summary>
        /// Stays null until Instance is first read, and from then on holds the one factory every
        /// caller gets back.
        /// </summary>
        private static XmccDiscoveredDataInterfaceConnectorDescriptorFactory _instance;

        public static XmccDiscoveredDataInterfaceConnectorDescriptorFactory Instance
        {
            // Creates the factory on the first read; every later read returns that same object.
            get
            {
                if (_instance == null)
                {
                    _instance = new XmccDiscoveredDataInterfaceConnectorDescriptorFactory();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain this factory.
        /// </summary>
        private XmccDiscoveredDataInterfaceConnectorDescriptorFactory()
        {
        }

        public bool IsSupported(string connectorType)
        {
            // Exact, case-sensitive match against this configuration's connector type; a null
            // argument throws because Equals is called on it.
            return connectorType.Equals(XmccDiscoveredDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
        }

        public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
        {
            // Both the type identifier and the package must match. The same check appears in the
            // Xmcc manual factory, so only the connector type separates the two.
            return deviceTypeInformation.TypeIdentifier.Equals(XmcDeviceNetworkNodeProvider.Identifier) &&
                deviceTypeInformation.Package.Equals(XmcGlobalProvider.PackageId);
        }

        public IConnectorConfiguration CreateConnectorConfiguration(System.Xml.XmlReader xmlReader)
        {
            return new XmccDiscoveredDataInterfaceConnectorConfiguration(xmlReader);
        }

        public IDiscoveredDataInterfaceConnectorConfiguration CreateDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
        {
            return new XmccDiscoveredDataInterfaceConnectorConfiguration(discoveredDeviceIdentifier);
        }
    }
}
