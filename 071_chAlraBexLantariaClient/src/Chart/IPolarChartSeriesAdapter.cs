using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a <see cref="ChartSeries"/> adapter for <see cref="PolarLineSeries"/> type. Will be used and filled by the factories.
    /// </summary>
    public interface IPolarChartSeriesAdapter : ICircular2DChartSeriesAdapter
    {
        /// <summary>
        /// Activates/deactivates labels.
        /// </summary>
        bool ShowLabels { get; set; }

        /// <summary>
        /// Supplies one label per point. They are shown only while ShowLabels is true.
        /// </summary>
        void SetValueLabels(IEnumerable<string> valuesLabels);
    }
}
