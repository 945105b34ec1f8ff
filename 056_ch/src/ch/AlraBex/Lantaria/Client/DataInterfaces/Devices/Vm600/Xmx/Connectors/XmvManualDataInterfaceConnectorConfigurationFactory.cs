/*
 * Handles manually entered Xmv connectors: it tells whether a connector type string or device type
 * record is theirs and builds the configuration from stored XML or from a manual device
 * identifier. Access is through the single lazily built Instance.
 */
using System;
using System.Xml;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors
{
    internal class XmvManualDataInterfaceConnectorConfigurationFactory : IConnectorConfigurationFactory, IManualDataInterfaceConnectorConfigurationFactory
    {
        private static XmvManualDataInterfaceConnectorConfigurationFactory _instance;

        public static XmvManualDataInterfaceConnectorConfigurationFactory Instance
        {
            get
            {
                // Checked on each read; only the first read creates the factory.
                if (_instance == null)
                {
                    _instance = new XmvManualDataInterfaceConnectorConfigurationFactory();
                }

                return _instance;
            }
        }

        /// <summary>
        /// No public constructor, so other code must use Instance.
        /// </summary>
        private XmvManualDataInterfaceConnectorConfigurationFactory()
        {
        }

        public bool IsSupported(
           string connectorType)
        {
            return connectorType.Equals(XmvManualDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
        }

        public bool IsSupported(
           DevicesInfo.DeviceTypeInformation deviceTypeInformation)
        {
            // A type record passes only when its identifier is the Xmv provider's and its package
            // is the global package id.
            return deviceTypeInformation.TypeIdentifier.Equals(XmvDeviceNetworkNodeProvider.Identifier) && deviceTypeInformation.Package.Equals(GlobalProvider.PackageId);
        }

        public IConnectorConfiguration CreateConnectorConfiguration(
           XmlReader xmlReader)
        {
            // Parsing of the XML is left entirely to the configuration's reader constructor.
            return new XmvManualDataInterfaceConnectorConfiguration(xmlReader);
        }

        public IManualDataInterfaceConnectorConfiguration CreateManualDataInterfaceConnectorConfiguration(DevicesInfo.ManualDeviceIdentifier manualDeviceIdentifier)
        {
            return new XmvManualDataInterfaceConnectorConfiguration(manualDeviceIdentifier);
        }
    }
}
