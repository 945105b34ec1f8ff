using System;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Lantaria;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using Color = System.Drawing.Color;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    ///     Factory to create instances of type <see cref="Lightning3DTimeAxisAdapter" />
    /// </summary>
    public class Lightning3DTimeAxisAdapterFactory : LightningAxisAdapterFactory
    {
        /// <summary>
        ///     Determines whether the specified chart axis is applicable.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="chartAxis">The chart axis.</param>
        /// <returns><c>true</c> if the specified chart axis is applicable; otherwise, <c>false</c>.</returns>
        public override bool IsApplicable(Client.Chart.Chart chart, ChartAxis chartAxis)
        {
            return chart is Cartesian3DChart && chartAxis is ChartTimeAxis;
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
        ///     <see cref="ChartTimeAxis" /> - Parameter name: chartAxis
        ///     or
        ///     <paramref name="chart" /> does not contain axis  <paramref name="chartAxis" /> - Parameter name: chart
        /// </exception>
        public override IAxisAdapter CreateAxisAdapter(Client.Chart.Chart chart, ChartAxis chartAxis, int? axisIndex = null)
        {
            // A null chart is rejected first. A null or non-time axis falls through to the type
            // check below.
            if (chart == null)
                throw new ArgumentNullException(nameof(chart));

            var axis = chartAxis as ChartTimeAxis;

            if (axis == null)
                throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHARTAXIS_NOT_OF_TYPE + typeof(ChartTimeAxis), nameof(chart));

            // The axis id decides where the axis is placed in 3D: X at the bottom, Y on the left,
            // Z at the back.
            LantariaAxisOrientation orientation;
            switch (chartAxis.AxisId)
            {
                case AxisId.CartesianX:
                    orientation = LantariaAxisOrientation.Horizontal;
                    break;

                case AxisId.CartesianY:
                    orientation = LantariaAxisOrientation.Vertical;
                    break;

                case AxisId.CartesianZ:
                    orientation = LantariaAxisOrientation.Depth;
                    break;

                // Any id other than X, Y or Z throws, and the message carries the enum name of
                // that id.
                default:
                    throw new ArgumentException(string.Format(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_AXIS_RANGE, (Enum.GetName(typeof(AxisId), chartAxis.AxisId))), nameof(chart));
            }

            // Checked again here because the chart type has not been tested yet. A non-3D chart
            // ends in the exception below.
            if (IsApplicable(chart, chartAxis))
                return new Lightning3DTimeAxisAdapter(axis, chart, orientation);
            throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHART_DOES_NOT_CONTAIN_AXIS, nameof(chart));
        }

        /// <summary>
        ///     Gets the priority of the factory
        /// </summary>
        /// <returns>int.</returns>
        public override int GetFactoryPriority()
        {
            // Priority 10 is the value most factories here use. Bar, waveform X, bar chart and
            // machine factories return higher values.
            return 10;
        }
    }
}
