/*
 * A two-dimensional Cartesian chart for waveforms that requires a Cartesian chart adapter and
 * supplies its own X axis and series types. Value axes become waveform value axes with the chart's
 * X title format, time axes become waveform time axes, and float and date-time curves become
 * waveform float and time series.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class WaveformChart : Cartesian2DChart
    {
        private readonly ICartesianChartAdapter _chartAdapterCartesian;

        public WaveformChart(IChartOwner owner, Cartesian2DAxisSystem axisSystem, 
            IDictionary<SeriesDimensionType, string> yAxisTitleFormats = null, 
            bool isSegmented = false)
            : base(owner, axisSystem, false, isSegmented, CHART_TITLE, yAxisTitleFormats)
        {
            // The adapter must be loaded before the check; a non-Cartesian adapter makes
            // construction fail with NotSupportedException.
            LoadChartAdapter();
            var cartesianAdapter = ChartAdapter as ICartesianChartAdapter;
            if (cartesianAdapter == null)
            {
                throw new NotSupportedException("This chart requires a chart adapter that implements ICartesianChartAdapter");
            }

            _chartAdapterCartesian = cartesianAdapter;
        }

        /// <summary>
        /// A value axis is tested before a time axis; any other axis type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected override ChartAxis CreateXChartAxis(Axis axis)
        {
            var valueAxis = axis as ValueAxis;
            if (valueAxis != null)
            {
                return new ChartWaveformXValueAxis(this, AxisId.CartesianX, valueAxis, 0, XAxisTitleFormat);
            }

            var timeAxis = axis as TimeAxis;
            if (timeAxis != null)
            {
                return new ChartWaveformXTimeAxis(this, AxisId.CartesianX, timeAxis);
            }

            throw new ArgumentOutOfRangeException("axis",
                "The value should be instance of Vms.Ax.Client.AxisSystem.Axis.");
        }

        protected override CurveBasedChartSeries CreateChartSeriesFloat(Curve curve,
            CurveValueDimension xCurveValueDimension,
            CurveDimension yCurveDimension, ChartSeriesBaselineMode baselineMode)
        {
            // The Y dimension is cast to CurveValueDimension, so a Y dimension of any other type
            // throws InvalidCastException here.
            return new WaveformChartFloatSeries(this, curve, xCurveValueDimension, (CurveValueDimension) yCurveDimension, baselineMode);
        }

        protected override bool TryCreateChartSeriesDateTime(Curve curve, CurveTimeDimension xCurveTimeDimension,
            CurveDimension yCurveDimension,
            ChartSeriesBaselineMode baselineMode, out CurveBasedChartSeries curveBasedChartSeries)
        {
            // Creation always succeeds, so this returns true and never defers to another path.
            curveBasedChartSeries = new WaveformChartTimeSeries(this, curve, xCurveTimeDimension, (CurveValueDimension) yCurveDimension, baselineMode);
            return true;
        }

        public override bool UsePlotAspect
        {
            get { return _chartAdapterCartesian.UsePlotAspect; }
            set { _chartAdapterCartesian.UsePlotAspect = value; }
        }
    }
}
