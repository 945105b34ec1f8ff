/*
 * Recognises the connector type and device type of Xmv discovered connectors and constructs their
 * configurations, restoring them from XML or creating them from a discovery identifier. The device
 * type test uses the Xmv node provider's identifier together with the global package id.
 */
using System;
using System.Xml;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors
{
   internal class XmvDiscoveredDataInterfaceConnectorConfigurationFactory : IConnectorConfigurationFactory, IDiscoveredDataInterfaceConnectorConfigurationFactory
   {
      private static XmvDiscoveredDataInterfaceConnectorConfigurationFactory _instance;

      public static XmvDiscoveredDataInterfaceConnectorConfigurationFactory Instance
      {
         get
         {
            // Not created until Instance is first read; the same object is then returned each
            // time.
            if (_instance == null)
            {
               _instance = new XmvDiscoveredDataInterfaceConnectorConfigurationFactory();
            }

            return _instance;
         }
      }

      private XmvDiscoveredDataInterfaceConnectorConfigurationFactory()
      {
      }

      public bool IsSupported(
         string connectorType)
      {
         // A null connectorType throws, because Equals is invoked on it.
         return connectorType.Equals(XmvDiscoveredDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
      }

      public bool IsSupported(
         DevicesInfo.DeviceTypeInformation deviceTypeInformation)
      {
         // Identifier and package are both required; if either differs, false is returned.
         return deviceTypeInformation.TypeIdentifier.Equals(XmvDeviceNetworkNodeProvider.Identifier) && deviceTypeInformation.Package.Equals(GlobalProvider.PackageId);
      }

      public IConnectorConfiguration CreateConnectorConfiguration(
         XmlReader xmlReader)
      {
         return new XmvDiscoveredDataInterfaceConnectorConfiguration(xmlReader);
      }

      public IDiscoveredDataInterfaceConnectorConfiguration CreateDiscoveredDataInterfaceConnectorConfiguration(DevicesInfo.DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
      {
         // Each call yields a new configuration built from the discovered identifier.
         return new XmvDiscoveredDataInterfaceConnectorConfiguration(discoveredDeviceIdentifier);
      }
   }
}
