namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    ///     A region within a circle (arc).
    ///     https://en.wikipedia.org/wiki/Ring_(geometry)
    /// </summary>
    public interface IRingSector
    {
        /// <summary>
        /// Gets the phase shift rectangle and the Amplitude in mm as the specified physical value limited to the specified unit. It limits the inner diameter circle.
        /// </summary>
        PhysicalValue MinAmplitude { get; }

        /// <summary>
        /// Gets the phase shift rectangle and the Amplitude in mm as the specified physical value limited to the specified unit. It limits the outer diameter circle.
        /// </summary>
        PhysicalValue MaxAmplitude { get; }

        /// <summary>
        /// Gets an angle  phase in degree as the specified physical value limited to the specified unit. It limits the inner diameter circle.
        /// </summary>
        PhysicalValue MinPhase { get; }

        /// <summary>
        /// Gets an angle  phase in degree as the specified physical value limited to the specified unit.  It limits the outer diameter circle.
        /// </summary>
        PhysicalValue MaxPhase { get; }
    }
}
