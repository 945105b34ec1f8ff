/*
 * Decides whether a connector type string or a device type record belongs to Xmc discovered
 * connectors, and builds that configuration either from stored XML or from a discovery identifier.
 * Callers obtain the one shared instance, check IsSupported, then call the matching create method.
 */
using System;
using System.Xml;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors
{
   internal class XmcDiscoveredDataInterfaceConnectorConfigurationFactory : IConnectorConfigurationFactory, IDiscoveredDataInterfaceConnectorConfigurationFactory
   {
      private static XmcDiscoveredDataInterfaceConnectorConfigurationFactory _instance;

      public static XmcDiscoveredDataInterfaceConnectorConfigurationFactory Instance
      {
         get
         {
            // Created on first access only; later reads return the same object.
            if (_instance == null)
            {
               _instance = new XmcDiscoveredDataInterfaceConnectorConfigurationFactory();
            }

            return _instance;
         }
      }

      /// <summary>
      /// Private so that Instance is the only way to get the factory.
      /// </summary>
      private XmcDiscoveredDataInterfaceConnectorConfigurationFactory()
      {
      }

      public bool IsSupported(
         string connectorType)
      {
         // Exact match against the configuration's type constant; a null connectorType throws,
         // since Equals is called on it.
         return connectorType.Equals(XmcDiscoveredDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
      }

      public bool IsSupported(
         DevicesInfo.DeviceTypeInformation deviceTypeInformation)
      {
         // Both identifier and package must match, so an Xmc identifier from another package is
         // rejected.
         return deviceTypeInformation.TypeIdentifier.Equals(XmcDeviceNetworkNodeProvider.Identifier) &&
             deviceTypeInformation.Package.Equals(GlobalProvider.PackageId);
      }

      public IConnectorConfiguration CreateConnectorConfiguration(
         XmlReader xmlReader)
      {
         return new XmcDiscoveredDataInterfaceConnectorConfiguration(xmlReader);
      }

      public IDiscoveredDataInterfaceConnectorConfiguration CreateDiscoveredDataInterfaceConnectorConfiguration(
         DevicesInfo.DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
      {
         return new XmcDiscoveredDataInterfaceConnectorConfiguration(discoveredDeviceIdentifier);
      }
   }
}
