namespace ch.AlraBex.Lantaria.CsvGateway
{
    public static class CsvGatewayAlarmList
    {
        public const string LimitStateRelated = CsvGatewayPersistenceNames.CsvGatewayScalarDataEntity;

        public const string PropertyRelated = CsvGatewayPersistenceNames.CsvGatewayVectorDataEntity;

        public const string ResourceRelated = CsvGatewayPersistenceNames.CsvGatewayProcessingBlock;
    }
}
