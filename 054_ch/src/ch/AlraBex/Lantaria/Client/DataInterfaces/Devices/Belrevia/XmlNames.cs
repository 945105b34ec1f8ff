namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    internal static class XmlNames
    {
        public const string CardNamespace = Telvodex2PersistanceDefinitions.NAMESPACE;

        public const string CardElement = "Card";

        public const string SerialNumberAttribute = "SerialNumber";

        public const string NodeElement = "Node";

        public const string HostAttribute = "Host";

        public const string Telvodex2DataInterface = Telvodex2PersistanceDefinitions.SUB_DATA_INTERFACE_ELEMENT_NAME;
    }
}
