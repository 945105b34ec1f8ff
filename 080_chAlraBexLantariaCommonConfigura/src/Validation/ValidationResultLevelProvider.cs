namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public static class ValidationResultLevelProvider
    {
        public const string Provider_NamespaceName = "Lantaria.Resources.ConfigurationGuids.Validation";
    }
}
