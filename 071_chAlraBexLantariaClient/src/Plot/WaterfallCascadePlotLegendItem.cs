/*
 * Builds the legend row for one series by turning the plot's data cursor position into text and
 * numbers for the legend columns. Most values follow one path: if the plot's cursor is a
 * SingleDataCursor2Indexes, it is asked for two indexes and their modes for this series, the two
 * modes are combined, and the combined mode selects either a no-data result or a lookup through
 * the series at the time value under the cursor. Lines, resolution, window and reference level are
 * computed only in NotifyAllPropertiesChanged while UpdateEnabled is set, and GetValueForColumn
 * returns those cached values. Delta-cursor and cursor-difference texts are always empty here.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;

namespace ch.AlraBex.Lantaria.Client.Plot {

    public class WaterfallCascadePlotLegendItem : StandardPlotLegendItem {

        /// <summary>
        /// Column keys matched by GetValueForColumn; any other column name makes it throw
        /// NotSupportedException.
        /// </summary>
        public const string LEGEND_ITEM_COLUMN_NAME_LINES = @"Lines";
        public const string LEGEND_ITEM_COLUMN_NAME_RESOLUTION = @"Resolution";
        public const string LEGEND_ITEM_COLUMN_NAME_WINDOW = @"Window";
        public const string LEGEND_ITEM_COLUMN_NAME_REFERENCE_LEVEL = @"Ref. level";

        /// <summary>
        /// Kept with its concrete type so SpectraCount, TimeRange, GetLines, GetWindowTypeInfo and
        /// GetResolution can be called without casting.
        /// </summary>
        private readonly WaterfallCascadeSeries _series;
        /// <summary>
        /// Read once in the constructor with an as-cast, so it is null when the plot's model is of
        /// another type; GetRotationSpeed, GetLines, GetWindowInfo and GetResolution use it, while
        /// the other methods read the model again on each call.
        /// </summary>
        private readonly WaterfallCascadePlotModel _plotModel;

        // cache
        private int _lines;
        /// <summary>
        /// Together with _lines these hold the values last computed in NotifyAllPropertiesChanged;
        /// before the first refresh with UpdateEnabled set they keep their defaults, 0 and null.
        /// </summary>
        private string _resolutionInfo;
        private string _windowInfo;
        private string _referenceLevelInfo;

        /// <summary>
        /// The plot model is reached through PlotLegend after the base constructor has run, and
        /// CheckErrors is called only after both fields are assigned.
        /// </summary>
        public WaterfallCascadePlotLegendItem(PlotLegend plotLegend, WaterfallCascadeSeries series)
            : base(plotLegend, series) {
            _series = series;
            _plotModel = PlotLegend.Plot.PlotViewModel.PlotModel as WaterfallCascadePlotModel;
            CheckErrors();
        }

        /// <summary>
        /// Returns cached values only and computes nothing, so the result is only as current as the
        /// last refresh; the Lines column yields a boxed int, the others strings.
        /// </summary>
        public override object GetValueForColumn(string columnName) {
            switch (columnName) {
                case LEGEND_ITEM_COLUMN_NAME_LINES:
                    return _lines;
                case LEGEND_ITEM_COLUMN_NAME_RESOLUTION:
                    return _resolutionInfo;
                case LEGEND_ITEM_COLUMN_NAME_WINDOW:
                    return _windowInfo;
                case LEGEND_ITEM_COLUMN_NAME_REFERENCE_LEVEL:
                    return _referenceLevelInfo;
                default:
                    throw new NotSupportedException(@"Column not supported: " + columnName);
            }
        }

        /// <summary>
        /// The revolutions-per-minute unit is passed only when the plot's X dimension is Time; for
        /// any other X dimension the base overload receives null.
        /// </summary>
        protected override string GetRotationSpeed() {
            var rotationSpeedUnit = Equals(_plotModel.XDimensionType, SeriesDimensionType.Time)
                ? SystemUnitsProvider.Units.RevolutionPerMinute
                : null;

            return GetRotationSpeed(rotationSpeedUnit);
        }

        /// <summary>
        /// Without a two-index cursor, the whole time range of the series is shown as a range, or
        /// the not-available text when that range is null or invalid. With such a cursor,
        /// OutOfRange gives the no-data text, OnDataPoint the exact timestamp, and BetweenTwoPoints
        /// the same timestamp wrapped as "~ text ~".
        /// </summary>
        protected override string GetTimestamp() {
            var plotModel = PlotLegend.Plot.PlotViewModel.PlotModel as WaterfallCascadePlotModel;
            if (!(plotModel.DataCursor is SingleDataCursor2Indexes dataCursor)) {
                var timeRange = _series.TimeRange;
                if (timeRange == null || !timeRange.IsValid) {
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_NotAvailable;
                }
                return SeriesTextHelper.GetTimeRangeText(timeRange.Min, timeRange.Max, false);
            }

            // Each index comes with its own mode, and GetCombinedIndexMode reduces the pair to the
            // single mode that picks the branch below.
            dataCursor.GetIndexesForSeries(_series, out var index1, out var indexMode1, out var index2, out var indexMode2);
            var indexMode = indexMode1.GetCombinedIndexMode(indexMode2);
            switch (indexMode) {
                case IndexMode.OutOfRange:
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_NoData;
                case IndexMode.OnDataPoint:
                    return GetTimestampText(index1, index2, indexMode1, indexMode2);
                case IndexMode.BetweenTwoPoints:
                    return @"~ " + GetTimestampText(index1, index2, indexMode1, indexMode2) + @" ~";
                default:
                    throw new NotSupportedException(@"IndexMode not supported: " + indexMode);
            }
        }

        /// <summary>
        /// Shows the amplitude text, then " 1 ", then the X text, wrapped in tildes when the cursor
        /// lies between two points; the result is empty when the cursor is not a
        /// SingleDataCursor2Indexes.
        /// </summary>
        protected override string GetMainCursorInfo() {
            var plotModel = PlotLegend.Plot.PlotViewModel.PlotModel as WaterfallCascadePlotModel;
            if (!(plotModel.DataCursor is SingleDataCursor2Indexes dataCursor))
                return string.Empty;

            dataCursor.GetIndexesForSeries(_series, out var index1, out var indexMode1, out var index2, out var indexMode2);
            var indexMode = indexMode1.GetCombinedIndexMode(indexMode2);
            switch (indexMode) {
                case IndexMode.OutOfRange:
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_NoDataMainCursor;
                case IndexMode.OnDataPoint:
                    return GetYText(index1, index2, indexMode1, indexMode2) + @" 1 " + GetXText(index1, index2, indexMode1, indexMode2);
                case IndexMode.BetweenTwoPoints:
                    return $@"~ {GetYText(index1, index2, indexMode1, indexMode2)} 1 {GetXText(index1, index2, indexMode1, indexMode2)} ~";
                default:
                    throw new NotSupportedException(@"IndexMode not supported: " + indexMode);
            }
        }

        /// <summary>
        /// This item shows no delta cursor or cursor differences, so these three overrides return
        /// empty strings.
        /// </summary>
        protected override string GetDeltaCursorInfo() {
            return string.Empty;
        }

        protected override string GetCursorDiffAmplitude() {
            return string.Empty;
        }

        protected override string GetCursorDiffBase() {
            return string.Empty;
        }

        /// <summary>
        /// The cached values are refreshed before the base method runs; when UpdateEnabled is false
        /// the old values are kept, but the base method is still called.
        /// </summary>
        protected override void NotifyAllPropertiesChanged() {
            if (UpdateEnabled) {
                _lines = GetLines();
                _resolutionInfo = GetResolutionInfo();
                _windowInfo = GetWindowInfo();
                _referenceLevelInfo = PlotLegendHelper.GetDecibelReferenceLevelInfo(_series);
            }
            base.NotifyAllPropertiesChanged();
        }

        /// <summary>
        /// X values are formatted in the plot's X dimension with no rectifier and the default
        /// linear scale.
        /// </summary>
        private string GetXText(double index1, double index2, IndexMode indexMode1, IndexMode indexMode2) {
            var plotModel = PlotLegend.Plot.PlotViewModel.PlotModel as WaterfallCascadePlotModel;
            return GetText(index1, index2, indexMode1, indexMode2, plotModel.XDimensionType, false);
        }

        /// <summary>
        /// Searches the active axis systems for curves that show this series and collects their
        /// value dimensions bound to the series' amplitude dimension. The first match supplies the
        /// value axis scale and the decibel choice; if there is no match or it has no value axis,
        /// the not-available text is returned.
        /// </summary>
        private string GetYText(double index1, double index2, IndexMode indexMode1, IndexMode indexMode2) {
            var plotModel = PlotLegend.Plot.PlotViewModel.PlotModel as WaterfallCascadePlotModel;
            var amplitudeDimension = _series[SeriesDimensionType.Amplitude];
            var curveValueDimens = plotModel.ActiveAxisSystemElements
                .SelectMany(ase => ase.AxisSystems)
                .SelectMany(a => a.Curves)
                .Where(c => c.Series.Equals(_series))
                .SelectMany(c => c.CurveDimensions)
                .OfType<CurveValueDimension>()
                .Where(d => d.SeriesDimensionFloat.Equals(amplitudeDimension));
            var first = curveValueDimens.Any() ? curveValueDimens.First() : null;
            return first?.ValueAxis != null
                ? GetText(index1, index2, indexMode1, indexMode2, SeriesDimensionType.Amplitude, true,
                    first.ValueMode == ValueMode.Decibels || first.ValueMode == ValueMode.Decibels,
                    first.ValueAxis.AxisDisplayScale)
                : global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_NotAvailable;
        }

        /// <summary>
        /// The dimension is cast directly to ISeriesDimensionFloat, so a dimension of another kind
        /// raises InvalidCastException instead of producing text.
        /// </summary>
        private string GetText(double index1, double index2, IndexMode indexMode1, IndexMode indexMode2,
            SeriesDimensionType seriesDimensionType, bool displayRectifier, bool useDecibels = false,
            AxisDisplayScale axisDisplayScale = AxisDisplayScale.Linear) {
            var dimension = (ISeriesDimensionFloat)_series[seriesDimensionType];
            return SeriesTextHelper.GetFloatValueText(_series, index1, indexMode1, index2, indexMode2, dimension, true,
                displayRectifier, useDecibels, axisDisplayScale);
        }

        /// <summary>
        /// Each mode is checked on its own, so either index being out of range gives the no-data
        /// text; otherwise a failed time lookup gives the not-available text.
        /// </summary>
        private string GetTimestampText(double index1, double index2, IndexMode indexMode1, IndexMode indexMode2) {
            if (indexMode1 == IndexMode.OutOfRange || indexMode2 == IndexMode.OutOfRange)
                return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_NoData;

            var dimension = _series[SeriesDimensionType.Time];
            return _series.GetValue(index1, index2, dimension, out DateTime value)
                ? value.GetDateTimeText()
                : global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_NotAvailable;
        }

        /// <summary>
        /// Returns 0 both when there is no two-index cursor and when the cursor is out of range.
        /// </summary>
        private int GetLines() {
            if (!(_plotModel.DataCursor is SingleDataCursor2Indexes dataCursor))
                return 0;

            dataCursor.GetIndexesForSeries(_series, out var index1, out var indexMode1, out var index2, out var indexMode2);
            var indexMode = indexMode1.GetCombinedIndexMode(indexMode2);
            switch (indexMode) {
                case IndexMode.OutOfRange:
                    return 0;
                case IndexMode.OnDataPoint:
                case IndexMode.BetweenTwoPoints:
                    return GetLines(index1, index2, indexMode1, indexMode2);
                default:
                    throw new NotSupportedException(@"IndexMode not supported: " + indexMode);
            }
        }

        /// <summary>
        /// At least two spectra are needed; with SpectraCount of 1, or a failed time lookup, the
        /// result is 0. Otherwise the time under the cursor is passed to the series' own GetLines.
        /// </summary>
        private int GetLines(double index1, double index2, IndexMode indexMode1, IndexMode indexMode2) {
            if (indexMode1 == IndexMode.OutOfRange || indexMode2 == IndexMode.OutOfRange ||
                _series.SpectraCount < 2) {
                return 0;
            }

            var timeDimension = _series[SeriesDimensionType.Time];
            if (_series.GetValue(index1, index2, timeDimension, out DateTime value)) {
                return _series.GetLines(value);
            }
            return 0;
        }

        /// <summary>
        /// No two-index cursor gives the not-available text, while an out-of-range cursor gives the
        /// no-data text.
        /// </summary>
        private string GetWindowInfo() {
            if (!(_plotModel.DataCursor is SingleDataCursor2Indexes dataCursor)) {
                return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_NotAvailable;
            }

            dataCursor.GetIndexesForSeries(_series, out var index1, out var indexMode1, out var index2, out var indexMode2);
            var indexMode = indexMode1.GetCombinedIndexMode(indexMode2);
            switch (indexMode) {
                case IndexMode.OutOfRange:
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_NoData;
                case IndexMode.OnDataPoint:
                case IndexMode.BetweenTwoPoints:
                    return GetWindowInfo(index1, index2, indexMode1, indexMode2);
                default:
                    throw new NotSupportedException(@"IndexMode not supported: " + indexMode);
            }
        }

        /// <summary>
        /// Uses the same guards as GetLines, but reports each failure with the no-data text; the
        /// window description comes from the series at the cursor's time.
        /// </summary>
        private string GetWindowInfo(double index1, double index2, IndexMode indexMode1, IndexMode indexMode2) {
            if (indexMode1 == IndexMode.OutOfRange || indexMode2 == IndexMode.OutOfRange ||
                _series.SpectraCount < 2) {
                return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_NoData;
            }
            var timeDimension = _series[SeriesDimensionType.Time];
            if (!_series.GetValue(index1, index2, timeDimension, out DateTime value))
                return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_NoData;

            return _series.GetWindowTypeInfo(value);
        }

        /// <summary>
        /// The sampling mode follows the X dimension: Frequency uses FixedFrequency, Orders uses
        /// OrderTracked, and any other type throws NotSupportedException. A series with no spectra
        /// returns the no-data text before the dimension is checked.
        /// </summary>
        private string GetResolutionInfo() {
            if (_series == null || _series.SpectraCount <= 0) {
                return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_NoData;
            }

            var plotModel = PlotLegend.Plot.PlotViewModel.PlotModel as WaterfallCascadePlotModel;
            var xDimension = _series[plotModel.XDimensionType] as ISeriesDimensionFloat;

            PhysicalValue resolution;
            if (xDimension.DimensionType.Equals(SeriesDimensionType.Frequency)) {
                resolution = GetResolution(SamplingMode.FixedFrequency);
            } else if (xDimension.DimensionType.Equals(SeriesDimensionType.Orders)) {
                resolution = GetResolution(SamplingMode.OrderTracked);
            } else {
                throw new NotSupportedException(@"DimensionType not supported");
            }

            if (resolution == null) {
                return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotLegend_NoData;
            }

            // The full display range, in the dimension's own unit, rectifier and angle convention,
            // decides how many decimals the resolution gets.
            var range = xDimension.GetFullDisplayRange(xDimension.Unit, xDimension.Rectifier,
                xDimension.AngleConvention);

            // get decimals
            var decimals = range != null && range.IsValid
                ? CalculationHelper.CalculateDecimalCount(range.Min, range.Max)
                : 2;

            // The resolution is converted to the X dimension's unit before formatting, so its text
            // matches the axis unit.
            return ValueTextHelper.GetValueAndUnitText(resolution.ConvertTo(xDimension.Unit).Value,
                xDimension.Unit, decimals);
        }

        /// <summary>
        /// Returns null, not a text, when there is no two-index cursor or it is out of range, and
        /// GetResolutionInfo turns that null into the no-data text.
        /// </summary>
        private PhysicalValue GetResolution(SamplingMode samplingMode) {
            if (!(_plotModel.DataCursor is SingleDataCursor2Indexes dataCursor)) {
                return null;
            }

            dataCursor.GetIndexesForSeries(_series, out var index1, out var indexMode1, out var index2, out var indexMode2);
            var indexMode = indexMode1.GetCombinedIndexMode(indexMode2);
            switch (indexMode) {
                case IndexMode.OutOfRange:
                    return null;
                case IndexMode.OnDataPoint:
                case IndexMode.BetweenTwoPoints:
                    return GetResolution(index1, index2, indexMode1, indexMode2, samplingMode);
                default:
                    throw new NotSupportedException(@"IndexMode not supported: " + indexMode);
            }
        }

        /// <summary>
        /// Same guards as GetLines: an out-of-range index, fewer than two spectra or a failed time
        /// lookup all give null.
        /// </summary>
        private PhysicalValue GetResolution(double index1, double index2, IndexMode indexMode1, IndexMode indexMode2,
            SamplingMode samplingMode) {
            if (indexMode1 == IndexMode.OutOfRange || indexMode2 == IndexMode.OutOfRange ||
                _series.SpectraCount < 2)
                return null;

            var timeDimension = _series[SeriesDimensionType.Time];
            return _series.GetValue(index1, index2, timeDimension, out DateTime value)
                ? _series.GetResolution(samplingMode, value)
                : null;
        }
    }

}
