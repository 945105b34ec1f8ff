namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a <see cref="Chart"/> container for <see cref="ChartSeries"/> in a 3d cartesian plane.
    /// Can be overridden to implement specific 3d cartesian type of charts.
    /// </summary>
    public interface ICartesian3DChartAdapter : ICartesianChartAdapter
    {
        /// <summary>
        /// Defines the <see cref="Chart3DViewPoint"/> of this chart.
        /// </summary>
        /// <param name="viewPoint">The view point.</param>
        void SetViewPoint(Chart3DViewPoint viewPoint);

        /// <summary>
        /// Adapt plot 3d chart size.
        /// </summary>
        /// <param name="dimensions">3d chart dimensions.</param>
        void SetDimensions(Chart3DDimensions dimensions);
    }
}
