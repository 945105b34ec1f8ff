/*
 * Serves as the lazily created Xmcc manual-connector factory. Callers test a connector type string
 * or a device type and package with IsSupported. If a test matches, they build the configuration
 * from XML or from an identifier the user entered. Every caller shares the one instance returned
 * by Instance.
 */
using System;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
    internal class XmccManualDataInterfaceConnectorDescriptorFactory : IConnectorConfigurationFactory, IManualDataInterfaceConnectorConfigurationFactory
    {
        /// <summary>
        /// Stays null until Instance is first read; after that it is the single shared factory.
        /// </summary>
        private static XmccManualDataInterfaceConnectorDescriptorFactory _instance;

        public static XmccManualDataInterfaceConnectorDescriptorFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XmccManualDataInterfaceConnectorDescriptorFactory();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Private, so instances come only through Instance.
        /// </summary>
        private XmccManualDataInterfaceConnectorDescriptorFactory()
        {
        }

        public bool IsSupported(string connectorType)
        {
            // Ordinal, case-sensitive equality with the manual connector type; a null
            // connectorType throws NullReferenceException.
            return connectorType.Equals(XmccManualDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
        }

        public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
        {
            // Accepts the same device type and package as the Xmcc discovered factory, so a device
            // match alone does not pick between manual and discovered.
            return deviceTypeInformation.TypeIdentifier.Equals(XmcDeviceNetworkNodeProvider.Identifier) &&
                deviceTypeInformation.Package.Equals(XmcGlobalProvider.PackageId);
        }

        public IConnectorConfiguration CreateConnectorConfiguration(System.Xml.XmlReader xmlReader)
        {
            // Returns a manual configuration built from the reader at whatever position the caller
            // hands over.
            return new XmccManualDataInterfaceConnectorConfiguration(xmlReader);
        }

        public IManualDataInterfaceConnectorConfiguration CreateManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
        {
            return new XmccManualDataInterfaceConnectorConfiguration(manualDeviceIdentifier);
        }
    }
}
