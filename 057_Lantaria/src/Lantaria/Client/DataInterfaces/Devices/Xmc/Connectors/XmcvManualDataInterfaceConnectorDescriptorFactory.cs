/*
 * Acts as the lazily created factory for Xmcv manual-connector configurations. IsSupported tells
 * callers whether a connector type string or a device type and package belong to this factory. If
 * so, the configuration is built from XML or from a manually entered device identifier. Every
 * caller gets the same instance through Instance.
 */
using System;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
    internal class XmcvManualDataInterfaceConnectorDescriptorFactory : IConnectorConfigurationFactory, IManualDataInterfaceConnectorConfigurationFactory
    {
        /// <summary>
        /// Null until the first Instance read creates the shared factory; it is never reset
        /// afterwards.
        /// </summary>
        private static XmcvManualDataInterfaceConnectorDescriptorFactory _instance;

        public static XmcvManualDataInterfaceConnectorDescriptorFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XmcvManualDataInterfaceConnectorDescriptorFactory();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Private, so Instance alone creates this factory.
        /// </summary>
        private XmcvManualDataInterfaceConnectorDescriptorFactory()
        {
        }

        public bool IsSupported(string connectorType)
        {
            // Exact ordinal comparison with the Xmcv manual connector type; a null argument throws
            // NullReferenceException.
            return connectorType.Equals(XmcvManualDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
        }

        public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
        {
            // Checks the same device identity as the Xmcv discovered factory, so only the
            // connector type check tells manual and discovered apart.
            return deviceTypeInformation.TypeIdentifier.Equals(XmvDeviceNetworkNodeProvider.Identifier) &&
                deviceTypeInformation.Package.Equals(XmcGlobalProvider.PackageId);
        }

        public IConnectorConfiguration CreateConnectorConfiguration(System.Xml.XmlReader xmlReader)
        {
            // Wraps the reader in a new manual configuration.
            return new XmcvManualDataInterfaceConnectorConfiguration(xmlReader);
        }

        public IManualDataInterfaceConnectorConfiguration CreateManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
        {
            return new XmcvManualDataInterfaceConnectorConfiguration(manualDeviceIdentifier);
        }
    }
}
