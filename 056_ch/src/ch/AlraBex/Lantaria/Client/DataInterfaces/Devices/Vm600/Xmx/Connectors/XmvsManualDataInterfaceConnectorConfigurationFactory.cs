/*
 * Decides whether a connector type or device type belongs to manually entered Xmvs connectors and
 * builds their configurations from stored XML or a manual device identifier. It mirrors the Xmvs
 * discovered factory's device type test, building the manual configuration class instead.
 */
using System;
using System.Xml;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors
{
   internal class XmvsManualDataInterfaceConnectorConfigurationFactory : IConnectorConfigurationFactory, IManualDataInterfaceConnectorConfigurationFactory
   {
      private static XmvsManualDataInterfaceConnectorConfigurationFactory _instance;

      public static XmvsManualDataInterfaceConnectorConfigurationFactory Instance
      {
         get
         {
            // Lazily created on first read of Instance and then reused.
            if (_instance == null)
            {
               _instance = new XmvsManualDataInterfaceConnectorConfigurationFactory();
            }

            return _instance;
         }
      }

      private XmvsManualDataInterfaceConnectorConfigurationFactory()
      {
      }

      public bool IsSupported(
         string connectorType)
      {
         // Equality with the manual Xmvs constant decides support; null input throws.
         return connectorType.Equals(XmvsManualDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
      }

      public bool IsSupported(
         DevicesInfo.DeviceTypeInformation deviceTypeInformation)
      {
         // Both the Xmvs identifier and the global package id must match.
         return deviceTypeInformation.TypeIdentifier.Equals(XmvsDeviceNetworkNodeProvider.Identifier) && deviceTypeInformation.Package.Equals(GlobalProvider.PackageId);
      }

      public IConnectorConfiguration CreateConnectorConfiguration(
         XmlReader xmlReader)
      {
         return new XmvsManualDataInterfaceConnectorConfiguration(xmlReader);
      }

      public IManualDataInterfaceConnectorConfiguration CreateManualDataInterfaceConnectorConfiguration(DevicesInfo.ManualDeviceIdentifier manualDeviceIdentifier)
      {
         // A fresh configuration is created per call from the manual identifier.
         return new XmvsManualDataInterfaceConnectorConfiguration(manualDeviceIdentifier);
      }
   }
}
