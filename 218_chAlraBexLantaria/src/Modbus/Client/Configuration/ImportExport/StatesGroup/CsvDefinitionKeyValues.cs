namespace ch.AlraBex.Lantaria.Modbus.Client.Configuration.ImportExport.StatesGroup
{
    internal static class CsvDefinitionKeyValues
    {
        public const string HeaderComment = "# ";

        public const string ValueSeparator = " = ";
    }
}
