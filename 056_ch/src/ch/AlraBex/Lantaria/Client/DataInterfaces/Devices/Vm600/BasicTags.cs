namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600
{
    internal static class BasicTags
    {
        public const string ManualDataInterfaceConnectorConfiguration = "ManualDataInterfaceConnectorConfiguration";

        internal static class Mpc4g2
        {
            public const string GroupName = "Mpc4g2";

            public const string NameSpaceMpc4g2 = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2";

            public const string TagMpc4g2ManualDataInterfaceConnectorConfiguration = "Mpc4g2ManualDataInterfaceConnectorConfiguration";
        }

        internal static class Mpc4gDeviceConnector
        {
            public const string HostNameOrIpAddress = "HostNameOrIpAddress";
        }

        internal static class Vm600
        {
            public const string NameSpace = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600";

            public const string DiscoveredDataInterfaceConnectorConfiguration = "DiscoveredDataInterfaceConnectorConfiguration";

            public const string ManualDataInterfaceConnectorConfiguration = "ManualDataInterfaceConnectorConfiguration";

            public const string TagDiscoveredDataInterfaceConnectorConfiguration = "Vm600DiscoveredDataInterfaceConnectorConfiguration";

            public const string TagManualDataInterfaceConnectorConfiguration = "Vm600ManualDataInterfaceConnectorConfiguration";

            internal static class Cpu
            {
                public const string GroupName = "Cpu";

                public const string TagHostNameOrIpAddress = "HostNameOrIpAddress";

                public const string TagSerialNumber = "SerialNumber";
            }
        }
    }
}
