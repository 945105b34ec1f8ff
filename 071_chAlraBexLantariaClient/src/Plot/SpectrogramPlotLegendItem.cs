/*
 * Builds the legend row for a spectrogram (waterfall cascade) series, holding the "Lines",
 * "Resolution", "Window" and "Ref. level" columns plus the timestamp, rotation speed and main
 * cursor texts. Nearly every value starts from the plot's data cursor: if it is a
 * SingleDataCursor2Indexes, the cursor gives two fractional indexes and their modes for the
 * series, and the modes are combined. When the combined mode hits data and the series has at least
 * two spectra, a time is read from the series' time dimension at those indexes, and the series is
 * asked for the lines, window or resolution at that time. The four column values are cached in
 * fields and recomputed only when NotifyAllPropertiesChanged runs with UpdateEnabled set.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using System;
using System.Linq;
using static ch.AlraBex.Lantaria.Client.Plot.DataCursor.SingleDataCursor2Indexes;
using static ch.AlraBex.Lantaria.Client.Series.WaterfallCascadeSeries;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class SpectrogramPlotLegendItem : StandardPlotLegendItem
    {
        /// <summary>
        /// Column keys matched by GetValueForColumn; a key not in this set makes it throw.
        /// </summary>
        public const string LEGEND_ITEM_COLUMN_NAME_LINES = "Lines";
        public const string LEGEND_ITEM_COLUMN_NAME_RESOLUTION = "Resolution";
        public const string LEGEND_ITEM_COLUMN_NAME_WINDOW = "Window";
        public const string LEGEND_ITEM_COLUMN_NAME_REFERENCE_LEVEL = "Ref. level";

        private readonly WaterfallCascadeSeries _series;
        private readonly SpectrogramPlotModel _plotModel;
        /// <summary>
        /// Cached column values, written only in NotifyAllPropertiesChanged and read back unchanged
        /// by GetValueForColumn.
        /// </summary>
        private int _lines;
        private string _resolutionInfo;
        private string _windowInfo;
        private string _referenceLevelInfo;


        public SpectrogramPlotLegendItem(PlotLegend plotLegend, WaterfallCascadeSeries series)
            : base(plotLegend, series)
        {

            _series = series;
            // The "as" cast yields null when the plot model is not a SpectrogramPlotModel; every
            // cursor lookup below reads DataCursor from this field.
            _plotModel = plotLegend.Plot.PlotViewModel.PlotModel as SpectrogramPlotModel;


            CheckErrors();
        }


        /// <summary>
        /// Returns the cached value for a legend column, so a read shows the state of the last
        /// refresh rather than the current cursor position.
        /// </summary>
        public override object GetValueForColumn(string columnName)
        {
            if (columnName == LEGEND_ITEM_COLUMN_NAME_LINES)
            {
                return _lines;
            }
            else if (columnName == LEGEND_ITEM_COLUMN_NAME_RESOLUTION)
            {
                return _resolutionInfo;
            }
            else if (columnName == LEGEND_ITEM_COLUMN_NAME_WINDOW)
            {
                return _windowInfo;
            }
            else if (columnName == LEGEND_ITEM_COLUMN_NAME_REFERENCE_LEVEL)
            {
                return _referenceLevelInfo;
            }
            else
            {
                throw new NotSupportedException("Column name not supported: " + columnName);
            }
        }


        /// <summary>
        /// For a time X dimension the text is requested in revolutions per minute; for any other X
        /// dimension the base overload gets null as the unit.
        /// </summary>
        protected override string GetRotationSpeed()
        {
            if (!Equals(_plotModel.XDimensionType, SeriesDimensionType.Time))
            {
                return GetRotationSpeed(null);
            }

            return GetRotationSpeed(SystemUnitsProvider.Units.RevolutionPerMinute);
        }


        protected override string GetTimestamp()
        {
            // Without a two-index cursor the timestamp is the series' whole time range instead of
            // a single cursor time.
            SingleDataCursor2Indexes singleDataCursor = _plotModel.DataCursor as SingleDataCursor2Indexes;

            if (singleDataCursor == null)
            {
                Range<DateTime> timeRange = _series.TimeRange;

                // A null or invalid range shows "not available", not "no data".
                if (timeRange == null || !timeRange.IsValid)
                {
                    return Resources.PlotLegend_NotAvailable;
                }

                return SeriesTextHelper.GetTimeRangeText(
                    timeRange.Min,
                    timeRange.Max,
                    false);
            }

            singleDataCursor.GetIndexesForSeries(_series, out double index1, out IndexMode indexMode1, out double index2, out IndexMode indexMode2);

            // The two index modes are reduced to one mode, and that single mode picks the branch
            // below.
            IndexMode indexModeCombined = indexMode1.GetCombinedIndexMode(indexMode2);

            switch (indexModeCombined)
            {
                case IndexMode.OutOfRange:
                    return Resources.PlotLegend_NoData;

                case IndexMode.OnDataPoint:
                case IndexMode.BetweenTwoPoints:
                    return GetTimestampText(
                        index1,
                        index2,
                        indexMode1,
                        indexMode2);

                default:
                    // Any IndexMode value added later must get a case here, or building the legend
                    // text throws.
                    throw new NotSupportedException($"{nameof(IndexMode)} {indexModeCombined} not supported");
            }
        }


        protected override string GetMainCursorInfo()
        {
            SingleDataCursor2Indexes singleDataCursor = _plotModel.DataCursor as SingleDataCursor2Indexes;

            if (singleDataCursor == null)
            {
                // With no two-index cursor the main cursor column is left blank.
                return string.Empty;
            }

            singleDataCursor.GetIndexesForSeries(_series, out double index1, out IndexMode indexMode1, out double index2, out IndexMode indexMode2);

            IndexMode indexModeCombined = indexMode1.GetCombinedIndexMode(indexMode2);

            // A series with zero or one spectrum shows "no data", whatever the cursor position.
            if (_series.SpectraCount < 2)
            {
                return Resources.PlotLegend_NoDataMainCursor;
            }

            switch (indexModeCombined)
            {
                case IndexMode.OutOfRange:
                    return Resources.PlotLegend_NoDataMainCursor;

                case IndexMode.OnDataPoint:
                    // Gives "amplitude @ x" text, for example "0.5 mm/s @ <time>" when the X text
                    // comes from a time dimension.
                    return $"{GetYText(index1, index2, indexMode1, indexMode2)} @ {GetXText(index1, index2, indexMode1, indexMode2)}";

                case IndexMode.BetweenTwoPoints:
                    // The same text wrapped in parentheses, so a value lying between two spectra
                    // looks different from one read on a data point.
                    return $"({GetYText(index1, index2, indexMode1, indexMode2)} @ {GetXText(index1, index2, indexMode1, indexMode2)})";

                default:
                    throw new NotSupportedException($"{nameof(IndexMode)} {indexModeCombined} not supported");
            }
        }


        /// <summary>
        /// Spectrogram legends show no delta cursor or cursor-difference columns, so these three
        /// overrides return empty text.
        /// </summary>
        protected override string GetDeltaCursorInfo()
        {
            return string.Empty;
        }


        protected override string GetCursorDiffAmplitude()
        {
            return string.Empty;
        }


        protected override string GetCursorDiffBase()
        {
            return string.Empty;
        }


        /// <summary>
        /// Refreshes the cached column values before the base raises its notifications, so
        /// listeners read the new values; when UpdateEnabled is false the old values stay and are
        /// notified again.
        /// </summary>
        protected override void NotifyAllPropertiesChanged()
        {
            if (UpdateEnabled)
            {
                _lines = GetLines();
                _resolutionInfo = GetResolutionInfo();
                _windowInfo = GetWindowInfo();
                _referenceLevelInfo = PlotLegendHelper.GetDecibelReferenceLevelInfo(_series);
            }

            base.NotifyAllPropertiesChanged();
        }


        private string GetXText(
            double index1,
            double index2,
            IndexMode indexMode1,
            IndexMode indexMode2)
        {

            // The legend's X text uses the 3D model's Z dimension type, and goes through GetText,
            // which formats Time as a timestamp and any other type as a float value.
            Cartesian3DPlotModel plotModel = (Cartesian3DPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;


            return GetText(index1, index2, indexMode1, indexMode2, plotModel.ZDimensionType, false);
        }


        /// <summary>
        /// Formats the amplitude at the cursor with the decibel mode and display scale of the value
        /// axis bound to this series' amplitude dimension.
        /// </summary>
        private string GetYText(
            double index1,
            double index2,
            IndexMode indexMode1,
            IndexMode indexMode2)
        {
            SpectrogramPlotModel plotModel = (SpectrogramPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
            ISeriesDimensionFloat amplitudeDimension = (ISeriesDimensionFloat)_series[SeriesDimensionType.Amplitude];

            // Searches every active axis system element for 3D axis systems, their surfaces
            // drawing this series, and the surface value dimension over the series' amplitude
            // dimension; SingleOrDefault throws if more than one matches.
            SurfaceValueDimension surfaceValueDimension = plotModel
                .ActiveAxisSystemElements
                .SelectMany(ase => ase.AxisSystems)
                .OfType<Cartesian3DAxisSystem>()
                .SelectMany(a => a.Surfaces)
                .Where(s => s.Series.Equals(_series))
                .SelectMany(s => s.Dimensions)
                .OfType<SurfaceValueDimension>()
                .SingleOrDefault(d => d.SeriesDimensionFloat.Equals(amplitudeDimension));

            // If no matching surface dimension exists, or it has no value axis, the amplitude
            // cannot be formatted and "not available" is shown.
            if (surfaceValueDimension?.ValueAxis != null)
            {

                return GetText(
                    index1,
                    index2,
                    indexMode1,
                    indexMode2,
                    SeriesDimensionType.Amplitude,
                    true,
                    surfaceValueDimension.ValueMode == ValueMode.Decibels || surfaceValueDimension.ValueMode == ValueMode.Decibels,
                    surfaceValueDimension.ValueAxis.AxisDisplayScale);
            }
            else
            {
                return Resources.PlotLegend_NotAvailable;
            }
        }


        /// <summary>
        /// Dispatches on the dimension type: Time is rendered as a timestamp, and any other type is
        /// cast to a float dimension of the series and formatted with the given rectifier, decibel
        /// and scale options.
        /// </summary>
        private string GetText(
            double index1,
            double index2,
            IndexMode indexMode1,
            IndexMode indexMode2,
            SeriesDimensionType seriesDimensionType,
            bool displayRectifier,
            bool useDecibels = false,
            AxisDisplayScale axisDisplayScale = default)
        {

            // The float branch casts the series dimension to ISeriesDimensionFloat, so a non-time
            // dimension type passed here must be a float dimension in this series.
            if (!Equals(seriesDimensionType, SeriesDimensionType.Time))
            {
                return SeriesTextHelper.GetFloatValueText(
                    _series,
                    index1,
                    indexMode1,
                    index2,
                    indexMode2,
                    (ISeriesDimensionFloat)_series[seriesDimensionType],
                    true,
                    displayRectifier,
                    useDecibels,
                    axisDisplayScale);
            }
            else
            {
                return GetTimestampText(
                        index1,
                        index2,
                        indexMode1,
                        indexMode2);
            }
        }


        /// <summary>
        /// Turns the cursor indexes into a time on the series' time dimension and formats it.
        /// </summary>
        private string GetTimestampText(
            double index1,
            double index2,
            IndexMode indexMode1,
            IndexMode indexMode2)
        {
            // Either index being out of range, or the series having fewer than two spectra, counts
            // as no data; the same guard is repeated in the lines, window and resolution helpers.
            if (indexMode1 == IndexMode.OutOfRange
                || indexMode2 == IndexMode.OutOfRange
                || _series.SpectraCount < 2)
            {
                //No data
                return Resources.PlotLegend_NoData;
            }

            ISeriesDimensionDateTime timeDimension = (ISeriesDimensionDateTime)_series[SeriesDimensionType.Time];

            // GetValue reads the time at the two indexes and reports failure through its return
            // value; failure shows "not available", while the guard above shows "no data".
            if (_series.GetValue(index1, index2, timeDimension, out DateTime time))
            {
                return time.GetDateTimeText();
            }
            else
            {
                //No data
                return Resources.PlotLegend_NotAvailable;
            }
        }


        /// <summary>
        /// Number of lines at the cursor time; 0 stands for every no-data case, so a real 0 and
        /// missing data look the same in the column.
        /// </summary>
        private int GetLines()
        {
            SingleDataCursor2Indexes singleDataCursor = _plotModel.DataCursor as SingleDataCursor2Indexes;

            if (singleDataCursor == null)
            {
                return 0;
            }

            singleDataCursor.GetIndexesForSeries(_series, out double index1, out IndexMode indexMode1, out double index2, out IndexMode indexMode2);

            IndexMode indexModeCombined = indexMode1.GetCombinedIndexMode(indexMode2);

            switch (indexModeCombined)
            {
                case IndexMode.OutOfRange:
                    return 0;

                case IndexMode.OnDataPoint:
                case IndexMode.BetweenTwoPoints:
                    return GetLines(
                        index1,
                        index2,
                        indexMode1,
                        indexMode2);

                default:
                    throw new NotSupportedException($"{nameof(IndexMode)} {indexModeCombined} not supported");
            }
        }


        private int GetLines(
            double index1,
            double index2,
            IndexMode indexMode1,
            IndexMode indexMode2)
        {
            if (indexMode1 == IndexMode.OutOfRange
                || indexMode2 == IndexMode.OutOfRange
                || _series.SpectraCount < 2)
            {
                //No data
                return 0;
            }

            // The lines count is looked up by the time at the cursor, not by the indexes, so the
            // series resolves which spectrum that time belongs to.
            ISeriesDimensionDateTime timeDimension = (ISeriesDimensionDateTime)_series[SeriesDimensionType.Time];

            if (_series.GetValue(index1, index2, timeDimension, out DateTime time))
            {
                return _series.GetLines(time);
            }
            else
            {
                //No data
                return 0;
            }
        }


        /// <summary>
        /// Window type text for the spectrum at the cursor; without a two-index cursor it is "not
        /// available", and with one that misses data it is "no data".
        /// </summary>
        private string GetWindowInfo()
        {
            SingleDataCursor2Indexes singleDataCursor = _plotModel.DataCursor as SingleDataCursor2Indexes;

            if (singleDataCursor == null)
            {
                return Resources.PlotLegend_NotAvailable;
            }

            singleDataCursor.GetIndexesForSeries(_series, out double index1, out IndexMode indexMode1, out double index2, out IndexMode indexMode2);

            IndexMode indexModeCombined = indexMode1.GetCombinedIndexMode(indexMode2);

            switch (indexModeCombined)
            {
                case IndexMode.OutOfRange:
                    return Resources.PlotLegend_NoData;

                case IndexMode.OnDataPoint:
                case IndexMode.BetweenTwoPoints:
                    return GetWindowInfo(
                        index1,
                        index2,
                        indexMode1,
                        indexMode2);

                default:
                    throw new NotSupportedException($"{nameof(IndexMode)} {indexModeCombined} not supported");
            }
        }


        private string GetWindowInfo(
            double index1,
            double index2,
            IndexMode indexMode1,
            IndexMode indexMode2)
        {
            if (indexMode1 == IndexMode.OutOfRange
                || indexMode2 == IndexMode.OutOfRange
                || _series.SpectraCount < 2)
            {
                //No data
                return Resources.PlotLegend_NoData;
            }

            ISeriesDimensionDateTime timeDimension = (ISeriesDimensionDateTime)_series[SeriesDimensionType.Time];

            if (_series.GetValue(index1, index2, timeDimension, out DateTime time))
            {
                // The series describes the window used for the spectrum at this time.
                return _series.GetWindowTypeInfo(time);
            }
            else
            {
                //No data
                return Resources.PlotLegend_NoData;
            }
        }


        /// <summary>
        /// Formats the spectral resolution at the cursor in the unit of the plot's base dimension,
        /// with decimal places fitted to that dimension's display range.
        /// </summary>
        private string GetResolutionInfo()
        {
            // This check passes with one spectrum, but the inner GetResolution then returns null
            // for SpectraCount below 2, so a single spectrum still ends up as "no data".
            if (_series != null && _series.SpectraCount > 0)
            {
                SpectrogramPlotModel plotModel = (SpectrogramPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
                ISeriesDimensionFloat seriesDimensionFloat = (ISeriesDimensionFloat)_series[plotModel.BaseDimensionType];

                PhysicalValue resolution;

                // The base dimension picks the sampling mode: Frequency uses fixed-frequency
                // resolution, Orders uses order-tracked resolution, and any other base dimension
                // throws.
                if (seriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    resolution = GetResolution(SamplingMode.FixedFrequency);
                }
                else if (seriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    resolution = GetResolution(SamplingMode.OrderTracked);
                }
                else
                {
                    throw new NotSupportedException($"{nameof(SeriesDimensionType)} not supported");
                }

                if (resolution == null)
                {
                    return Resources.PlotLegend_NoData;
                }

                // The display range is taken in the dimension's current unit, rectifier and angle
                // convention, so the decimal count matches how the axis shows values.
                FloatRange displayRange = seriesDimensionFloat.GetFullDisplayRange(
                    seriesDimensionFloat.Unit,
                    seriesDimensionFloat.Rectifier,
                    seriesDimensionFloat.AngleConvention);

                // When the display range is missing or invalid, two decimal places are used.
                int decimalPlaces = displayRange != null && displayRange.IsValid
                    ? CalculationHelper.CalculateDecimalCount(displayRange.Min, displayRange.Max)
                    : 2;

                // The resolution is converted into the dimension's unit before formatting, so for
                // example a frequency resolution is shown in whatever frequency unit the dimension
                // uses.
                return ValueTextHelper.GetValueAndUnitText(
                    resolution.ConvertTo(seriesDimensionFloat.Unit).Value,
                    seriesDimensionFloat.Unit,
                    decimalPlaces);
            }
            else
            {
                return Resources.PlotLegend_NoData;
            }
        }


        /// <summary>
        /// Gives the resolution at the cursor position for the given sampling mode; null means no
        /// two-index cursor, cursor out of range, too few spectra, or no time at the indexes.
        /// </summary>
        private PhysicalValue GetResolution(SamplingMode samplingMode)
        {
            SingleDataCursor2Indexes singleDataCursor = _plotModel.DataCursor as SingleDataCursor2Indexes;

            if (singleDataCursor == null)
            {
                return null;
            }

            singleDataCursor.GetIndexesForSeries(_series, out double index1, out IndexMode indexMode1, out double index2, out IndexMode indexMode2);

            IndexMode indexModeCombined = indexMode1.GetCombinedIndexMode(indexMode2);

            switch (indexModeCombined)
            {
                case IndexMode.OutOfRange:
                    return null;

                case IndexMode.OnDataPoint:
                case IndexMode.BetweenTwoPoints:
                    return GetResolution(index1, index2, indexMode1, indexMode2, samplingMode);

                default:
                    throw new NotSupportedException($"{nameof(IndexMode)} {indexModeCombined} not supported");
            }
        }


        private PhysicalValue GetResolution(
            double index1,
            double index2,
            IndexMode indexMode1,
            IndexMode indexMode2,
            SamplingMode samplingMode)
        {
            // Needs at least two spectra and both indexes in range before reading a time.
            if (indexMode1 == IndexMode.OutOfRange
                || indexMode2 == IndexMode.OutOfRange
                || _series.SpectraCount < 2)
            {
                return null;
            }

            ISeriesDimensionDateTime timeDimension = (ISeriesDimensionDateTime)_series[SeriesDimensionType.Time];

            if (_series.GetValue(index1, index2, timeDimension, out DateTime time))
            {
                // The series gives the resolution for the spectrum at this time under the
                // requested sampling mode; a null it returns also ends up as "no data" in the
                // caller.
                return _series.GetResolution(samplingMode, time);
            }

            return null;
        }
    }
}
