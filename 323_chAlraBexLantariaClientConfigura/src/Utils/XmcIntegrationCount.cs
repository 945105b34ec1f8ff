namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils
{
    public enum XmcIntegrationCount
    {
        None,
        Single,
        Double
    }
}
