namespace ch.AlraBex.Lantaria.Configuration.Opc.Validation
{
    internal static class Assembly
    {
        public const string OpcCommonAssemblyShortName = "Lantaria.Resources.ConfigurationGuids.Validation";
    }
}
