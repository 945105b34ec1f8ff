namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// Source of a hydro measurement; the numeric values are explicit, so existing members must
    /// keep them.
    /// </summary>
    public enum MeasurementType
    {
        /// <summary>
        /// Measurement is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Measurement by hydro probe.
        /// </summary>
        AirgapProbeMeasurement = 1,

        /// <summary>
        /// Measurement by hydro layer.
        /// </summary>
        LayerAirgapMeasurement = 2,

        /// <summary>
        /// Measurement by hydro flux probe.
        /// </summary>
        FluxProbeMeasurement = 3,

        /// <summary>
        /// Measurement by hydro layer.
        /// </summary>
        LayerFluxMeasurement = 4,
    }
}
