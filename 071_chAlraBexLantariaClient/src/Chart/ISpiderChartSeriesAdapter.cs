using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a <see cref="ChartSeries"/> adapter for <see cref="SpiderSeries"/>. Will be used and filled by the factories.
    /// </summary>
    public interface ISpiderChartSeriesAdapter : IChartSeriesAdapter
    {

        /// <summary>
        /// Defines the line color for this serie.
        /// </summary>
        Color SeriesColor { get; set; }

        /// <summary>
        /// Gets the 0 based order number, that defines in which order the <see cref="SpiderSeriesElement"/> objects will be displayed.
        /// </summary>
        int DisplayIndex { get; }
        
        /// <summary>
        /// Set a radius value.
        /// </summary>
        /// <param name="value">Value to set.</param>
        /// <param name="labelText">The label to be displayed at end of the line.</param>
        void SetValue(float value, string labelText=null);
    }
}
