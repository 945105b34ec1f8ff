namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines which values of a series with baseline are presented in a chart.
    /// </summary>
    public enum ChartSeriesBaselineMode
    {
        /// <summary>
        /// The measured values.
        /// </summary>
        Measure = 0,

        /// <summary>
        /// The baseline values.
        /// </summary>
        Baseline = 1,

        /// <summary>
        /// The deviation from the baseline.
        /// </summary>
        Deviation = 2,
    }
}
