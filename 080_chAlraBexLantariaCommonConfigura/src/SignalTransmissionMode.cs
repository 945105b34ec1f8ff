namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// The transmission mode of a signal.
    /// </summary>
    public enum SignalTransmissionMode : byte
    {
        /// <summary>
        /// The mode is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Voltage transmission.
        /// </summary>
        Voltage = 1,

        /// <summary>
        /// Current transmission.
        /// </summary>
        Current = 2,

        Disabled = Unknown
    }
}
