namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia
{
    internal static class LantariaConfiguratorSpecificConstants
    {
        public const string MULTI_IP_ADDRESS_SEPARATOR = ", ";
    }
}
