namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    internal static class PropertyNames
    {
        public const string DevicesNamespace = Telvodex2PersistanceDefinitions.NAMESPACE;

        public const string NodeElement = XmlNames.NodeElement;

        public const string HostAttribute = XmlNames.HostAttribute;
    }
}
