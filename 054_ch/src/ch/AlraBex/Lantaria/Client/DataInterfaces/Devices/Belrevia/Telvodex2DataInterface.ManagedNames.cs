namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    internal partial class Telvodex2DataInterface
    {
        private const string ManagedDataInterfaceName = XmlNames.Telvodex2DataInterface;

        private const string ManagedDataInterfaceDescription = Telvodex2PersistanceDefinitions.SUB_DATA_INTERFACE_ELEMENT_NAME;
    }
}
