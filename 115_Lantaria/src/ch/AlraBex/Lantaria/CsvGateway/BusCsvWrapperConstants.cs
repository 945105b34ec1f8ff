using ch.AlraBex.Lantaria.CsvGateway.Configuration;

namespace ch.AlraBex.Lantaria.CsvGateway
{
    public static class BusCsvWrapperConstants
    {
        public const string HeaderVersion = CsvGatewayConfigurationCsvDefinition.PROJECT_INFORMATION_VERSION;

        public const string HeaderDate = CsvGatewayConfigurationCsvDefinition.PROJECT_INFORMATION_DATE;

        public const string HeaderRevision = CsvGatewayConfigurationCsvDefinition.PROJECT_INFORMATION_REVISION;

        public const string HeaderComputer = CsvGatewayConfigurationCsvDefinition.PROJECT_INFORMATION_COMPUTER;

        public const string ParsingIntegrity = CsvGatewayConfigurationCsvDefinition.PROCESSINGBLOCK_NAME;
    }
}
