/*
 * Tests connector type strings and device type records against Xmvs discovered connectors and
 * creates their configurations, either read back from XML or new from a discovery identifier. All
 * work runs through the shared Instance.
 */
using System;
using System.Xml;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors
{
   internal class XmvsDiscoveredDataInterfaceConnectorConfigurationFactory : IConnectorConfigurationFactory, IDiscoveredDataInterfaceConnectorConfigurationFactory
   {
      private static XmvsDiscoveredDataInterfaceConnectorConfigurationFactory _instance;

      public static XmvsDiscoveredDataInterfaceConnectorConfigurationFactory Instance
      {
         get
         {
            // First access builds the factory; later reads reuse it.
            if (_instance == null)
            {
               _instance = new XmvsDiscoveredDataInterfaceConnectorConfigurationFactory();
            }

            return _instance;
         }
      }

      private XmvsDiscoveredDataInterfaceConnectorConfigurationFactory()
      {
      }

      public bool IsSupported(string connectorType)
      {
         // Matches only this configuration's type constant; connectorType must not be null.
         return connectorType.Equals(XmvsDiscoveredDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
      }

      public bool IsSupported(DevicesInfo.DeviceTypeInformation deviceTypeInformation)
      {
         // The Xmvs provider identifier is checked first; the package comparison runs only when it
         // matches, because && short-circuits.
         return deviceTypeInformation.TypeIdentifier.Equals(XmvsDeviceNetworkNodeProvider.Identifier) && deviceTypeInformation.Package.Equals(GlobalProvider.PackageId);
      }

      public IConnectorConfiguration CreateConnectorConfiguration(XmlReader xmlReader)
      {
         return new XmvsDiscoveredDataInterfaceConnectorConfiguration(xmlReader);
      }

      public IDiscoveredDataInterfaceConnectorConfiguration CreateDiscoveredDataInterfaceConnectorConfiguration(DevicesInfo.DiscoveredDeviceIdentifier discoveredDeviceIdentifier)
      {
         // Returns a new configuration object for every discovered identifier passed in.
         return new XmvsDiscoveredDataInterfaceConnectorConfiguration(discoveredDeviceIdentifier);
      }
   }
}
