namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes
{
    internal static class ConfiguratorNodeActions
    {
        public const string AddNewModbusDataEntityGuid = "C712CEF4-B7B6-49A8-A872-A6CAB0632FF4";

        public const string ConfigureModbusDataEntityGuid = "6D9C194F-0EA4-4110-B85F-6236490E5706";

        public const string PasteModbusDataEntityGuid = "9EA6064F-7719-4148-9028-59093B0CAB3F";

        public const string AddNewModbusBooleanStateEntityGuid = "33463F19-944F-4FD3-AC1C-966915776A81";

        public const string ConfigureModbusBooleanStateEntityGuid = "85F0D368-C050-4A32-9468-593EC674EFC4";

        public const string PasteModbusBooleanStateEntityGuid = "0ED855C2-5FE9-497E-9B84-D3639B7C5276";
    }
}
