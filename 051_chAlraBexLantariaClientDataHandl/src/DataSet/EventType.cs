namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet
{
    /// <summary>
    /// Defines the origin of an event.
    /// </summary>
    public enum EventType
    {
        /// <summary>Live event.</summary>
        Live = 0,

        /// <summary>Historical event.</summary>
        Historical = 1,

        /// <summary>Undefined event type.</summary>
        Undefined = 2
    }
}
