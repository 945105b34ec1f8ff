namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Mode in which the configuration is edited.
    /// </summary>
    public enum ConfiguratorMode
    {
        Hierarchical,

        /// <summary>
        /// The grid lets several nodes be edited at once.
        /// </summary>
        MultiEditGrid
    }
}
