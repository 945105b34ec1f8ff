namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a <see cref="Chart"/> container for <see cref="ChartSeries"/> in a 2d cartesian plane.
    /// Can be overridden to implement specific 2d cartesian type of charts.
    /// </summary>
    public interface ICartesianChartAdapter : IChartAdapter
    {
        /// <summary>
        /// Defines whether the chart should use the <see cref="PlotAspect"/> during layouting
        /// and axis linking. If false, the user supplied size is always used as is.
        /// </summary>
        bool UsePlotAspect { get; set; }
    }
}
