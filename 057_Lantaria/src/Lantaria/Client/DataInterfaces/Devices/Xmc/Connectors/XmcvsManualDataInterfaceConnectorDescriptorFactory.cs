/*
 * Serves as the lazily created factory for Xmcvs manual-connector configurations. IsSupported
 * matches callers' connector type strings or device type and package pairs. On a match the caller
 * builds the configuration from XML or from a manually entered identifier. Every caller shares the
 * single instance that Instance returns.
 */
using System;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors
{
    internal class XmcvsManualDataInterfaceConnectorDescriptorFactory : IConnectorConfigurationFactory, IManualDataInterfaceConnectorConfigurationFactory
    {
        /// <summary>
        /// Null until Instance is first read; from then on it is the one factory returned to all
        /// callers.
        /// </summary>
        private static XmcvsManualDataInterfaceConnectorDescriptorFactory _instance;

        public static XmcvsManualDataInterfaceConnectorDescriptorFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XmcvsManualDataInterfaceConnectorDescriptorFactory();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Private, so Instance alone creates the factory.
        /// </summary>
        private XmcvsManualDataInterfaceConnectorDescriptorFactory()
        {
        }

        public bool IsSupported(string connectorType)
        {
            // Exact, case-sensitive match with the Xmcvs manual connector type; a null argument
            // throws NullReferenceException.
            return connectorType.Equals(XmcvsManualDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
        }

        public bool IsSupported(DeviceTypeInformation deviceTypeInformation)
        {
            // Shares its device identity check with the Xmcvs discovered factory, so only the
            // connector type separates the two.
            return deviceTypeInformation.TypeIdentifier.Equals(XmvsDeviceNetworkNodeProvider.Identifier) &&
                deviceTypeInformation.Package.Equals(XmcGlobalProvider.PackageId);
        }

        public IConnectorConfiguration CreateConnectorConfiguration(System.Xml.XmlReader xmlReader)
        {
            return new XmcvsManualDataInterfaceConnectorConfiguration(xmlReader);
        }

        public IManualDataInterfaceConnectorConfiguration CreateManualDataInterfaceConnectorConfiguration(ManualDeviceIdentifier manualDeviceIdentifier)
        {
            // The returned configuration is built around the manual identifier rather than read
            // from XML.
            return new XmcvsManualDataInterfaceConnectorConfiguration(manualDeviceIdentifier);
        }
    }
}
