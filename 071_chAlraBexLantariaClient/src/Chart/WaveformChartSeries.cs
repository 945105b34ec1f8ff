/*
 * Two thin waveform series types that pass every constructor argument unchanged to their base
 * series; they differ only in the x dimension, value or time.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class WaveformChartFloatSeries : Cartesian2DChartSeriesFloat
    {
        public WaveformChartFloatSeries(Cartesian2DChart chart, Curve curve, CurveValueDimension xCurveDimension, CurveValueDimension yCurveDimension, ChartSeriesBaselineMode baselineMode)
            : base(chart, curve, xCurveDimension, yCurveDimension, baselineMode) { }
    }

    public class WaveformChartTimeSeries : Cartesian2DChartSeriesDateTime
    {
        /// <summary>
        /// The x dimension here is a CurveTimeDimension, matching the DateTime base series.
        /// </summary>
        public WaveformChartTimeSeries(Cartesian2DChart chart, Curve curve, CurveTimeDimension xCurveDimension, CurveValueDimension yCurveDimension, ChartSeriesBaselineMode baselineMode)
            : base(chart, curve, xCurveDimension, yCurveDimension, baselineMode) { }
    }
}
