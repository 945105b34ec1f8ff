using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a <see cref="ChartSeries"/> adapter for <see cref="BarChart"/> type. Will be used and filled by the factories.
    /// </summary>
    public interface IBarChartSeriesAdapter : IChartSeriesAdapter, IAlarmLimitsTooltipProvider
    {
        /// <summary>
        /// Occurs when the mouse stepped over a series point.
        /// </summary>
        event EventHandler<IBarChartSeriesAdapter, EventArgs> MouseEnter;

        /// <summary>
        /// Occurs when mouse left the plot control.
        /// </summary>
        event EventHandler<IBarChartSeriesAdapter, EventArgs> MouseLeave;

        /// <summary>
        /// Sets the x/y values for this bar.
        /// </summary>
        /// <param name="xValue">The x value.</param>
        /// <param name="yValue">The y value.</param>
        /// <param name="labelText">The label to be displayed above the bar.</param>
        void SetValuePair(float xValue, float yValue, string labelText = null);

        /// <summary>
        /// Replaces the bar's alarm regions and sets their initial visibility in a single call.
        /// SetAlarmLimitsVisibility can later toggle them.
        /// </summary>
        void InitializeAlarmRange(IEnumerable<FixedLimitAlarmRegionInfo> alarmRegionInfos, bool visible);

        /// <summary>
        /// Sets the x value for this bar.
        /// </summary>
        /// <param name="xValue">The x value.</param>
        void SetXValue(float xValue);

        /// <summary>
        /// Sets the y value for this bar.
        /// </summary>
        /// <param name="yValue">The y value.</param>
        /// <param name="labelText">The label to be displayed above the bar.</param>
        void SetYValue(float yValue, string labelText = null);

        /// <summary>
        /// Sets the visibility of alarm limits.
        /// </summary>
        /// <param name="visible">The visibility.</param>
        void SetAlarmLimitsVisibility(bool visible);
    }
}
