using ch.AlraBex.Lantaria.Client.Plot.Chart2D;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a <see cref="Chart"/> container for <see cref="DataSeries"/> in a polar plane.
    /// Can be overridden to implement specific polar charts.
    /// </summary>
    public interface IPolarChartAdapter : IChartAdapter
    {
        /// <summary>
        /// Sets to the default the zoom.
        /// </summary>
        void ResetZoom();

        /// <summary>
        /// Remove all regions from the <see cref="PolarDataPlane"/>.
        /// </summary>
        void ClearRegions();

        /// <summary>
        /// Add a <see cref="PolarDataPlane"/> <see cref="PolarPlaneRegion"/> to the chart.
        /// </summary>
        /// <param name="polarChartRegion">Polar chart region.</param>
        void AddRegion(PolarPlaneRegion polarChartRegion);
    }
}
