namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription
{
    /// <summary>
    /// A state of a monitored configuration node change.
    /// </summary>
    public enum MultiEditPropertyDescriptorSourceOperator
    {
        /// <summary>
        /// Monitored configuration node has been added.
        /// </summary>
        Add,

        /// <summary>
        /// Monitored configuration node has been changed.
        /// </summary>
        Change,

        /// <summary>
        /// Monitored configuration node has been removed.
        /// </summary>
        Remove,
    }
}
