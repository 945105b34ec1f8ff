using System;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Utils;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using Color = System.Drawing.Color;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    ///     Factory to create instances of type <see cref="LightningBarYAxisAdapter" />
    /// </summary>
    public class LightningBarYAxisAdapterFactory : LightningAxisAdapterFactory
    {
        /// <summary>
        ///     Determines whether the specified chart axis is applicable.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="chartAxis">The chart axis.</param>
        /// <returns><c>true</c> if the specified chart axis is applicable; otherwise, <c>false</c>.</returns>
        public override bool IsApplicable(Client.Chart.Chart chart, ChartAxis chartAxis)
        {
            // The chart must be a BarChart. A bar Y axis on any other chart is rejected.
            return (chart is BarChart && chartAxis is ChartBarYAxis);
        }

        /// <summary>
        ///     Creates the axis adapter.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="chartAxis">The chart axis.</param>
        /// <param name="axisIndex">Index of the axis.</param>
        /// <returns>IAxisAdapter.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="chart" /> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">
        ///     <paramref name="chartAxis" /> is no object of type <see cref="ChartBarYAxis" /> - Parameter
        ///     name: chartAxis
        ///     or
        ///     <paramref name="chart" /> does not contain axis  <paramref name="chartAxis" /> - Parameter name: chart
        /// </exception>
        public override IAxisAdapter CreateAxisAdapter(Client.Chart.Chart chart, ChartAxis chartAxis, int? axisIndex = null)
        {
            // A null chart is rejected first.
            if (chart == null)
                throw new ArgumentNullException(nameof(chart));

            // The cast result is handed to the adapter, so a wrong axis type fails before
            // construction.
            var barchartAxis = chartAxis as ChartBarYAxis;
            if (barchartAxis == null)
                throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHARTAXIS_NOT_OF_TYPE + typeof(ChartBarYAxis), nameof(chart));

            // Rejects a chart that is not a BarChart.
            if (IsApplicable(chart, chartAxis))
                return new LightningBarYAxisAdapter(barchartAxis, chart);
            throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHART_DOES_NOT_CONTAIN_AXIS, nameof(chart));
        }

        /// <summary>
        ///     Gets the priority of the factory
        /// </summary>
        /// <returns>int.</returns>
        public override int GetFactoryPriority()
        {
            // Priority 110, the same as the bar X factory.
            return 110;
        }
    }
}
