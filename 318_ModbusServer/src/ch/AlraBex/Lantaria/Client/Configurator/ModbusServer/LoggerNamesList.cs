namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
    internal static class LoggerNamesList
    {
        public const string CONFIGURATOR = "Configurator";
    }
}
