using System;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using Color = System.Drawing.Color;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    ///     Factory to create instances of type <see cref="LightningPolarAmplitudeCircular2DAxisAdapter" />
    /// </summary>
    public class LightningPolarAmplitudeCircular2DAxisAdapterFactory : LightningAxisAdapterFactory
    {
        /// <summary>
        ///     Determines whether the specified chart axis is applicable.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="chartAxis">The chart axis.</param>
        /// <returns><c>true</c> if the specified chart axis is applicable; otherwise, <c>false</c>.</returns>
        public override bool IsApplicable(Client.Chart.Chart chart, ChartAxis chartAxis)
        {
            // Both the chart type and the axis type must match. Nothing here depends on the axis
            // id.
            return chart is Circular2DChart && chartAxis is ChartPolarAmplitudeAxis;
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
        ///     <see cref="ChartPolarAmplitudeAxis" /> - Parameter name: chartAxis
        ///     or
        ///     <paramref name="chart" /> does not contain axis  <paramref name="chartAxis" />
        ///     or
        ///     <paramref name="chart" /> is no object of type
        ///     <see cref="Circular2DChart" /> - Parameter name: chart
        /// </exception>
        public override IAxisAdapter CreateAxisAdapter(Client.Chart.Chart chart, ChartAxis chartAxis, int? axisIndex = null)
        {
            // A null chart is rejected first.
            if (chart == null)
                throw new ArgumentNullException(nameof(chart));

            // The axis type is checked before the chart type, so a call with both wrong reports
            // the axis.
            if (!(chartAxis is ChartPolarAmplitudeAxis))
                throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHARTAXIS_NOT_OF_TYPE + typeof(ChartPolarAmplitudeAxis), nameof(chart));

            // With both types checked above, IsApplicable below can no longer fail. The final
            // throw stays only as a guard.
            if (!(chart is Circular2DChart))
                throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHARTAXIS_NOT_OF_TYPE + typeof(Circular2DChart), nameof(chart));

            if (IsApplicable(chart, chartAxis))
            {
                // The casts cannot yield null here, because both types were verified above.
                return new LightningPolarAmplitudeCircular2DAxisAdapter(chartAxis as ChartPolarAmplitudeAxis, chart as Circular2DChart);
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
