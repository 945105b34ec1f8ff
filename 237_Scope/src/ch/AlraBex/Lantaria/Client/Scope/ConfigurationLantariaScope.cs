namespace ch.AlraBex.Lantaria.Client.Scope
{
    public static class ConfigurationLantariaScope
    {
        public const string ManagedAssemblyLantariaScope = LantariaEnvironment.DLL_FILTER_SCOPE_WINFORM;
    }
}
