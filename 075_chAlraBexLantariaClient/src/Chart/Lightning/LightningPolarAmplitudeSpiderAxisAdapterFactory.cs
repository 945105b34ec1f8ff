using System;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using Color = System.Drawing.Color;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    ///     Factory to create instances of type <see cref="LightningPolarAmplitudeSpiderAxisAdapter" />
    /// </summary>
    public class LightningPolarAmplitudeSpiderAxisAdapterFactory : LightningAxisAdapterFactory
    {
        /// <summary>
        ///     Determines whether the specified chart axis is applicable.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="chartAxis">The chart axis.</param>
        /// <returns><c>true</c> if the specified chart axis is applicable; otherwise, <c>false</c>.</returns>
        public override bool IsApplicable(Client.Chart.Chart chart, ChartAxis chartAxis)
        {
            // Any value axis on a spider chart matches, whatever its id, so every spider axis gets
            // this adapter.
            return chart is SpiderChart && chartAxis is ChartValueAxis;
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
        ///     <paramref name="chartAxis" /> is no object of type
        ///     <see cref="ChartValueAxis" /> - Parameter name: chartAxis
        ///     or
        ///     <paramref name="chart" /> does not contain axis  <paramref name="chartAxis" />
        ///     or
        ///     <paramref name="chart" /> is no object of type
        ///     <see cref="SpiderChart" /> - Parameter name: chart
        /// </exception>
        public override IAxisAdapter CreateAxisAdapter(Client.Chart.Chart chart, ChartAxis chartAxis, int? axisIndex = null)
        {
            // A null chart is rejected first.
            if (chart == null)
                throw new ArgumentNullException(nameof(chart));

            // Only ChartValueAxis is required here. A non-spider chart passes this point and is
            // rejected by IsApplicable.
            var axis = chartAxis as ChartValueAxis;
            if (axis == null)
                throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHARTAXIS_NOT_OF_TYPE + typeof(ChartPolarAmplitudeAxis), nameof(chart));

            // Rejects any chart that is not a SpiderChart.
            if (IsApplicable(chart, chartAxis))
            {
                return new LightningPolarAmplitudeSpiderAxisAdapter(axis, chart);
            }

            throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHART_DOES_NOT_CONTAIN_AXIS, nameof(chart));
        }

        /// <summary>
        ///     Gets the priority of the factory
        /// </summary>
        /// <returns>int.</returns>
        public override int GetFactoryPriority()
        {
            // Priority 10, the shared default.
            return 10;
        }
    }
}
