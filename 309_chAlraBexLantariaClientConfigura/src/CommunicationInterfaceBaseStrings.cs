namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    internal static class CommunicationInterfaceBaseStrings
    {
        public const string COLUMN_NAME_FILTER = "Name";

        public const string COLUMN_TYPE_FILTER = "DataType";
    }
}
