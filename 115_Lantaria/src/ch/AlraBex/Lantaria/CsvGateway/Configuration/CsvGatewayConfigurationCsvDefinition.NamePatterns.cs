namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public partial class CsvGatewayConfigurationCsvDefinition
    {
        public const string ProcessingBlockNamePattern = PROCESSINGBLOCK_BASE_NAME;

        public const string DataEntityCopyNamePattern = DATAENTITY_BASE_NAME;

        public static string DefaultProcessingBlockName => _processingblockDefaultNamePattern;
    }
}
