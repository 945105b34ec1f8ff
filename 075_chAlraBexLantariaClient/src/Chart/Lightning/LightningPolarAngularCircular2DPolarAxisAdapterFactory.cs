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
    ///     Factory to create instances of type <see cref="LightningPolarAngularCircular2DPolarAxisAdapter" />
    /// </summary>
    public class LightningPolarAngularCircular2DPolarAxisAdapterFactory : LightningAxisAdapterFactory
    {
        /// <summary>
        ///     Determines whether the specified chart axis is applicable.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="chartAxis">The chart axis.</param>
        /// <returns><c>true</c> if the specified chart axis is applicable; otherwise, <c>false</c>.</returns>
        public override bool IsApplicable(Client.Chart.Chart chart, ChartAxis chartAxis)
        {
            // Matches PolarChart only. Polar waveform charts have their own angular factory.
            return chart is PolarChart && chartAxis is ChartCircular2DAngularAxis;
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
        ///     <see cref="ChartCircular2DAngularAxis" /> - Parameter name: chartAxis
        ///     or
        ///     <paramref name="chart" /> does not contain axis  <paramref name="chartAxis" />
        ///     or
        ///     <paramref name="chart" /> is no object of type
        ///     <see cref="PolarChart" /> - Parameter name: chart
        /// </exception>
        public override IAxisAdapter CreateAxisAdapter(Client.Chart.Chart chart, ChartAxis chartAxis, int? axisIndex = null)
        {
            // A null chart is rejected first.
            if (chart == null)
                throw new ArgumentNullException(nameof(chart));

            // The axis type is checked before the chart type.
            if (!(chartAxis is ChartCircular2DAngularAxis))
                throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHARTAXIS_NOT_OF_TYPE + typeof(ChartCircular2DAngularAxis), nameof(chart));

            // Any chart that is not a PolarChart throws here.
            if (!(chart is PolarChart))
                throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHARTAXIS_NOT_OF_TYPE + typeof(Circular2DChart), nameof(chart));

            // Both types are already verified above, so this test always passes at this point.
            if (IsApplicable(chart, chartAxis))
            {
                // The casts cannot yield null, because both types were verified above.
                return new LightningPolarAngularCircular2DPolarAxisAdapter(chartAxis as ChartCircular2DAngularAxis, chart as PolarChart);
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
