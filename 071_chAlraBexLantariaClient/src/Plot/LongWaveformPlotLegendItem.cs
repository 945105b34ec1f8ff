/*
 * Builds the legend text for one series in a long-waveform plot from the values under the plot
 * model's data cursors. Each overridden getter first checks which kind of data cursor the plot
 * model holds, and returns empty text when that cursor does not apply. Most getters read the
 * series only between BeginReadOperation and EndReadOperation in a try/finally, so the read
 * section is closed on every return or exception. Cursor positions come from the base class's
 * GetMainCursorIndex and GetDeltaCursorIndex, together with an IndexMode: out of range, on a data
 * point, or between two points. The min, max and average getters share one helper that collects
 * amplitudes between the two cursors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using System.Text;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class LongWaveformPlotLegendItem : StandardPlotLegendItem
    {
        /// <summary>
        /// Kept as ISeries1Index, the same object handed to the base class, so index-based reads
        /// and the read-operation bracket are available.
        /// </summary>
        private readonly ISeries1Index _series;
        private readonly LongWaveformPlotModel _plotModel;

        /// <summary>
        /// Set only as a side effect of GetMainCursorInfo and GetDeltaCursorInfo, so the severity
        /// properties hold the enum default until those have run.
        /// </summary>
        private SeverityLevel _mainSeverityLevel;
        private SeverityLevel _minorSeverityLevel;

        public override SeverityLevel MainSeverityLevel => _mainSeverityLevel;
        public override SeverityLevel MinorSeverityLevel => _minorSeverityLevel;

        public LongWaveformPlotLegendItem(PlotLegend plotLegend, ISeries1Index series) : base(plotLegend, series)
        {
            _series = series;
            // The cast throws InvalidCastException if the legend's plot uses another model type,
            // so this item only works with a LongWaveformPlotModel.
            _plotModel = (LongWaveformPlotModel)plotLegend.Plot.PlotViewModel.PlotModel;
        }

        /// <summary>
        /// A single cursor gives the time at that cursor and a dual cursor gives the time span
        /// between both. With no cursor, or any other cursor type, it gives the series' whole time
        /// range.
        /// </summary>
        protected override string GetTimestamp()
        {
            if (_plotModel.DataCursor is SingleDataCursor)
            {
                _series.BeginReadOperation();
                try
                {
                    var index = GetMainCursorIndex(_series, out var indexMode);
                    // Out of range yields the no-data text. A point whose time cannot be read
                    // yields the different not-available text below.
                    if (indexMode == IndexMode.OutOfRange)
                    {
                        return Properties.Resources.PlotLegend_NoData;
                    }
                    else
                    {
                        var d = _series[SeriesDimensionType.Time];
                        if (_series.GetValue(index, d, out DateTime value))
                        {
                            return SeriesTextHelper.GetDateTimeText(value, indexMode);
                        }
                        else
                        {
                            return Properties.Resources.PlotLegend_NotAvailable;
                        }
                    }
                }
                finally
                {
                    _series.EndReadOperation();
                }
            }
            else if (_plotModel.DataCursor is DualDataCursor)
            {
                _series.BeginReadOperation();
                try
                {
                    var mainIndex = GetMainCursorIndex(_series, out var mainIndexMode);
                    var deltaIndex = GetDeltaCursorIndex(_series, out var deltaIndexMode);
                    if (mainIndexMode == IndexMode.OutOfRange || deltaIndexMode == IndexMode.OutOfRange)
                    {
                        return Properties.Resources.PlotLegend_NoData;
                    }
                    else
                    {
                        var d = _series[SeriesDimensionType.Time];
                        // The && short-circuits: the delta time is read only if the main read
                        // succeeded, and both are needed for a range.
                        if (_series.GetValue(mainIndex, d, out DateTime mainValue) && _series.GetValue(deltaIndex, d, out DateTime deltaValue))
                        {
                            return SeriesTextHelper.GetTimeRangeText(mainValue, deltaValue);
                        }
                        else
                        {
                            return Properties.Resources.PlotLegend_NotAvailable;
                        }
                    }
                }
                finally
                {
                    _series.EndReadOperation();
                }
            }
            else
            {
                var tr = _series.TimeRange;
                // A missing or invalid range gives empty text rather than a placeholder. An empty
                // but valid range is still formatted.
                if (tr == null || !tr.IsValidOrEmpty)
                {
                    return string.Empty;
                }
                return SeriesTextHelper.GetTimeRangeText(tr.Min, tr.Max);
            }
        }

        protected override string GetMainCursorInfo()
        {
            var dataCursor = _plotModel.DataCursor;
            // Only the index-based cursor types are handled here; the plain single and dual cursor
            // types checked in GetTimestamp give empty text.
            if (!(dataCursor is SingleDataCursor1Index || dataCursor is DualDataCursor1Index))
            {
                return string.Empty;
            }
            _series.BeginReadOperation();
            try
            {
                var index = GetMainCursorIndex(_series, out var indexMode);
                // The severity is updated before the switch, so it is refreshed even when the
                // cursor is out of range. If the series is not an IStaticDataSeries, the as-cast
                // passes null to the base class's GetSeverityLevel.
                _mainSeverityLevel = GetSeverityLevel(_series as IStaticDataSeries, indexMode, index);

                switch (indexMode)
                {
                    case IndexMode.OutOfRange:
                        return Properties.Resources.PlotLegend_NoDataMainCursor;
                    case IndexMode.OnDataPoint:
                        // On a data point, the amplitude comes first, then the time on an "idx:"
                        // line. Between two points, the text starts with an empty line and labels
                        // the amplitude X= and the time Idx=.
                        return GetYText(index, indexMode) + $"\nidx: " + GetXText(index, indexMode);
                    case IndexMode.BetweenTwoPoints:
                        return $"\nX={GetYText(index, indexMode)}\nIdx={GetXText(index, indexMode)}";
                    default:
                        // Any IndexMode other than the three handled ones throws
                        // NotSupportedException. When it is thrown inside the try, the finally
                        // still ends the read.
                        throw new NotSupportedException($"IndexMode={indexMode}");
                }
            }
            finally
            {
                _series.EndReadOperation();
            }
        }

        protected override string GetDeltaCursorInfo()
        {
            if (!(_plotModel.DataCursor is DualDataCursor1Index))
            {
                return string.Empty;
            }
            var index = GetDeltaCursorIndex(_series, out var indexMode);
            // Same severity lookup as for the main cursor, stored for MinorSeverityLevel.
            _minorSeverityLevel = GetSeverityLevel(_series as IStaticDataSeries, indexMode, index);
            switch (indexMode)
            {
                case IndexMode.OutOfRange:
                    // Out of range gives the general no-data text, not the main-cursor variant
                    // used in GetMainCursorInfo.
                    return Properties.Resources.PlotLegend_NoData;
                case IndexMode.OnDataPoint:
                    return GetYText(index, indexMode) + $"\nidx: " + GetXText(index, indexMode);
                case IndexMode.BetweenTwoPoints:
                    return $"\nX={GetYText(index, indexMode)}\nIdx={GetXText(index, indexMode)}";
                default:
                    throw new NotSupportedException($"IndexMode={indexMode}");
            }
        }

        protected override string GetCursorDiffAmplitude()
        {
            if (!(_plotModel.DataCursor is DualDataCursor1Index))
            {
                return string.Empty;
            }
            _series.BeginReadOperation();
            try
            {
                var mainIndex = GetMainCursorIndex(_series, out var mainIndexMode);
                var deltaIndex = GetDeltaCursorIndex(_series, out var deltaIndexMode);
                if (mainIndexMode == IndexMode.OutOfRange || deltaIndexMode == IndexMode.OutOfRange)
                {
                    return Properties.Resources.PlotLegend_NoData;
                }
                else
                {
                    // Amplitudes are read in ChartSeriesBaselineMode.Measure against the plot's
                    // base dimension, the same mode GetYText uses.
                    var dimension = _series[_plotModel.BaseDimensionType];
                    var amplitudeDimension = _series[SeriesDimensionType.Amplitude] as ISeriesDimensionFloat;
                    // A non-float amplitude dimension, such as a state dimension, has no numeric
                    // difference and gives empty text.
                    if (amplitudeDimension == null)
                    {
                        return string.Empty;
                    }
                    StringBuilder sb = new StringBuilder();
                    if (!_series.GetValueForBaselineMode(mainIndex, amplitudeDimension, dimension, ChartSeriesBaselineMode.Measure, false, out float m)
                        || !_series.GetValueForBaselineMode(deltaIndex, amplitudeDimension, dimension, ChartSeriesBaselineMode.Measure, false, out float d))
                    {
                        sb.Append(Properties.Resources.PlotLegend_NotAvailable);
                    }
                    else
                    {
                        // The result is delta minus main: with main 2.5 and delta 4.0 it shows
                        // 1.5, and if the cursors are swapped it shows -1.5. The two cursors'
                        // index modes are combined for the formatter.
                        sb.Append(SeriesTextHelper.GetFloatValueText(d - m, amplitudeDimension.Unit, amplitudeDimension, mainIndexMode.GetCombinedIndexMode(deltaIndexMode), true));
                    }
                    return sb.ToString();
                }
            }
            finally
            {
                _series.EndReadOperation();
            }
        }

        protected override string GetCursorDiffBase()
        {
            if (!(_plotModel.DataCursor is DualDataCursor1Index))
            {
                return string.Empty;
            }
            _series.BeginReadOperation();
            try
            {
                var mainIndex = GetMainCursorIndex(_series, out var mainIndexMode);
                var deltaIndex = GetDeltaCursorIndex(_series, out var deltaIndexMode);
                if (mainIndexMode == IndexMode.OutOfRange || deltaIndexMode == IndexMode.OutOfRange)
                {
                    return Properties.Resources.PlotLegend_NoData;
                }
                else
                {
                    // Only a time x-axis is supported. Any other type throws NotSupportedException
                    // after the finally has ended the read.
                    if (_plotModel.XDimensionType.Equals(SeriesDimensionType.Time))
                    {
                        var temporalDimension = (ISeriesDimensionDateTime)_series[SeriesDimensionType.Time];
                        if (!_series.GetValue(mainIndex, temporalDimension, out DateTime m) || !_series.GetValue(deltaIndex, temporalDimension, out DateTime d))
                        {
                            return Properties.Resources.PlotLegend_NotAvailable;
                        }
                        // The span is delta time minus main time, so it is negative when the delta
                        // cursor lies before the main cursor.
                        return SeriesTextHelper.GetTimeSpanText(d - m, mainIndexMode.GetCombinedIndexMode(deltaIndexMode));
                    }
                    else
                    {
                        throw new NotSupportedException($"XDimensionType={_plotModel.XDimensionType}");
                    }
                }
            }
            finally
            {
                _series.EndReadOperation();
            }
        }
        protected override string GetRotationSpeed()
        {
            if (!object.Equals(_plotModel.XDimensionType, SeriesDimensionType.Time))
            {
                // A null unit is passed when the x-axis is not time.
                return GetRotationSpeed(null); // Rotation speed only makes sense when the x-axis is time dimension type
            }
            return GetRotationSpeed(SystemUnitsProvider.Units.RevolutionPerMinute);
        }
        /// <summary>
        /// Applies the given aggregate to the Measure-mode amplitudes at every whole index from the
        /// lower cursor to the higher one, both ends included.
        /// </summary>
        protected string ComputeValueBetweenCursors(Func<IEnumerable<float>, float> operation)
        {
            if (!(_plotModel.DataCursor is DualDataCursor1Index))
            {
                return string.Empty;
            }
            _series.BeginReadOperation();
            try
            {
                // The int casts drop fractional cursor positions. With main at 7.2 and delta at
                // 3.6, the loop reads indices 3 through 7, five points.
                var mainIndex = (int)GetMainCursorIndex(_series, out var mainIndexMode);
                var deltaIndex = (int)GetDeltaCursorIndex(_series, out var deltaIndexMode);
                if (mainIndexMode == IndexMode.OutOfRange || deltaIndexMode == IndexMode.OutOfRange)
                {
                    // Out of range gives empty text here, unlike the diff getters, which show the
                    // no-data text.
                    return string.Empty;
                }
                else
                {
                    var dimension = _series[_plotModel.BaseDimensionType];
                    var amplitudeDimension = _series[SeriesDimensionType.Amplitude] as ISeriesDimensionFloat;
                    if (amplitudeDimension == null)
                    {
                        return string.Empty;
                    }
                    StringBuilder sb = new StringBuilder();
                    List<float> values = new List<float>();
                    for (int i = Math.Min(mainIndex, deltaIndex); i <= Math.Max(mainIndex, deltaIndex); i++)
                    {
                        // Points whose value cannot be read are skipped, so the aggregate covers
                        // only the readable points in the range.
                        if (_series.GetValueForBaselineMode(i, amplitudeDimension, dimension, ChartSeriesBaselineMode.Measure, false, out float value))
                        {
                            values.Add(value);
                        }
                    }
                    // With no readable point it shows not-available. This also keeps Max, Min and
                    // Average away from an empty sequence, where they would throw
                    // InvalidOperationException.
                    if (values.Count == 0)
                    {
                        return Properties.Resources.PlotLegend_NotAvailable;
                    }
                    sb.Append(SeriesTextHelper.GetFloatValueText(operation.Invoke(values), amplitudeDimension.Unit, amplitudeDimension, mainIndexMode.GetCombinedIndexMode(deltaIndexMode), true));
                    return sb.ToString();
                }
            }
            finally
            {
                _series.EndReadOperation();
            }
        }

        protected override string GetMaxAmplitudeBetweenCursors()
        {
            // Largest readable amplitude between the cursors.
            return ComputeValueBetweenCursors(values => values.Max());
        }

        protected override string GetMinAmplitudeBetweenCursors()
        {
            // Smallest readable amplitude between the cursors.
            return ComputeValueBetweenCursors(values => values.Min());
        }

        protected override string GetAverageAmplitudeBetweenCursors()
        {
            // Enumerable.Average over floats returns a float mean of the readable points.
            return ComputeValueBetweenCursors(values => values.Average());
        }

        /// <summary>
        /// Formats the time at a possibly fractional index, or shows the not-available text when
        /// the series has no value there.
        /// </summary>
        private string GetDateTimeValueText(double index, IndexMode indexMode, ISeriesDimensionDateTime dimension)
        {
            if (_series.GetValue(index, dimension, out DateTime x))
            {
                return SeriesTextHelper.GetDateTimeText(x, indexMode);
            }
            return Properties.Resources.PlotLegend_NotAvailable;
        }

        private string GetXText(double index, IndexMode indexMode)
        {
            if (_plotModel.XDimensionType.Equals(SeriesDimensionType.Time))
            {
                // The cast throws InvalidCastException if the series' time dimension is not an
                // ISeriesDimensionDateTime.
                var temporalDimension = (ISeriesDimensionDateTime)_series[SeriesDimensionType.Time];
                return GetDateTimeValueText(index, indexMode, temporalDimension);
            }
            throw new NotSupportedException($"XDimensionType={_plotModel.XDimensionType}");
        }

        private string GetYText(double index, IndexMode indexMode)
        {
            // The amplitude formatter is picked by the runtime type of the amplitude dimension.
            // Float values use Measure baseline mode against the base dimension, state values use
            // the state formatter, and any other dimension type gives an empty string.
            var dimension = _series[_plotModel.BaseDimensionType];
            StringBuilder sb = new StringBuilder();
            // Get response
            switch (_series[SeriesDimensionType.Amplitude])
            {
                case ISeriesDimensionFloat d:
                    sb.Append(SeriesTextHelper.GetFloatValueText(_series, index, indexMode, d, dimension, ChartSeriesBaselineMode.Measure, false, true, true));
                    break;
                case ISeriesDimensionState d:
                    sb.Append(SeriesTextHelper.GetStateValueText(_series, index, indexMode, d, dimension));
                    break;
                default:
                    break;
            }
            return sb.ToString();
        }
    }
}
