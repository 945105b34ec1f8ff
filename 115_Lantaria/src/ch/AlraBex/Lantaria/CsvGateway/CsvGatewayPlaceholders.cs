namespace ch.AlraBex.Lantaria.CsvGateway
{
    public static class CsvGatewayPlaceholders
    {
        public const string MeasurementCsvColumnPlaceholder = "%ProcessingBlockName%";

        public const string SensorCsvColumnPlaceholder = "%ProcessingBlockName%";

        public const string EntityCsvColumnPlaceholder = "%ChannelName%";
    }
}
