namespace ch.AlraBex.Lantaria.CsvGateway
{
    public static class CsvGatewayPersistenceNames
    {
        public const string CsvGatewayProcessingBlock = "PersistedCsvGatewayProcessingBlock";

        public const string CsvGatewayDataEntity = "CsvGatewayDataEntity";

        public const string CsvGatewayScalarDataEntity = "CsvGatewayScalarDataEntity";

        public const string CsvGatewayVectorDataEntity = "VectorDataEntity";

        public const string PhysicalQuantity = "PhysicalQuantity";

        public const string Unit = "Unit";

        public const string Rectifier = "Rectifier";

        public const string QualityColumnName = "QualityCsvColumnName";

        public const string AmplitudeColumnName = "AmplitudeCsvColumnName";
    }
}
