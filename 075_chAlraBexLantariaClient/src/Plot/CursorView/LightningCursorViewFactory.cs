/*
 * Builds the cursor view that draws a data cursor on a chart. It branches first on the kind of
 * cursor (single, dual or mirror), then on the index variant and chart type, and last on the
 * concrete series or surface class found in the chart. Each leaf looks up the chart series tied to
 * the cursor's series and falls back to the first one whose data supports cursors. It then hands
 * that series' curve dimensions, and where used the matching Y axis, to a concrete view
 * constructor. No state is kept between calls, and an unmatched chart, series or mirror subtype
 * mostly yields null rather than an exception.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.CurveDimensions;
using ch.AlraBex.Lantaria.Client.Plot.CursorView.Mirror;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    public class LightningCursorViewFactory : ICursorViewFactory
    {
        /// <summary>
        /// Accepts every cursor and chart pair, so a caller that relies on this check must still
        /// handle CreateCursorView returning null or throwing NotSupportedException.
        /// </summary>
        public bool IsApplicable(DataCursor.DataCursor dataCursor, Chart.Chart chart)
        {
            return true;
        }

        /// <summary>
        /// A null cursor gives null, as do unmatched chart and series types further down. A cursor
        /// class outside the three base kinds throws instead.
        /// </summary>
        public ICursorView? CreateCursorView(DataCursor.DataCursor dataCursor, Chart.Chart chart)
        {
            if (dataCursor is null)
            {
                return null;
            }

            // Each branch casts to the base kind and lets a helper narrow it further to the
            // concrete index variant. Adding a new cursor kind means adding a branch here, or it
            // reaches the throw below.
            if (dataCursor is SingleDataCursor)
            {
                return CreateSingleCursorView((SingleDataCursor)dataCursor, chart);
            }
            else if (dataCursor is DualDataCursor)
            {
                return CreateDualCursorView((DualDataCursor)dataCursor, chart);
            }
            else if (dataCursor is MirrorDataCursorBase)
            {
                return CreateMirrorCursorView((MirrorDataCursorBase)dataCursor, chart);
            }
            else
            {
                throw new NotSupportedException($"Data cursor type {dataCursor.GetType()} not supported");
            }
        }

        /// <summary>
        /// Returns a constant that does not depend on the cursor or chart.
        /// </summary>
        public int GetFactoryPriority()
        {
            return 2;
        }

        /// <summary>
        /// Only the one-index dual cursor is handled. Any other DualDataCursor subclass throws
        /// rather than returning null.
        /// </summary>
        private static ICursorView CreateDualCursorView(DualDataCursor dataCursor, Chart.Chart chart)
        {
            switch (dataCursor)
            {
                case DualDataCursor1Index dualDataCursor1Index:
                    // The pattern variable is statically typed as DualDataCursor1Index, so
                    // overload resolution picks the chart-checking overload below rather than
                    // calling this method again.
                    return CreateDualCursorView(dualDataCursor1Index, chart);
                default:
                    throw new NotSupportedException($"Data cursor type {dataCursor.GetType()} not supported");
            }
        }

        /// <summary>
        /// Dual cursors are only drawn on 2D Cartesian charts; a null chart or any other chart type
        /// gives null.
        /// </summary>
        private static ICursorView? CreateDualCursorView(DualDataCursor1Index dataCursor, Chart.Chart chart)
        {
            if (chart is not Cartesian2DChart cartesianChart)
            {
                return null;
            }

            return CreateDualCursorView2D(dataCursor, cartesianChart);
        }

        private static ICursorView? CreateDualCursorView2D(DualDataCursor1Index dataCursor, Cartesian2DChart chart)
        {
            // Prefers the chart series whose underlying series equals the cursor's series. If none
            // matches, it takes the first series whose data series reports cursor support. For
            // example, with series A (supported) and B in the chart, a cursor bound to B gets B,
            // while a cursor bound to a series absent from the chart gets A.
            var series = chart.ChartSeries.FirstOrDefault(s => s.AxisSystemData.Series.Equals(dataCursor.Series))
                         ?? chart.ChartSeries.FirstOrDefault(s => s.AxisSystemData.Series is IDataSeries { IsDataCursorSupported: true });

            // The date-time and state date-time series share one view class, and so do the float
            // and state float series; only the source of the dimensions differs. A null series or
            // any other class drops through to the null return.
            switch (series)
            {
                case Cartesian2DChartSeriesDateTime xValuesDateTime:
                {
                    var xTimeDimension = xValuesDateTime.XCurveDimension;
                    var yDimension = xValuesDateTime.YCurveDimension;
                    // Matches the chart's Y axis by the axis the Y dimension belongs to. If none
                    // matches, null is passed on to the view.
                    var yAxis = chart.YChartAxes.FirstOrDefault(a => a.Axis == yDimension.Axis);
                    return new LightningDualCartesianCursorViewDateTime1Index(dataCursor, xTimeDimension, yDimension, chart, yDimension.AxisSystemData, yAxis, DefaultZone.All);
                }
                case Cartesian2DChartSeriesFloat xValuesFloat:
                {
                    var xCurveDimension = xValuesFloat.XCurveDimension;
                    var yDimension = xValuesFloat.YCurveDimension;
                    var yAxis = chart.YChartAxes.FirstOrDefault(a => a.Axis == yDimension.Axis);
                    return new LightningDualCartesianCursorViewFloat1Index(dataCursor, xCurveDimension, yDimension, chart, yDimension.AxisSystemData, yAxis, DefaultZone.All);
                }
                case Cartesian2DStateChartSeriesDateTime xValuesStateDateTime:
                {
                    var xTimeDimension = xValuesStateDateTime.XCurveDimension;
                    var yDimension = xValuesStateDateTime.YCurveDimension;
                    var yAxis = chart.YChartAxes.FirstOrDefault(a => a.Axis == yDimension.Axis);
                    return new LightningDualCartesianCursorViewDateTime1Index(dataCursor, xTimeDimension, yDimension, chart, yDimension.AxisSystemData, yAxis, DefaultZone.All);
                }
                case Cartesian2DStateChartSeriesFloat xValuesStateFloat:
                {
                    var xCurveDimension = xValuesStateFloat.XCurveDimension;
                    var yDimension = xValuesStateFloat.YCurveDimension;
                    var yAxis = chart.YChartAxes.FirstOrDefault(a => a.Axis == yDimension.Axis);
                    return new LightningDualCartesianCursorViewFloat1Index(dataCursor, xCurveDimension, yDimension, chart, yDimension.AxisSystemData, yAxis, DefaultZone.All);
                }
            }

            return null;
        }

        /// <summary>
        /// Mirror cursors are supported on 2D Cartesian charts only.
        /// </summary>
        private static ICursorView? CreateMirrorCursorView(MirrorDataCursorBase mirrorDataCursorBase, Chart.Chart chart)
        {
            if (chart is Cartesian2DChart cartesianChart)
            {
                return CreateMirrorCursorView(mirrorDataCursorBase, cartesianChart);
            }

            return null;
        }

        private static ICursorView? CreateMirrorCursorView(MirrorDataCursorBase mirrorDataCursorBase,
            Cartesian2DChart chart)
        {
            // Same lookup order as the dual and single Cartesian cases: an exact series match
            // first, then the first cursor-capable series.
            var series = chart.ChartSeries.FirstOrDefault(s => s.AxisSystemData.Series.Equals(mirrorDataCursorBase.Series))
                         ?? chart.ChartSeries.FirstOrDefault(s => s.AxisSystemData.Series is IDataSeries { IsDataCursorSupported: true });
            if (series is null)
            {
                return null;
            }

            // Only float-valued series get a mirror view. Date-time and state series return null
            // here.
            if (series is Cartesian2DChartSeriesFloat floatChart)
            {
                var xDimension = floatChart.XCurveDimension;
                var yDimension = floatChart.YCurveDimension;

                // The single and dual mirror cursors use the same X and Y dimensions and differ
                // only in the view class. Any other MirrorDataCursorBase subclass reaches the
                // final null return.
                if (mirrorDataCursorBase is SingleMirrorDataCursor dataCursorSingle)
                {
                    return new LightningSingleMirrorCursorView(dataCursorSingle, xDimension, yDimension, chart);
                }

                if (mirrorDataCursorBase is DualMirrorDataCursor dataCursorDual)
                {
                    return new LightningDualMirrorCursorView(dataCursorDual, xDimension, yDimension, chart);
                }
            }
            else
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Splits single cursors by how many indexes they carry. The one-index variant supports 2D
        /// Cartesian and circular charts, and the two-index variant supports 2D and 3D Cartesian
        /// charts. An unknown subclass throws.
        /// </summary>
        private static ICursorView? CreateSingleCursorView(SingleDataCursor dataCursor, Chart.Chart chart)
        {
            switch (dataCursor)
            {
                case SingleDataCursor1Index singleDataCursor1Index:
                    return CreateSingleCursorView(singleDataCursor1Index, chart);
                case SingleDataCursor2Indexes singleDataCursor2Indexes:
                    return CreateSingleCursorView(singleDataCursor2Indexes, chart);
                default:
                    throw new NotSupportedException($"Data cursor type {dataCursor.GetType()} not supported");
            }
        }

        private static ICursorView? CreateSingleCursorView(SingleDataCursor1Index dataCursor, Chart.Chart chart)
        {
            // Circular charts go to a separate overload because their series expose radial and
            // angular dimensions instead of X and Y dimensions.
            switch (chart)
            {
                case Cartesian2DChart cartesianChart:
                    return CreateSingleCursorView2D(dataCursor, cartesianChart);
                case Circular2DChart circularChart:
                    return CreateSingleCursorView2D(dataCursor, circularChart);
            }

            return null;
        }

        /// <summary>
        /// Covers the same four series classes as the dual case, but builds single-cursor views and
        /// passes no zone argument. A series of any other class, or no series at all, returns null.
        /// </summary>
        private static ICursorView? CreateSingleCursorView2D(SingleDataCursor1Index dataCursor, Cartesian2DChart chart)
        {
            var series = chart.ChartSeries.FirstOrDefault(s => s.AxisSystemData.Series.Equals(dataCursor.Series))
                         ?? chart.ChartSeries.FirstOrDefault(s => s.AxisSystemData.Series is IDataSeries { IsDataCursorSupported: true });
            if (series is Cartesian2DChartSeriesDateTime xValuesDateTime)
            {
                var xTimeDimension = xValuesDateTime.XCurveDimension;
                var yDimension = xValuesDateTime.YCurveDimension;
                var yAxis = chart.YChartAxes.FirstOrDefault(a => a.Axis == yDimension.Axis);
                return new LightningSingleCartesianCursorViewDateTime1Index(dataCursor, xTimeDimension, yDimension, chart, yDimension.AxisSystemData, yAxis);
            }

            if (series is Cartesian2DChartSeriesFloat xValuesFloat)
            {
                var xCurveDimension = xValuesFloat.XCurveDimension;
                var yDimension = xValuesFloat.YCurveDimension;
                var yAxis = chart.YChartAxes.FirstOrDefault(a => a.Axis == yDimension.Axis);
                return new LightningSingleCartesianCursorViewFloat1Index(dataCursor, xCurveDimension, yDimension, chart, yDimension.AxisSystemData,
                    yAxis);
            }

            // State series supply their X and Y curve dimensions in the same way as plain series,
            // so they reuse the date-time and float view classes.
            if (series is Cartesian2DStateChartSeriesDateTime xStateValuesDateTime)
            {
                var xTimeDimension = xStateValuesDateTime.XCurveDimension;
                var yDimension = xStateValuesDateTime.YCurveDimension;
                var yAxis = chart.YChartAxes.FirstOrDefault(a => a.Axis == yDimension.Axis);
                return new LightningSingleCartesianCursorViewDateTime1Index(dataCursor, xTimeDimension, yDimension, chart, yDimension.AxisSystemData, yAxis);
            }

            if (series is Cartesian2DStateChartSeriesFloat xStateValuesFloat)
            {
                var xCurveDimension = xStateValuesFloat.XCurveDimension;
                var yDimension = xStateValuesFloat.YCurveDimension;
                var yAxis = chart.YChartAxes.FirstOrDefault(a => a.Axis == yDimension.Axis);
                return new LightningSingleCartesianCursorViewFloat1Index(dataCursor, xCurveDimension, yDimension, chart, yDimension.AxisSystemData,
                    yAxis);
            }

            return null;
        }

        private static ICursorView? CreateSingleCursorView2D(SingleDataCursor1Index dataCursor, Circular2DChart chart)
        {
            // OfType keeps only circular series before both lookups, so other series in the chart
            // are never chosen. The fallback tests cursor support on the curve's data series
            // directly.
            var series = chart.ChartSeries.OfType<Circular2DChartSeries>().FirstOrDefault(s => s.Curve.Series.Equals(dataCursor.Series))
                                  ?? chart.ChartSeries.OfType<Circular2DChartSeries>().FirstOrDefault(s => s.Curve.DataSeries.IsDataCursorSupported);
            if (series is null)
            {
                return null;
            }

            // Get the radius and angle of the curve.
            var radiusDimension = series.RadialCurveDimension;
            var angularDimension = series.AngularCurveDimension;

            // The view is chosen by the chart's type, not the series'. A circular chart that is
            // neither polar kind throws even though a matching series was found.
            if (chart is PolarChart)
            {
                return new LightningPolarCursorView(dataCursor, radiusDimension, angularDimension, chart);
            }
            if (chart is PolarWaveformChart)
            {
                return new LightningPolarWaveformCursorView(dataCursor, radiusDimension, angularDimension, chart);
            }

            throw new NotSupportedException("Unsupported circular chart series type.");
        }

        /// <summary>
        /// Two-index cursors carry two indexes and are drawn on 2D Cartesian charts or on 3D
        /// charts; any other chart gives null.
        /// </summary>
        private static ICursorView? CreateSingleCursorView(SingleDataCursor2Indexes dataCursor, Chart.Chart chart)
        {
            switch (chart)
            {
                case Cartesian2DChart chartCartesian2D:
                    return CreateSingleCursorView2D(dataCursor, chartCartesian2D);
                case Cartesian3DChart chartCartesian3D:
                    return CreateSingleCursorView3D(dataCursor, chartCartesian3D);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only plain date-time and float series are handled; state series return null for
        /// two-index cursors. Unlike the one-index views, these constructors take no axis-system
        /// data argument.
        /// </summary>
        private static ICursorView? CreateSingleCursorView2D(SingleDataCursor2Indexes dataCursor, Cartesian2DChart chart)
        {
            var series = chart.ChartSeries.FirstOrDefault(s => s.AxisSystemData.Series.Equals(dataCursor.Series))
                         ?? chart.ChartSeries.FirstOrDefault(s => s.AxisSystemData.Series is IDataSeries { IsDataCursorSupported: true });
            if (series is Cartesian2DChartSeriesDateTime xValuesDateTime)
            {
                var xTimeDimension = xValuesDateTime.XCurveDimension;
                var yDimension = xValuesDateTime.YCurveDimension;
                var yAxis = chart.YChartAxes.FirstOrDefault(a => a.Axis == yDimension.Axis);
                return new LightningXDateTimeYSingleCartesianCursorView(dataCursor, xTimeDimension, yDimension, chart, yAxis);
            }

            if (series is Cartesian2DChartSeriesFloat xValuesFloat)
            {
                var xValueDimension = xValuesFloat.XCurveDimension;
                var yValueDimension = xValuesFloat.YCurveDimension;
                var yAxis = chart.YChartAxes.FirstOrDefault(a => a.Axis == yValueDimension.Axis);
                return new LightningXFloatYSingleCartesianCursorView(dataCursor, xValueDimension, yValueDimension, chart, yAxis);
            }

            return null;
        }

        private static ICursorView? CreateSingleCursorView3D(SingleDataCursor2Indexes dataCursor, Cartesian3DChart chart)
        {
            // Both a series and a surface are looked up up front, each by exact match first and
            // then by cursor support. A matching 3D series always wins, and the surface is only
            // consulted when the series is null or of another class.
            var series = chart.ChartSeries.FirstOrDefault(s => s.AxisSystemData.Series.Equals(dataCursor.Series))
                         ?? chart.ChartSeries.FirstOrDefault(s => s.AxisSystemData.Series is IDataSeries { IsDataCursorSupported: true });
            var surface = chart.ChartSurfaces.FirstOrDefault(s => s.Surface.Series.Equals(dataCursor.Series))
                          ?? chart.ChartSurfaces.FirstOrDefault(s => s.Surface.DataSeries.IsDataCursorSupported);

            switch (series)
            {
                // The 3D series views receive all three curve dimensions plus the series'
                // axis-system data, rather than a chart axis.
                case Cartesian3DChartSeriesFloatDateTime xyValuesDateTime:
                {
                    var xDimension = xyValuesDateTime.XCurveDimension;
                    var yDimension = xyValuesDateTime.YCurveDimension;
                    var zDimension = xyValuesDateTime.ZCurveDimension;
                    return new LightningSingleCartesianCursorView3D2IndexesFloatDateTime(dataCursor, chart, xyValuesDateTime.AxisSystemData, xDimension,
                        yDimension, zDimension);
                }
                case Cartesian3DChartSeriesFloatFloat xyValuesFloat:
                {
                    var xDimension = xyValuesFloat.XCurveDimension;
                    var yDimension = xyValuesFloat.YCurveDimension;
                    var zDimension = xyValuesFloat.ZCurveDimension;
                    return new LightningSingleCartesianCursorView3D2IndexesFloatFloat(dataCursor, chart, xyValuesFloat.AxisSystemData, xDimension,
                        yDimension, zDimension);
                }
            }

            // Spectrogram surfaces reuse the 2D two-index view classes. The surface's Z dimension
            // fills the Y slot, and the chart's Z axis serves as the value axis.
            switch (surface)
            {
                case SpectrogramChartSurfaceDateTime xyCurveTime:
                {
                    var xDimension = xyCurveTime.XSurfaceDimension;
                    var yDimension = xyCurveTime.ZSurfaceDimension;
                    // The as-cast gives null when the Z axis is not a ChartValueAxis, and that
                    // null is passed to the view as-is.
                    var zAxis = chart.ZChartAxis as ChartValueAxis;
                    return new LightningXDateTimeYSingleCartesianCursorView(dataCursor, xDimension, yDimension, chart, zAxis);
                }
                case SpectrogramChartSurfaceFloat xyCurveFloat:
                {
                    var xDimension = xyCurveFloat.XSurfaceDimension;
                    var yDimension = xyCurveFloat.ZSurfaceDimension;
                    var zAxis = chart.ZChartAxis as ChartValueAxis;
                    return new LightningXFloatYSingleCartesianCursorView(dataCursor, xDimension, yDimension, chart, zAxis);
                }
            }

            // Reached when neither a known 3D series nor a spectrogram surface was found.
            return null;
        }
    }
}
