using System;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using Color = System.Drawing.Color;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    ///     Factory to create instances of type <see cref="Lightning3DValueAxisAdapter" />
    /// </summary>
    public class Lightning3DValueAxisAdapterFactory : LightningAxisAdapterFactory
    {
        /// <summary>
        ///     Determines whether the specified chart axis is applicable.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="chartAxis">The chart axis.</param>
        /// <returns><c>true</c> if the specified chart axis is applicable; otherwise, <c>false</c>.</returns>
        public override bool IsApplicable(Client.Chart.Chart chart, ChartAxis chartAxis)
        {
            return chart is Cartesian3DChart && chartAxis is ChartValueAxis;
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
        ///     <paramref name="chart" /> does not contain axis  <paramref name="chartAxis" /> - Parameter name: chart
        /// </exception>
        public override IAxisAdapter CreateAxisAdapter(Client.Chart.Chart chart, ChartAxis chartAxis, int? axisIndex = null)
        {
            // A null chart is rejected first. A null axis fails the ChartValueAxis cast and takes
            // the type error path below.
            if (chart == null)
                throw new ArgumentNullException(nameof(chart));

            var axis = chartAxis as ChartValueAxis;

            if (axis == null)
                throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHARTAXIS_NOT_OF_TYPE + typeof(ChartValueAxis), nameof(chart));

            // The same mapping as the 3D time factory: X at the bottom, Y on the left, Z at the
            // back.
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

            // The chart type has not been checked yet, so a value axis on a non-3D chart is
            // rejected here.
            if (IsApplicable(chart, chartAxis))
                return new Lightning3DValueAxisAdapter(axis, chart, orientation);
            throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHART_DOES_NOT_CONTAIN_AXIS, nameof(chart));
        }

        /// <summary>
        ///     Gets the priority of the factory
        /// </summary>
        /// <returns>int.</returns>
        public override int GetFactoryPriority()
        {
            // Priority 10, the same as the 3D time factory. The two cannot both match, since one
            // needs a time axis and the other a value axis.
            return 10;
        }
    }
}
