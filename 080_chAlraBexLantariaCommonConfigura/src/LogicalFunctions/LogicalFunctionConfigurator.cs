namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions
{
    public static class LogicalFunctionConfigurator
    {
        public const string NAME_SEPERATOR = "/";
    }
}
