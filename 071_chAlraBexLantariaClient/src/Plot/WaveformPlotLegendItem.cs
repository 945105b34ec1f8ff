/*
 * Builds the legend row for a waveform series: it adds Samples and Bandwidth columns to the
 * standard legend item and produces the texts for the main and delta data cursors. Those texts
 * cover each cursor's reading, their amplitude and X-axis differences, and the min, max and
 * average amplitude between the two cursors. The constructor subscribes to the waveform plot
 * model's baseline-mode change and, for baseline series, to the series' baseline-data change. Both
 * handlers call NotifyAllPropertiesChanged, which re-reads the cached sample count and bandwidth,
 * and Dispose removes both subscriptions. Most cursor readings resolve indices through
 * GetMainCursorIndex/GetDeltaCursorIndex inside a BeginReadOperation/EndReadOperation pair
 * released in finally. Amplitudes use Baseline mode only when the plot overlays a baseline it
 * supports, and Measure mode otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

using Unit = ch.AlraBex.Lantaria.Unit;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Units = ch.AlraBex.Lantaria.SystemUnitsProvider.Units;
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Legend item that works only inside a WaveformPlotModel, because several members cast the
    /// plot model to that type and throw on any other model.
    /// </summary>
    public class WaveformPlotLegendItem : StandardPlotLegendItem
    {
        #region fields

        /// <summary>
        /// Decimals for the inverse value (frequency or tracked frequency) appended to an X-axis
        /// cursor difference.
        /// </summary>
        private const int DIFF_FREQUENCY_DECIMALS = 1;
        /// <summary>
        /// Bandwidth is shown with no decimals.
        /// </summary>
        private const int BANDWIDTH_DECIMALS = 0;
        /// <summary>
        /// The custom "0" specifier rounds to a whole number, so a pole value of 2.6 prints as "P3"
        /// and 3.0 prints as "P3".
        /// </summary>
        private const string POLE_NUMBER_FORMAT = "P{0:0}";

        /// <summary>
        /// Column keys matched exactly (case-sensitive) by GetValueForColumn.
        /// </summary>
        public const string LEGEND_ITEM_COLUMN_NAME_BANDWIDTH = "Bandwidth";
        public const string LEGEND_ITEM_COLUMN_NAME_SAMPLES = "Samples";

        /// <summary>
        /// Same series instance passed to the base, kept with its ISeries1Index type for the
        /// index-based reads below.
        /// </summary>
        private readonly ISeries1Index _series;

        /// <summary>
        /// Cached values that only NotifyAllPropertiesChanged refreshes, and only while
        /// UpdateEnabled; until the first refresh they stay 0 and null.
        /// </summary>
        private int _samples;
        private string _bandwidth;

        #endregion

        protected override bool SupportsStatesAccordingToCursorPosition => false;

        #region ctor

        public WaveformPlotLegendItem(PlotLegend plotLegend, ISeries1Index series)
            : base(plotLegend, series)
        {
            _series = series;
            // Throws InvalidCastException if the plot model is not a WaveformPlotModel, so this
            // item can only be built for waveform plots.
            RegisterPlotModelEvents((WaveformPlotModel) plotLegend.Plot.PlotViewModel.PlotModel);
            RegisterSeriesEvents();
            // Runs after both subscriptions are in place.
            CheckErrors();
        }

        #endregion

        #region IPlotLegendItem

        /// <summary>
        /// Returns the cached fields instead of computing anew, so values reflect the last refresh;
        /// any other column name yields an empty string rather than null.
        /// </summary>
        public override object GetValueForColumn(string columnName)
        {
            if (columnName == LEGEND_ITEM_COLUMN_NAME_SAMPLES)
            {
                return _samples;
            }
            if (columnName == LEGEND_ITEM_COLUMN_NAME_BANDWIDTH)
            {
                return _bandwidth;
            }
            return string.Empty;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Unsubscribes before base disposal so the handlers no longer call
        /// NotifyAllPropertiesChanged on a disposed item.
        /// </summary>
        public override void Dispose()
        {
            UnregisterSeriesEvents();
            // The pattern match skips unregistering when the legend, plot or model is gone or the
            // model is no longer a waveform model.
            if (PlotLegend?.Plot?.PlotViewModel.PlotModel is WaveformPlotModel waveformPlotModel)
            {
                UnregisterPlotModelEvents(waveformPlotModel);
            }
            base.Dispose();
        }

        #endregion

        #region implementation (methods overridden by derived classes)

        /// <summary>
        /// Reads rotation speed at index 0 as an on-data-point value in revolutions per minute; a
        /// missing or non-float RotationSpeed dimension yields "not available".
        /// </summary>
        protected override string GetRotationSpeed()
        {
            var rotationSpeedDimension = _series[SeriesDimensionType.RotationSpeed] as ISeriesDimensionFloat;
            if (rotationSpeedDimension == null)
            {
                return Resources.PlotLegend_NotAvailable;
            }

            var baseDimension = _series[PlotLegend.Plot.PlotViewModel.PlotModel.BaseDimensionType];

            return SeriesTextHelper.GetFloatValueText(_series, 0, IndexMode.OnDataPoint, rotationSpeedDimension, baseDimension,
                ChartSeriesBaselineMode.Measure, false, Units.RevolutionPerMinute, true, false);
        }

        /// <summary>
        /// Empty when the series is not a waveform series or carries no timestamp.
        /// </summary>
        protected override string GetTimestamp()
        {
            if (!(_series is IWaveformSeries waveformSeries) || !waveformSeries.Timestamp.HasValue)
            {
                return string.Empty;
            }

            return waveformSeries.Timestamp.Value.GetDateTimeText();
        }

        /// <summary>
        /// Only a single or dual 1-index cursor has a main cursor; any other cursor type returns an
        /// empty string.
        /// </summary>
        protected override string GetMainCursorInfo()
        {
            var dataCursor = PlotLegend.Plot.PlotViewModel.PlotModel.DataCursor;
            if (!(dataCursor is SingleDataCursor1Index) && !(dataCursor is DualDataCursor1Index))
            {
                // Means no main cursor present
                return string.Empty;
            }

            _series.BeginReadOperation();
            try
            {
                // The index is fractional and the mode tells whether it lands exactly on a sample
                // or between two samples.
                var index = GetMainCursorIndex(_series, out var indexMode);
                switch (indexMode)
                {
                    case IndexMode.OutOfRange:
                        return Resources.PlotLegend_NoDataMainCursor;

                    case IndexMode.OnDataPoint:
                        return $"{GetYText(index, indexMode)} @ {GetXText(index, indexMode)}";

                    case IndexMode.BetweenTwoPoints:
                        // Square brackets mark a reading taken between two data points, as opposed
                        // to one taken on a sample.
                        return $"[{GetYText(index, indexMode)} @ {GetXText(index, indexMode)}]";

                    default:
                        throw new NotSupportedException($"Index mode {indexMode} is not supported!");
                }
            }
            finally
            {
                _series.EndReadOperation();
            }
        }

        /// <summary>
        /// Only a dual cursor has a delta cursor. Unlike the main-cursor text, this reads without a
        /// read operation and reports an out-of-range cursor with the generic no-data text.
        /// </summary>
        protected override string GetDeltaCursorInfo()
        {
            if (!(((WaveformPlotModel) PlotLegend.Plot.PlotViewModel.PlotModel).DataCursor is DualDataCursor1Index))
            {
                return string.Empty;
            }

            var index = GetDeltaCursorIndex(_series, out var indexMode);
            switch (indexMode)
            {
                case IndexMode.OutOfRange:
                    return Resources.PlotLegend_NoData;

                case IndexMode.OnDataPoint:
                    return $"{GetYText(index, indexMode)} @ {GetXText(index, indexMode)}";

                case IndexMode.BetweenTwoPoints:
                    return $"[{GetYText(index, indexMode)} @ {GetXText(index, indexMode)}]";

                default:
                    throw new NotSupportedException($"Index mode {indexMode} is not supported!");
            }
        }

        /// <summary>
        /// Gives delta amplitude minus main amplitude; for example main 1.5 and delta 2.0 give 0.5,
        /// and swapping the cursors gives -0.5.
        /// </summary>
        protected override string GetCursorDiffAmplitude()
        {
            var waveformPlotModel = (WaveformPlotModel) PlotLegend.Plot.PlotViewModel.PlotModel;
            if (!(waveformPlotModel.DataCursor is DualDataCursor1Index))
            {
                return string.Empty;
            }

            // The cast runs before the read operation begins and throws if the Amplitude dimension
            // is not a float dimension.
            var amplitudeDimension = (ISeriesDimensionFloat) _series[SeriesDimensionType.Amplitude];

            _series.BeginReadOperation();
            try
            {
                var mainIndex = GetMainCursorIndex(_series, out var mainIndexMode);
                var deltaIndex = GetDeltaCursorIndex(_series, out var deltaIndexMode);
                if (mainIndexMode == IndexMode.OutOfRange || deltaIndexMode == IndexMode.OutOfRange)
                {
                    // Means no cursor present
                    return Resources.PlotLegend_NoData;
                }

                // Baseline values are read only when the plot overlays the baseline and supports
                // it; otherwise measured values are read.
                var baselineMode = waveformPlotModel.BaselineMode.Equals(ch.AlraBex.Lantaria.Client.Plot.BaselineMode.Overlaid) &&
                                   waveformPlotModel.SupportsBaseline
                    ? ChartSeriesBaselineMode.Baseline
                    : ChartSeriesBaselineMode.Measure;

                var dimension = _series[waveformPlotModel.BaseDimensionType];

                // Slow-roll compensation is not applied here, unlike ComputeValueBetweenCursors.
                // If either read fails, the result is "not available".
                if (!_series.GetValueForBaselineMode(mainIndex, amplitudeDimension, dimension, baselineMode,
                        false, out var mainValue) ||
                    !_series.GetValueForBaselineMode(deltaIndex, amplitudeDimension, dimension, baselineMode,
                        false, out var deltaValue))
                {
                    return Resources.PlotLegend_NotAvailable;
                }

                // The combined index mode lets the formatter mark the result as coming from
                // between-sample positions.
                return SeriesTextHelper.GetFloatValueText(deltaValue - mainValue, amplitudeDimension.Unit,
                    amplitudeDimension, mainIndexMode.GetCombinedIndexMode(deltaIndexMode));
            }
            finally
            {
                _series.EndReadOperation();
            }
        }

        /// <summary>
        /// Gives the X-axis distance between the cursors, choosing float or date-time handling from
        /// the X dimension's runtime type.
        /// </summary>
        protected override string GetCursorDiffBase()
        {
            var waveformPlotModel = (WaveformPlotModel) PlotLegend.Plot.PlotViewModel.PlotModel;
            if (!(waveformPlotModel.DataCursor is DualDataCursor1Index))
            {
                return string.Empty;
            }

            _series.BeginReadOperation();
            try
            {
                // An X dimension the series lacks yields "not available" without reading cursor
                // indices.
                if (_series.IsDimensionSupported(waveformPlotModel.XDimensionType))
                {
                    var mainIndex = GetMainCursorIndex(_series, out var mainIndexMode);
                    var deltaIndex = GetDeltaCursorIndex(_series, out var deltaIndexMode);
                    if (mainIndexMode == IndexMode.OutOfRange || deltaIndexMode == IndexMode.OutOfRange)
                    {
                        // Means no cursor present
                        return Resources.PlotLegend_NoData;
                    }

                    switch (_series[waveformPlotModel.XDimensionType])
                    {
                        case ISeriesDimensionFloat xDimensionFloat:
                            return GetFloatCursorDiffBase(xDimensionFloat, mainIndexMode, deltaIndexMode, mainIndex, deltaIndex);
                        case ISeriesDimensionDateTime xDimensionDateTime:
                            return GetDateTimeCursorDiffBase(xDimensionDateTime, mainIndexMode, deltaIndexMode, mainIndex, deltaIndex);
                        default:
                            // X dimensions that are neither float nor date-time are rejected.
                            throw new NotSupportedException("Unknown series dimension type");
                    }
                }

                return Resources.PlotLegend_NotAvailable;
            }
            finally
            {
                _series.EndReadOperation();
            }
        }

        /// <summary>
        /// When UpdateEnabled is false the cached samples and bandwidth stay stale, but the base
        /// notification still runs.
        /// </summary>
        protected override void NotifyAllPropertiesChanged()
        {
            if (UpdateEnabled)
            {
                _samples = GetSamples();
                _bandwidth = GetBandwidthString();
            }

            base.NotifyAllPropertiesChanged();
        }

        /// <summary>
        /// Applies the given aggregate to every amplitude sample between the two cursors. It
        /// returns an empty string for a non-dual cursor, an out-of-range cursor, a non-float
        /// amplitude, or any unreadable sample.
        /// </summary>
        protected string ComputeValueBetweenCursors(Func<IEnumerable<float>, float> operation)
        {
            var waveformPlotModel = (WaveformPlotModel) PlotLegend.Plot.PlotViewModel.PlotModel;
            if (!(waveformPlotModel.DataCursor is DualDataCursor1Index))
            {
                return string.Empty;
            }

            _series.BeginReadOperation();
            try
            {
                // The int casts truncate fractional cursor positions; for example main 7.6 and
                // delta 3.2 become 7 and 3.
                var mainCursorIndex = (int) GetMainCursorIndex(_series, out var mainIndexMode);
                var deltaCursorIndex = (int) GetDeltaCursorIndex(_series, out var deltaIndexMode);
                if (mainIndexMode == IndexMode.OutOfRange || deltaIndexMode == IndexMode.OutOfRange)
                {
                    return string.Empty;
                }

                // Same Baseline/Measure choice as in GetYText and GetCursorDiffAmplitude.
                var baselineMode = waveformPlotModel.BaselineMode.Equals(ch.AlraBex.Lantaria.Client.Plot.BaselineMode.Overlaid) &&
                                   waveformPlotModel.SupportsBaseline
                    ? ChartSeriesBaselineMode.Baseline
                    : ChartSeriesBaselineMode.Measure;
                var baseDimension = _series[waveformPlotModel.BaseDimensionType];
                if (!(_series[SeriesDimensionType.Amplitude] is ISeriesDimensionFloat amplitudeDimension))
                {
                    return string.Empty;
                }

                var s = new StringBuilder();

                // Get amplitude values
                var amplitudeValues = new List<float>();
                // Walks indices from the lower to the higher cursor index inclusive, whichever
                // cursor sits first. Any single missing value aborts the whole
                // result with an empty string rather than computing over a partial range.
                for (var i = Math.Min(mainCursorIndex, deltaCursorIndex); i <= Math.Max(mainCursorIndex, deltaCursorIndex); i++)
                {
                    // Slow-roll compensation follows the plot model setting, unlike the
                    // single-point amplitude difference.
                    if (!_series.GetValueForBaselineMode(i, amplitudeDimension,
                            baseDimension, baselineMode, waveformPlotModel.ApplySlowRollCompensation, out var t))
                    {
                        return string.Empty;
                    }

                    amplitudeValues.Add(t);
                }

                // The aggregate is formatted in the amplitude unit and marked with the combined
                // index mode of both cursors.
                s.Append(SeriesTextHelper.GetFloatValueText(operation(amplitudeValues), amplitudeDimension.Unit,
                    amplitudeDimension, mainIndexMode.GetCombinedIndexMode(deltaIndexMode), true, true));

                return s.ToString();
            }
            finally
            {
                _series.EndReadOperation();
            }
        }

        protected override string GetMaxAmplitudeBetweenCursors()
        {
            // Largest amplitude sample in the inclusive cursor range.
            return ComputeValueBetweenCursors(values => values.Max());
        }

        protected override string GetMinAmplitudeBetweenCursors()
        {
            // Smallest amplitude sample in the inclusive cursor range.
            return ComputeValueBetweenCursors(values => values.Min());
        }

        protected override string GetAverageAmplitudeBetweenCursors()
        {
            // Arithmetic mean of the amplitude samples in the inclusive cursor range.
            return ComputeValueBetweenCursors(values => values.Average());
        }

        #endregion

        #region implementation

        /// <summary>
        /// index1/indexMode1 belong to the main cursor and index2/indexMode2 to the delta cursor,
        /// as passed by GetCursorDiffBase.
        /// </summary>
        private string GetDateTimeCursorDiffBase(ISeriesDimensionDateTime xDimensionDateTime,
            IndexMode indexMode1, IndexMode indexMode2, double index1, double index2)
        {
            if (!_series.GetValue(index1, xDimensionDateTime, out DateTime xValue1) ||
                !_series.GetValue(index2, xDimensionDateTime, out DateTime xValue2))
            {
                return Resources.PlotLegend_NotAvailable;
            }

            // Delta time minus main time, so the span is negative when the delta cursor lies
            // before the main cursor.
            return SeriesTextHelper.GetTimeSpanText(xValue2 - xValue1, indexMode1.GetCombinedIndexMode(indexMode2));
        }

        /// <summary>
        /// Formats delta minus main X value and, for Duration and Revolutions, appends its inverse
        /// as a frequency.
        /// </summary>
        private string GetFloatCursorDiffBase(ISeriesDimensionFloat xDimensionFloat,
            IndexMode indexMode1, IndexMode indexMode2, double index1, double index2)
        {
            // Repeats the out-of-range check already done by GetCursorDiffBase.
            if (indexMode1 == IndexMode.OutOfRange || indexMode2 == IndexMode.OutOfRange)
            {
                // Means no cursor present
                return Resources.PlotLegend_NoData;
            }

            if (!_series.GetValue(index1, xDimensionFloat, out float v1) ||
                !_series.GetValue(index2, xDimensionFloat, out float v2))
            {
                return Resources.PlotLegend_NotAvailable;
            }

            // Calculate difference between cursors
            var diffValue = v2 - v1;

            // Special calculation for frequency dimension
            var inverseDiffValue = 1f / xDimensionFloat.Unit.ConvertToReference(diffValue);
            var inverseDiffText = string.Empty;
            if (!float.IsInfinity(inverseDiffValue))
            {
                // A duration difference inverts to a plain frequency.
                if (xDimensionFloat.DimensionType.Equals(SeriesDimensionType.Duration))
                {
                    var frequencyUnit = PhysicalQuantities.Frequency.ReferenceUnit;
                    inverseDiffText = ValueTextHelper.GetValueAndUnitText(inverseDiffValue, frequencyUnit, DIFF_FREQUENCY_DECIMALS);
                }
                else if (xDimensionFloat.DimensionType.Equals(SeriesDimensionType.Revolutions))
                {
                    var rotationalFrequencyUnit = PhysicalQuantities.TrackedFrequency.ReferenceUnit;
                    inverseDiffText = ValueTextHelper.GetValueAndUnitText(inverseDiffValue, rotationalFrequencyUnit, DIFF_FREQUENCY_DECIMALS);
                }
                else if (!xDimensionFloat.DimensionType.Equals(SeriesDimensionType.Pole))
                {
                    // Throw exception for new enums which have to be handled differently
                    throw new NotSupportedException("Unknown dimension type " + xDimensionFloat.DimensionType.Name +
                                                    ", can not calculate inverse");
                }
            }

            var diffText = SeriesTextHelper.GetFloatValueText(diffValue, xDimensionFloat.Unit, xDimensionFloat,
                indexMode1.GetCombinedIndexMode(indexMode2));

            // The result is "diff / inverse" when an inverse exists, and the plain difference
            // otherwise.
            return string.IsNullOrEmpty(inverseDiffText) ? diffText : $"{diffText} / {inverseDiffText}";
        }

        /// <summary>
        /// Paired with UnregisterPlotModelEvents in Dispose.
        /// </summary>
        private void RegisterPlotModelEvents(WaveformPlotModel waveformPlotModel)
        {
            waveformPlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
        }

        private void UnregisterPlotModelEvents(WaveformPlotModel waveformPlotModel)
        {
            waveformPlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
        }

        /// <summary>
        /// Only series that implement IBaselineSeries raise baseline-data changes; for other series
        /// this does nothing.
        /// </summary>
        private void RegisterSeriesEvents()
        {
            if (_series is IBaselineSeries baselineSeries)
            {
                baselineSeries.BaselineDataChanged += OnPlotModelBaselineDataChanged;
            }
        }

        /// <summary>
        /// Mirrors RegisterSeriesEvents with the same type test, so removal matches the earlier
        /// subscription.
        /// </summary>
        private void UnregisterSeriesEvents()
        {
            if (_series is IBaselineSeries baselineSeries)
            {
                baselineSeries.BaselineDataChanged -= OnPlotModelBaselineDataChanged;
            }
        }

        /// <summary>
        /// Builds the X part of a cursor reading according to the plot's X dimension: pole number,
        /// float value shifted by the plot's waveform offset, or date-time.
        /// </summary>
        private string GetXText(double index, IndexMode indexMode)
        {
            var waveformPlotModel = (WaveformPlotModel) PlotLegend.Plot.PlotViewModel.PlotModel;
            var dimension = _series[waveformPlotModel.XDimensionType];
            var baseDimension = _series[waveformPlotModel.BaseDimensionType];
            if (dimension != null)
            {
                if (dimension.DimensionType.Equals(SeriesDimensionType.Pole))
                {
                    // Special handling for revolutions index
                    var s = _series.GetValue(index, dimension, out float v);
                    if (s)
                    {
                        // Check if value corresponds to a valid pole number; round it to the last valid pole number otherwise
                        if (_series.SeriesConfiguration is ISeriesConfigurationWithPole configWithPole)
                        {
                            if (v > configWithPole.PoleCount)
                            {
                                v = configWithPole.PoleCount;
                            }
                        }
                    }

                    // A failed read is reported only after the clamping block, which runs solely
                    // on success.
                    if (!s)
                    {
                        return Resources.PlotLegend_NotAvailable;
                    }

                    return string.Format(POLE_NUMBER_FORMAT, v);
                }

                if (dimension is ISeriesDimensionFloat dimensionFloat)
                {
                    // The offset is negated before being passed in, so the shown X value is
                    // shifted to match the plot's offset axis.
                    var offset = waveformPlotModel.GetWaveformXOffset(dimension.DimensionType, dimensionFloat.Unit, out _);
                    return SeriesTextHelper.GetFloatValueText(_series, index, indexMode, dimensionFloat, baseDimension, ChartSeriesBaselineMode.Measure,
                        false, true, false, false, AxisDisplayScale.Linear, -offset);
                }

                if (dimension is ISeriesDimensionDateTime)
                {
                    // Date-time X values are read from the series' Time dimension and not from the
                    // X dimension lookup.
                    var timeDimension = (ISeriesDimensionDateTime) _series[SeriesDimensionType.Time];
                    return GetDateTimeValueText(index, indexMode, timeDimension);
                }
            }

            return Resources.PlotLegend_NotAvailable;
        }

        /// <summary>
        /// Formats the date-time at the index with the index-mode marking, or "not available" if
        /// the read fails.
        /// </summary>
        private string GetDateTimeValueText(double index, IndexMode indexMode, ISeriesDimensionDateTime dimension)
        {
            if (_series.GetValue(index, dimension, out DateTime valueDateTime))
            {
                return SeriesTextHelper.GetDateTimeText(valueDateTime, indexMode);
            }

            return Resources.PlotLegend_NotAvailable;
        }

        /// <summary>
        /// Formats the amplitude at the cursor index on a linear scale with no offset and without
        /// slow-roll compensation. It needs the plot's base dimension on the series, and gives "not
        /// available" without it.
        /// </summary>
        private string GetYText(double index, IndexMode indexMode)
        {
            var waveformPlotModel = (WaveformPlotModel) PlotLegend.Plot.PlotViewModel.PlotModel;
            var baselineMode = waveformPlotModel.BaselineMode.Equals(ch.AlraBex.Lantaria.Client.Plot.BaselineMode.Overlaid) &&
                               waveformPlotModel.SupportsBaseline
                ? ChartSeriesBaselineMode.Baseline
                : ChartSeriesBaselineMode.Measure;
            // Throws if the Amplitude dimension is not a float dimension.
            var amplitudeDimension = (ISeriesDimensionFloat) _series[SeriesDimensionType.Amplitude];

            if (_series.IsDimensionSupported(waveformPlotModel.BaseDimensionType))
            {
                var baseDimension = _series[waveformPlotModel.BaseDimensionType];
                return SeriesTextHelper.GetFloatValueText(_series, index, indexMode, amplitudeDimension, baseDimension,
                    baselineMode, false, true, false, false, AxisDisplayScale.Linear, 0);
            }

            return Resources.PlotLegend_NotAvailable;
        }

        /// <summary>
        /// Empty string when the series is not a waveform series or reports no bandwidth.
        /// </summary>
        private string GetBandwidthString()
        {
            if (_series is IWaveformSeries waveformSeries && waveformSeries.Bandwidth != null)
            {
                return SeriesTextHelper.GetFloatValueText(waveformSeries.Bandwidth, BANDWIDTH_DECIMALS);
            }

            return string.Empty;
        }

        /// <summary>
        /// A series that is not a waveform series reports 0 samples.
        /// </summary>
        private int GetSamples()
        {
            if (_series is IWaveformSeries waveformSeries)
            {
                return waveformSeries.Samples;
            }

            return 0;
        }

        /// <summary>
        /// A baseline-mode switch changes which values GetYText and the cursor differences read, so
        /// every property is refreshed.
        /// </summary>
        private void OnPlotModelBaselineModeChanged(object sender, EventArgs args)
        {
            NotifyAllPropertiesChanged();
        }

        /// <summary>
        /// New baseline data can change displayed baseline values, so every property is refreshed.
        /// </summary>
        private void OnPlotModelBaselineDataChanged(object sender, EventArgs args)
        {
            NotifyAllPropertiesChanged();
        }

        #endregion
    }
}
