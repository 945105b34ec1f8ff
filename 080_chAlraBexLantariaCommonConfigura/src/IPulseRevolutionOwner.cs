namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// Defines an element having ability to define pulse revolution.
    /// </summary>
    public interface IPulseRevolutionOwner
    {
        /// <summary>
        /// The pulses per revolution is a way to scale the rotating angle speed.
        /// </summary>
        int PulsesPerRevolution { get; set; }
    }
}
