using System;
using Orientation = System.Windows.Forms.Orientation;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Base interface for a <see cref="ChartPageLayoutElement"/> adapter that should override charting library behavior or adapt chart type and element display.
    /// </summary>
    public interface IChartSurfaceAdapter : IDisposable
    {
        /// <summary>
        /// Get height, in pixel, of the underlying chart control. 
        /// </summary>
        int ChartHeightPx { get; }
    }
}
