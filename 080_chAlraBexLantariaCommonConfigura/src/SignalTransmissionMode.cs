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

        SingleEnded = 3,
        Differential = 4,
        Ac = 5,
        Dc = 6,
        Analog = 7,
        Dynamic = 8,
        Direct = 9,
        DigitalBus = 10,
        MonitorCable = 11,
        CurrentSsi = 12,

        Disabled = Unknown
    }
}
