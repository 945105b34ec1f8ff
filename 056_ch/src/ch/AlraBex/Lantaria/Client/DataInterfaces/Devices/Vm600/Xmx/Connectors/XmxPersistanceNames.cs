namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors
{
    internal static class XmxPersistanceNames
    {
        public const string AlraBexXmlNamespace = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx";

        public const string HostAttribute = "HostNameOrIpAddress";

        public const string SerialNumberAttribute = "SerialNumber";

        public const string XmvDeviceConnectorNodeName = "XmvDiscoveredDataInterfaceConnectorConfiguration";

        public const string XmvManualDataInterfaceConnectorConfigurationNodeName = "XmvManualDataInterfaceConnectorConfiguration";

        public const string XmvManualDataInterfaceConnectorConfigurationPrefixedNodeName = "xmx:XmvManualDataInterfaceConnectorConfiguration";
    }
}
