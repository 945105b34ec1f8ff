namespace ch.AlraBex.Lantaria.Client.DataHandling.PerformanceLoad
{
    /// <summary>
    /// The performance mode.
    /// </summary>
    public enum PerformanceMode : uint
    {
        /// <summary>
        /// Standard mode.
        /// </summary>
        Standard = 0,

        /// <summary>
        /// High mode.
        /// </summary>
        High = 1,

        /// <summary>
        /// Unlimited mode.
        /// </summary>
        Unlimited = 2
    }
}
