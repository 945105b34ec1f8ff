/*
 * Defines a trend chart over a Cartesian 2D axis system that reports itself as a free-form chart;
 * all other behaviour comes from TrendChart.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Represents a chart that displays correlation data.
    /// </summary>
    public sealed class CorrelationChart : TrendChart
    {
        #region Construction and Destruction

        /// <summary>
        /// Every option is forwarded unchanged to TrendChart, with the same defaults.
        /// </summary>
        public CorrelationChart(IChartOwner owner, Cartesian2DAxisSystem axisSystem, bool snapCursorToPointOnIndex1 = false, bool isSegmented = false, bool showAlarmLimits = false, IDictionary<SeriesDimensionType, string> yAxisTitleFormats = null)
         : base(owner, axisSystem, snapCursorToPointOnIndex1, isSegmented, showAlarmLimits, yAxisTitleFormats)
        { }

        #endregion

        /// <inheritdoc/>
        public override bool IsFreeFormChart => true;
    }
}
