namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
    /// <summary>
    /// The type of analysis parameter item.
    /// </summary>
    public enum AnalysisParameterType
    {
        /// <summary>
        /// Scalar
        /// </summary>
        Scalar,

        /// <summary>
        /// Vector
        /// </summary>
        Vector,

        /// <summary>
        /// Frequency line
        /// </summary>
        FrequencyLine,

        /// <summary>
        /// Phasor
        /// </summary>
        Phasor,

        /// <summary>
        /// Cartesian Pair
        /// </summary>
        CartesianPair,

        /// <summary>
        /// Waveform
        /// </summary>
        Waveform,

        /// <summary>
        /// Spectrum
        /// </summary>
        Spectrum,

        /// <summary>
        /// Orbit
        /// </summary>
        Orbit,
    }
}
