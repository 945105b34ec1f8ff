namespace ch.AlraBex.Lantaria.Configuration.OpcUa
{
    internal static class OpcUaConfigurationPackageInstaller
    {
        public const string RESOURCE_CATEGORY = "Lantaria.Resources.ConfigurationGuids.Validation";
    }
}
