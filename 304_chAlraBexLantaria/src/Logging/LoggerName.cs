namespace ch.AlraBex.Lantaria.Logging
{
    public static class LoggerName
    {
        public const string Configuration = "Configuration";
    }
}
