/*
 * Matches connector type strings and device type records to manually entered Xmc connectors and
 * creates their configurations, either by reading stored XML or from a manual device identifier.
 * It shares the device type test with the Xmc discovered factory and differs in the configuration
 * class and interface it builds.
 */
using System;
using System.Xml;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors
{
   internal class XmcManualDataInterfaceConnectorConfigurationFactory : IConnectorConfigurationFactory, IManualDataInterfaceConnectorConfigurationFactory
   {
      private static XmcManualDataInterfaceConnectorConfigurationFactory _instance;

      public static XmcManualDataInterfaceConnectorConfigurationFactory Instance
      {
         get
         {
            // Lazy creation: the first read builds the factory, and every later read returns it.
            if (_instance == null)
            {
               _instance = new XmcManualDataInterfaceConnectorConfigurationFactory();
            }

            return _instance;
         }
      }

      private XmcManualDataInterfaceConnectorConfigurationFactory()
      {
      }

      public bool IsSupported(
         string connectorType)
      {
         // Compares against the manual configuration's own constant; connectorType must be
         // non-null.
         return connectorType.Equals(XmcManualDataInterfaceConnectorConfiguration.CONNECTOR_TYPE);
      }

      public bool IsSupported(
         DevicesInfo.DeviceTypeInformation deviceTypeInformation)
      {
         return deviceTypeInformation.TypeIdentifier.Equals(XmcDeviceNetworkNodeProvider.Identifier) && deviceTypeInformation.Package.Equals(GlobalProvider.PackageId);
      }

      public IConnectorConfiguration CreateConnectorConfiguration(
         XmlReader xmlReader)
      {
         // The reader is handed straight to the configuration constructor, which does all parsing.
         return new XmcManualDataInterfaceConnectorConfiguration(xmlReader);
      }

      public IManualDataInterfaceConnectorConfiguration CreateManualDataInterfaceConnectorConfiguration(
         DevicesInfo.ManualDeviceIdentifier manualDeviceIdentifier)
      {
         return new XmcManualDataInterfaceConnectorConfiguration(manualDeviceIdentifier);
      }
   }
}
