namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Result of opening a configuration.
    /// </summary>
    public enum OpenResult
    {
        Succeeded,

        /// <summary>
        /// The configuration was opened after being changed to a newer format.
        /// </summary>
        Updated,

        Cancelled,

        Error,

        NewCreated
    }
}
