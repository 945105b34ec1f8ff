namespace ch.AlraBex.Lantaria.BasicMath
{
    public static class ConfigurationNameSpaceProvider
    {
        public const string NamespaceName = "ch.AlraBex.Lantaria.Configuration.BasicMath";
    }
}
