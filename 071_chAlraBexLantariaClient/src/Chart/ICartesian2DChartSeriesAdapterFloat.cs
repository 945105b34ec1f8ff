using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a <see cref="ChartSeries"/> adapter for <see cref="XYChart"/> with float x values. Will be used and filled by the factories.
    /// </summary>
    public interface ICartesian2DChartSeriesAdapterFloat : ICartesian2DChartSeriesAdapter<float>
    {
        /// <summary>
        /// Activates/deactivates labels.
        /// </summary>
        bool ShowLabels { get; set; }

        /// <summary>
        /// Sets the labels for all points. They are shown only while ShowLabels is true.
        /// </summary>
        void SetAllLabelValues(IEnumerable<string> labelValues);
    }
}
