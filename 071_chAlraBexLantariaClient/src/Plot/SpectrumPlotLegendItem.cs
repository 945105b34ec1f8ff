/*
 * Supplies the legend row for one series in a spectrum plot: column values for line count,
 * resolution, window and reference level, plus cursor readouts, timestamp, rotation speed and
 * amplitude statistics between cursors. The constructor subscribes to the spectrum plot model's
 * baseline-mode change and, for baseline series, to baseline data changes, and Dispose removes
 * both handlers. Each of these events calls NotifyAllPropertiesChanged, which, when updates are
 * enabled, recomputes the four cached column fields that GetValueForColumn later returns. Cursor
 * texts take indices from the plot's mirror data cursor and format amplitude, optional phase and
 * the X value through SeriesTextHelper, wrapping interpolated positions in "~".
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Units = ch.AlraBex.Lantaria.SystemUnitsProvider.Units;
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    ///     The Legend item belonging to a plot showing spectrum like data
    /// </summary>
    public class SpectrumPlotLegendItem : StandardPlotLegendItem
    {
        #region Constants

        /// <summary>
        /// Column keys accepted by GetValueForColumn; any other key makes it throw
        /// NotSupportedException rather than return null.
        /// </summary>
        public const string LEGEND_ITEM_COLUMN_NAME_LINES = "Lines";
        public const string LEGEND_ITEM_COLUMN_NAME_RESOLUTION = "Resolution";
        public const string LEGEND_ITEM_COLUMN_NAME_WINDOW = "Window";
        public const string LEGEND_ITEM_COLUMN_NAME_REFERENCE_LEVEL = "Ref. level";

        /// <summary>
        /// Placed in front of the X value in two-position readouts built by GetCursorText.
        /// </summary>
        private const char PLUS_MINUS_CHAR = '±';
        /// <summary>
        /// Separates the Y and X parts of a single-cursor readout and the amplitude and phase parts
        /// of a difference text.
        /// </summary>
        private const string DIMENSION_SEPARATOR = " | ";

        #endregion Constants

        #region Fields

        private readonly ISeries1Index _series; //Necessary to enable member access on interface member type ISeriesData in Plot level (DisplayBuffer)

        /// <summary>
        /// Cached column values written only by NotifyAllPropertiesChanged and read by
        /// GetValueForColumn; until the first refresh with updates enabled they keep their
        /// defaults, 0 for the line count and null for the texts.
        /// </summary>
        private int _lines;
        private string _resolutionInfo;
        private string _windowInfo;
        private string _referenceLevelInfo;

        #endregion Fields

        #region Properties

        /// <summary>
        ///     Gets a value indicating whether the plot legend supports
        ///     states <see cref="StandardPlotLegendItem.VALUE_PROP_AT_STATE_MAX" />,
        ///     <see cref="StandardPlotLegendItem.VALUE_PROP_AT_STATE_AVG" />
        ///     and <see cref="StandardPlotLegendItem.VALUE_PROP_AT_STATE_MIN" /> with values
        ///     belonging to position under cursor.
        /// </summary>
        protected override bool SupportsStatesAccordingToCursorPosition
        {
            // Returning false keeps the base class from showing max, average and min values taken
            // at the cursor position for this item.
            get { return false; }
        }

        #endregion Properties

        #region Construction and Destruction

        /// <summary>
        ///     Initializes a new instance of the <see cref="SpectrumPlotLegendItem"/> class.
        /// </summary>
        /// <param name="plotLegend">The plot legend.</param>
        /// <param name="series">The series.</param>
        public SpectrumPlotLegendItem(PlotLegend plotLegend, ISeries1Index series) : base(plotLegend, series)
        {
            _series = series;

            // The direct cast throws InvalidCastException when the legend's plot model is not a
            // SpectrumPlotModel, so this item can only be built for spectrum plots; the same cast
            // recurs in most methods below.
            RegisterSpectrumPlotModelEvents((SpectrumPlotModel) plotLegend.Plot.PlotViewModel.PlotModel);
            RegisterSeriesEvents();

            CheckErrors();
        }

        /// <summary>
        ///     Release resources of the plot legend item.
        /// </summary>
        public override void Dispose()
        {
            // The model handler is removed only when the legend and plot are non-null and the
            // model is a SpectrumPlotModel; the pattern match skips the call otherwise instead of
            // throwing.
            UnregisterSeriesEvents();

            if (PlotLegend?.Plot?.PlotViewModel.PlotModel is SpectrumPlotModel spectrumPlotModel)
                UnregisterSpectrumPlotModelEvents(spectrumPlotModel);

            // The base class is disposed after this class has detached its own handlers.
            base.Dispose();
        }

        #endregion Construction and Destruction

        #region StandardPlotLegendItem Overrides

        /// <summary>
        ///     Retrieves the value for the column under the specified key.
        /// </summary>
        /// <param name="columnName">The column key.</param>
        /// <returns>The values corresponding to the column.</returns>
        public override object GetValueForColumn(string columnName)
        {
            // Returns cached values only and computes nothing, so each result reflects the last
            // refresh done by NotifyAllPropertiesChanged.
            switch (columnName)
            {
                case LEGEND_ITEM_COLUMN_NAME_LINES:
                    return _lines;

                case LEGEND_ITEM_COLUMN_NAME_RESOLUTION:
                    return _resolutionInfo;

                case LEGEND_ITEM_COLUMN_NAME_WINDOW:
                    return _windowInfo;

                case LEGEND_ITEM_COLUMN_NAME_REFERENCE_LEVEL:
                    return _referenceLevelInfo;

                default:
                    throw new NotSupportedException("Column name not supported: " + columnName);
            }
        }

        /// <summary>
        ///     Gets the rotation speed.
        /// </summary>
        /// <returns>The rotation speed.</returns>
        protected override string GetRotationSpeed()
        {
            // A series without a float rotation speed dimension yields the not-available text.
            var deSpeed = _series[SeriesDimensionType.RotationSpeed] as ISeriesDimensionFloat;

            if (deSpeed == null)
                return Resources.PlotLegend_NotAvailable;

            var dimension = _series[PlotLegend.Plot.PlotViewModel.PlotModel.BaseDimensionType];

            // Formats the speed at index 0 as a data point, as a measured value without baseline
            // deviation, in revolutions per minute, so the legend shows the first sample's speed.
            return SeriesTextHelper.GetFloatValueText(_series,
                                                      0,
                                                      IndexMode.OnDataPoint,
                                                      deSpeed,
                                                      dimension,
                                                      ChartSeriesBaselineMode.Measure,
                                                      false,
                                                      Units.RevolutionPerMinute);
        }

        /// <summary>
        ///     Gets the timestamp.
        /// </summary>
        /// <returns>The timestamp.</returns>
        protected override string GetTimestamp()
        {
            // The peak-hold case is listed first, so a series implementing both interfaces shows
            // its peak-hold start and never reaches the plain timestamp case.
            switch (_series)
            {
                case ISpectrumPeakHoldSeries spectrumPeakHoldSeries :
                {
                    if (spectrumPeakHoldSeries.PeakHoldStart != null)
                        return string.Format(Resources.PlotLegend_PeakHoldStart,
                                             spectrumPeakHoldSeries.PeakHoldStart.Value.GetDateTimeText());

                    break;
                }
                case ISpectrumSeries spectrumSeries :
                {
                    if (spectrumSeries.Timestamp != null) return spectrumSeries.Timestamp.Value.GetDateTimeText();

                    break;
                }
            }

            // A null start or timestamp, or a series of any other type, ends with an empty string.
            return string.Empty;
        }

        /// <summary>
        ///     Gets the main cursor info.
        /// </summary>
        /// <returns>The main cursor info.</returns>
        protected override string GetMainCursorInfo()
        {
            // Series that are not spectra, or a cursor that is not a MirrorDataCursorBase, give
            // empty text.
            if (_series is not ISpectrumSeries spectrumSeries)
                return string.Empty;

            var mirrorDataCursorBase = ((SpectrumPlotModel) PlotLegend.Plot.PlotViewModel.PlotModel).DataCursor as MirrorDataCursorBase;

            if (mirrorDataCursorBase == null)
                return string.Empty;

            // In single-cursor mode the main readout comes from CursorB; in any other mode partial
            // spectra use CursorA and full spectra use the main left/right pair.
            if (mirrorDataCursorBase.DataCursorType.Equals(DataCursorType.SingleDataCursor))
            {
                if (!spectrumSeries.IsFullSpectrum)
                    return GetSpectrumCursorInfo(mirrorDataCursorBase, spectrumSeries, CursorsKey.CursorB);

                return GetFullSpectrumCursorInfo(mirrorDataCursorBase, spectrumSeries, CursorsKey.CursorB);
            }

            if (!spectrumSeries.IsFullSpectrum)
                return GetSpectrumCursorInfo(mirrorDataCursorBase, spectrumSeries, CursorsKey.CursorA);

            return GetFullSpectrumDualMainCursorInfo(mirrorDataCursorBase, spectrumSeries);
        }

        /// <summary>
        ///     Gets the delta cursor info.
        /// </summary>
        /// <returns>The delta cursor info.</returns>
        protected override string GetDeltaCursorInfo()
        {
            // Repeats the series and cursor checks so the private delta helper gets a typed mirror
            // cursor.
            if (!(_series is ISpectrumSeries spectrumSeries))
                return string.Empty;

            if (!(((SpectrumPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel).DataCursor is MirrorDataCursorBase mirrorDataCursorBase))
                return string.Empty;

            return GetSpectrumDeltaCursorInfo(mirrorDataCursorBase);
        }

        /// <summary>
        ///     Gets the cursor diff amplitude.
        /// </summary>
        /// <returns>The cursor diff amplitude.</returns>
        protected override string GetCursorDiffAmplitude()
        {
            if (!(_series is ISpectrumSeries spectrumSeries))
                return string.Empty;

            if (!(((SpectrumPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel).DataCursor is MirrorDataCursorBase mirrorDataCursorBase))
                return string.Empty;

            // Partial spectra compare only the right main and delta positions; full spectra
            // compare both the left and the right pairs.
            if (!spectrumSeries.IsFullSpectrum)
                return GetSpectrumDiffAmplitude(mirrorDataCursorBase, spectrumSeries);

            return GetFullSpectrumDiffAmplitude(mirrorDataCursorBase, spectrumSeries);
        }

        /// <summary>
        ///     Gets the cursor diff base.
        /// </summary>
        /// <returns>The cursor diff base.</returns>
        protected override string GetCursorDiffBase()
        {
            var spectrumPlotModel = (SpectrumPlotModel) PlotLegend.Plot.PlotViewModel.PlotModel;

            if (!(spectrumPlotModel.DataCursor is MirrorDataCursorBase mirrorDataCursorBase))
                return string.Empty;

            // The indices stay doubles here, so fractional positions between two points keep their
            // interpolated X values.
            var fixedIndexLeft  = mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorA, _series, out var indexModeLeft);
            var fixedIndexRight = mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorB, _series, out var indexModeRight);

            // Either cursor out of range for this series gives the no-data text before any value
            // is read.
            if (indexModeLeft == IndexMode.OutOfRange || indexModeRight == IndexMode.OutOfRange)
                return Resources.PlotLegend_NoData;

            var deFrequency = (ISeriesDimensionFloat)_series[spectrumPlotModel.XDimensionType];

            // The difference is right minus left, so it is negative when CursorB lies left of
            // CursorA; for example CursorA at 100 and CursorB at 250 give 150 in the X dimension's
            // unit.
            if (!_series.GetValue(fixedIndexLeft, deFrequency, out float valueLeft) || !_series.GetValue(fixedIndexRight, deFrequency, out float valueRight))
            {
                return Resources.PlotLegend_NotAvailable;
            }

            // The combined index mode of both cursors is passed on, so the text can mark a result
            // derived from an interpolated position.
            return SeriesTextHelper.GetFloatValueText(valueRight - valueLeft, deFrequency.Unit, deFrequency, indexModeLeft.GetCombinedIndexMode(indexModeRight), true, false, false, AxisDisplayScale.Linear);
        }

        /// <summary>
        ///     Notifies that all properties in the plot legend item have changed.
        /// </summary>
        protected override void NotifyAllPropertiesChanged()
        {
            // The cached columns are recomputed only while updates are enabled, but the base
            // notification runs in either case, so listeners may then read the previous values.
            if (UpdateEnabled)
            {
                _lines             = GetLines();
                _resolutionInfo    = GetResolutionInfo();
                _windowInfo        = GetWindowInfo();
                _referenceLevelInfo = PlotLegendHelper.GetDecibelReferenceLevelInfo(_series);
            }

            base.NotifyAllPropertiesChanged();
        }

        #endregion StandardPlotLegendItem Overrides

        #region Protected Methods

        /// <summary>
        /// Shared by the max, min and average getters: collects the amplitude at every integer
        /// index from CursorA through CursorB inclusive and formats operation applied to them; for
        /// example indices 10 and 13 give four samples.
        /// </summary>
        protected string ComputeValueBetweenCursors(Func<IEnumerable<float>, float> operation)
        {
            var spectrumPlotModel = (SpectrumPlotModel) PlotLegend.Plot.PlotViewModel.PlotModel;

            if (!(spectrumPlotModel.DataCursor is MirrorDataCursorBase mirrorDataCursorBase))
                return string.Empty;

            // The read operation brackets all series access, and the finally block ends it on the
            // early returns and on exceptions as well.
            _series.BeginReadOperation();
            try
            {
                // Casting to int truncates fractional positions, so a cursor at 10.7 starts or
                // ends the range at index 10.
                var fixedIndexLeft  = (int)mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorA, _series, out var indexModeLeft);
                var fixedIndexRight = (int)mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorB, _series, out var indexModeRight);

                if (indexModeLeft == IndexMode.OutOfRange || indexModeRight == IndexMode.OutOfRange)
                    return Resources.PlotLegend_NoData;

                // Deviation from the baseline is used only when the plot overlays baselines and
                // also supports them; otherwise raw measured values are used.
                var baselineMode = spectrumPlotModel.BaselineMode.Equals(BaselineMode.Overlaid) && spectrumPlotModel.SupportsBaseline
                                         ? ChartSeriesBaselineMode.Deviation
                                         : ChartSeriesBaselineMode.Measure;

                var dimension           = _series[spectrumPlotModel.BaseDimensionType];
                var primaryValueDimension = _series[SeriesDimensionType.Amplitude] as ISeriesDimensionFloat;

                if (primaryValueDimension == null)
                    return string.Empty;

                var sb = new System.Text.StringBuilder();

                var values = new List<float>();

                // When CursorB's index is below CursorA's the loop runs zero times and the method
                // returns the not-available text.
                for (var fixedIndex = fixedIndexLeft; fixedIndex <= fixedIndexRight; fixedIndex++)
                {
                    // A sample that cannot be read adds the not-available text to the output and
                    // is left out of the values passed to operation.
                    if (!_series.GetValueForBaselineMode(fixedIndex,
                                                         primaryValueDimension,
                                                         dimension,
                                                         baselineMode,
                                                         spectrumPlotModel.ApplySlowRollCompensation,
                                                         out var value))
                    {
                        sb.Append(Resources.PlotLegend_NotAvailable);
                    }
                    else
                    {
                        values.Add(value);
                    }
                }

                // This guard is needed because Max, Min and Average throw
                // InvalidOperationException on an empty sequence.
                if (values.Count == 0)
                    return Resources.PlotLegend_NotAvailable;

                sb.Append(SeriesTextHelper.GetFloatValueText(operation.Invoke(values), primaryValueDimension.Unit, primaryValueDimension, indexModeLeft.GetCombinedIndexMode(indexModeRight), true, true, false, AxisDisplayScale.Linear));

                return sb.ToString();
            }
            finally
            {
                _series.EndReadOperation();
            }
        }

        /// <summary>
        ///     Gets the max amplitude between cursors.
        /// </summary>
        /// <returns>The max amplitude between cursors.</returns>
        protected override string GetMaxAmplitudeBetweenCursors()
        {
            // The lambda gets a list that ComputeValueBetweenCursors has already checked to be
            // non-empty.
            return ComputeValueBetweenCursors(values => values.Max());
        }

        /// <summary>
        ///     Gets the min amplitude between cursors.
        /// </summary>
        /// <returns>The min amplitude between cursors.</returns>
        protected override string GetMinAmplitudeBetweenCursors()
        {
            // Same range and baseline rules as the maximum, with Min as the aggregate.
            return ComputeValueBetweenCursors(values => values.Min());
        }

        /// <summary>
        ///     Gets the avg amplitude between cursors.
        /// </summary>
        /// <returns>The avg amplitude between cursors.</returns>
        protected override string GetAverageAmplitudeBetweenCursors()
        {
            // Average takes the arithmetic mean of the readable samples only, so unreadable
            // indices do not count as zeros.
            return ComputeValueBetweenCursors(values => values.Average());
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Must be paired with UnregisterSpectrumPlotModelEvents; while the handler is attached the
        /// model's event holds a reference to this item.
        /// </summary>
        private void RegisterSpectrumPlotModelEvents(SpectrumPlotModel spectrumPlotModel)
        {
            spectrumPlotModel.BaselineModeChanged += OnSpectrumPlotModelBaselineModeChanged;
        }

        private void UnregisterSpectrumPlotModelEvents(SpectrumPlotModel spectrumPlotModel)
        {
            spectrumPlotModel.BaselineModeChanged -= OnSpectrumPlotModelBaselineModeChanged;
        }

        private void RegisterSeriesEvents()
        {
            // Only series implementing IBaselineSeries raise baseline data changes; other series
            // get no subscription, and UnregisterSeriesEvents applies the same test.
            if (_series is IBaselineSeries baselineSeries)
                baselineSeries.BaselineDataChanged += OnSeriesBaselineDataChanged;
        }

        private void UnregisterSeriesEvents()
        {
            if (_series is IBaselineSeries baselineSeries)
                baselineSeries.BaselineDataChanged -= OnSeriesBaselineDataChanged;
        }

        /// <summary>
        /// Formats the X value, in the plot's X dimension, at a possibly fractional index without
        /// baseline adjustment; the direct cast throws if that dimension is not a float dimension.
        /// </summary>
        private string GetXText(double index, IndexMode indexMode)
        {
            var spectrumPlotModel = (SpectrumPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
            var deFrequency       = (ISeriesDimensionFloat)_series[spectrumPlotModel.XDimensionType];
            var dimension         = _series[spectrumPlotModel.BaseDimensionType];

            return SeriesTextHelper.GetFloatValueText(_series, index, indexMode, deFrequency, dimension, ChartSeriesBaselineMode.Measure, false, true, false, false, AxisDisplayScale.Linear, 0f);
        }

        /// <summary>
        /// Builds the Y readout: amplitude at the index, then the phase when the plot shows phase
        /// and the series has a float phase dimension.
        /// </summary>
        private string GetYText(double index, IndexMode indexMode)
        {
            var spectrumPlotModel = (SpectrumPlotModel) PlotLegend.Plot.PlotViewModel.PlotModel;
            var baselineMode      = spectrumPlotModel.BaselineMode.Equals(BaselineMode.Overlaid) && spectrumPlotModel.SupportsBaseline
                                        ? ChartSeriesBaselineMode.Deviation
                                        : ChartSeriesBaselineMode.Measure;

            var dimension = _series[spectrumPlotModel.BaseDimensionType];

            var amplitudeDimension = (ISeriesDimensionFloat)_series[SeriesDimensionType.Amplitude];

            // Looks up the curve dimension that draws this series' amplitude on the active axis
            // systems to get its value mode and axis scale; no match gives the not-available text,
            // and more than one match makes SingleOrDefault throw.
            var valueDimensionData = spectrumPlotModel.ActiveAxisSystemElements.SelectMany(ase => ase.AxisSystems)
                                                      .SelectMany(a => a.Curves)
                                                      .Where(c => c.Series.Equals(_series))
                                                      .SelectMany(c => c.CurveDimensions)
                                                      .OfType<CurveValueDimension>()
                                                      .SingleOrDefault(d => d.SeriesDimensionFloat.Equals(amplitudeDimension));

            if (valueDimensionData == null)
                return Resources.PlotLegend_NotAvailable;

            var sb = new System.Text.StringBuilder();

            // The decibel flag and the value axis's display scale taken from the matched curve
            // dimension shape the amplitude text, so it follows how the curve is drawn.
            sb.Append(SeriesTextHelper.GetFloatValueText(_series, index, indexMode, amplitudeDimension, dimension, baselineMode, false, true,
                                                 true, valueDimensionData.ValueMode == ValueMode.Decibels || valueDimensionData.ValueMode == ValueMode.Decibels, valueDimensionData.ValueAxis.AxisDisplayScale, 0f));

            ISeriesDimensionFloat dePhase;

            if (spectrumPlotModel.PhaseVisible)
            {
                dePhase = _series[SeriesDimensionType.Phase] as ISeriesDimensionFloat;

                if (dePhase != null)
                {
                    sb.Append(" | ");

                    var showAngleUnit = true;
                    // Phase applies slow-roll compensation according to the plot setting, while
                    // the amplitude call above passes false.
                    sb.Append(SeriesTextHelper.GetFloatValueText(_series, index, indexMode, dePhase, dimension, baselineMode, spectrumPlotModel.ApplySlowRollCompensation, showAngleUnit, 
                                                                 true, false, AxisDisplayScale.Linear, 0f));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Single-position readout "Y | X" for the given cursor: out of range gives the main-cursor
        /// no-data text, interpolated positions are wrapped in "~", and any other index mode
        /// throws.
        /// </summary>
        private string GetSpectrumCursorInfo(MirrorDataCursorBase mirrorDataCursorBase, ISpectrumSeries spectrumSeries, CursorsKey cursorsKey)
        {
            var fixedIndex = mirrorDataCursorBase.GetIndexForSeries(cursorsKey, spectrumSeries, out var indexMode);

            switch (indexMode)
            {
                case IndexMode.OutOfRange:
                    return Resources.PlotLegend_NoDataMainCursor;

                case IndexMode.OnDataPoint:
                    return GetYText(fixedIndex, indexMode) + DIMENSION_SEPARATOR + GetXText(fixedIndex, indexMode);

                case IndexMode.BetweenTwoPoints:
                    return "~" + GetYText(fixedIndex, indexMode) + DIMENSION_SEPARATOR + GetXText(fixedIndex, indexMode) + "~";

                default:
                    throw new NotSupportedException($"Index mode not supported: {indexMode}");
            }
        }

        /// <summary>
        /// For full spectra the reference cursor is paired with the other cursor in one
        /// two-position text; for example reference CursorB pairs with CursorA, and if CursorA is
        /// out of range the plain CursorB readout is shown.
        /// </summary>
        private string GetFullSpectrumCursorInfo(MirrorDataCursorBase mirrorDataCursorBase, ISpectrumSeries spectrumSeries, CursorsKey cursorKeyReference)
        {
            var cursorKeyOther = cursorKeyReference == CursorsKey.CursorA ? CursorsKey.CursorB : CursorsKey.CursorA;

            var referenceIndex = mirrorDataCursorBase.GetIndexForSeries(cursorKeyReference, spectrumSeries, out var referenceIndexMode);
            var otherIndex     = mirrorDataCursorBase.GetIndexForSeries(cursorKeyOther, spectrumSeries, out var otherIndexMode);

            // The reference cursor decides availability; only the other cursor may be missing.
            if (referenceIndexMode == IndexMode.OutOfRange)
                return Resources.PlotLegend_NoDataMainCursor;

            if (otherIndexMode != IndexMode.OutOfRange)
                return GetCursorText(referenceIndexMode, referenceIndex, otherIndexMode, otherIndex);

            return GetSpectrumCursorInfo(mirrorDataCursorBase, spectrumSeries, cursorKeyReference);
        }

        /// <summary>
        /// Dual main readout for full spectra: the right main position must be in range, and a
        /// missing left position falls back to the CursorA single readout; a cursor that is not a
        /// DualMirrorDataCursor gives empty text.
        /// </summary>
        private string GetFullSpectrumDualMainCursorInfo(MirrorDataCursorBase mirrorDataCursorBase, ISpectrumSeries spectrumSeries)
        {
            if (!(mirrorDataCursorBase is DualMirrorDataCursor dualMirrorDataCursor))
            {
                return string.Empty;
            }

            var indexLeft  = dualMirrorDataCursor.GetMainLeftIndexForSeries(spectrumSeries, out var indexModeLeft);
            var indexRight = dualMirrorDataCursor.GetMainRightIndexForSeries(spectrumSeries, out var indexModeRight);

            if (indexModeRight == IndexMode.OutOfRange)
                return Resources.PlotLegend_NoDataMainCursor;

            if (indexModeLeft != IndexMode.OutOfRange)
                return GetCursorText(indexModeLeft, indexLeft, indexModeRight, indexRight);

            return GetSpectrumCursorInfo(dualMirrorDataCursor, spectrumSeries, CursorsKey.CursorA);
        }

        /// <summary>
        /// Partial spectra show the CursorB readout as the delta; full spectra use the delta
        /// left/right pair.
        /// </summary>
        private string GetSpectrumDeltaCursorInfo(MirrorDataCursorBase mirrorDataCursorBase)
        {
            if (!(_series is ISpectrumSeries spectrumSeries))
                return string.Empty;

            if (!spectrumSeries.IsFullSpectrum)
                return GetSpectrumCursorInfo(mirrorDataCursorBase, spectrumSeries, CursorsKey.CursorB);

            return GetFullSpectrumDualDeltaCursorInfo(mirrorDataCursorBase, spectrumSeries);
        }

        /// <summary>
        /// Follows the same rules as the dual main readout but with the delta positions, falling
        /// back to the CursorB single readout.
        /// </summary>
        private string GetFullSpectrumDualDeltaCursorInfo(MirrorDataCursorBase mirrorDataCursorBase, ISpectrumSeries spectrumSeries)
        {
            if (!(mirrorDataCursorBase is DualMirrorDataCursor dualMirrorDataCursor))
            {
                return string.Empty;
            }

            var indexLeft  = dualMirrorDataCursor.GetDeltaLeftIndexForSeries(spectrumSeries, out var indexModeLeft);
            var indexRight = dualMirrorDataCursor.GetDeltaRightIndexForSeries(spectrumSeries, out var indexModeRight);

            if (indexModeRight == IndexMode.OutOfRange)
                return Resources.PlotLegend_NoDataMainCursor;

            if (indexModeLeft != IndexMode.OutOfRange)
                return GetCursorText(indexModeLeft, indexLeft, indexModeRight, indexRight);

            return GetSpectrumCursorInfo(dualMirrorDataCursor, spectrumSeries, CursorsKey.CursorB);
        }

        /// <summary>
        /// Partial spectra compare the right main position with the right delta position only.
        /// </summary>
        private string GetSpectrumDiffAmplitude(MirrorDataCursorBase mirrorDataCursorBase, ISpectrumSeries spectrumSeries)
        {
            if (!(mirrorDataCursorBase is DualMirrorDataCursor dualMirrorDataCursor))
            {
                return string.Empty;
            }

            var mainIndex  = dualMirrorDataCursor.GetMainRightIndexForSeries(spectrumSeries, out var mainIndexMode);
            var deltaIndex = dualMirrorDataCursor.GetDeltaRightIndexForSeries(spectrumSeries, out var deltaIndexMode);

            return GetAmplitudeDiffText(mainIndexMode, mainIndex, deltaIndexMode, deltaIndex);
        }

        /// <summary>
        /// The left and right pairs each yield a delta-minus-main difference, joined as "left
        /// &lt;-&gt; right"; each side shows its own no-data or not-available text.
        /// </summary>
        private string GetFullSpectrumDiffAmplitude(MirrorDataCursorBase mirrorDataCursorBase, ISpectrumSeries spectrumSeries)
        {
            if (!(mirrorDataCursorBase is DualMirrorDataCursor dualMirrorDataCursor))
            {
                return string.Empty;
            }

            var mainLeftIndex   = dualMirrorDataCursor.GetMainLeftIndexForSeries(spectrumSeries, out var mainLeftIndexMode);
            var deltaLeftIndex  = dualMirrorDataCursor.GetDeltaLeftIndexForSeries(spectrumSeries, out var deltaLeftIndexMode);
            var mainRightIndex  = dualMirrorDataCursor.GetMainRightIndexForSeries(spectrumSeries, out var mainRightIndexMode);
            var deltaRightIndex = dualMirrorDataCursor.GetDeltaRightIndexForSeries(spectrumSeries, out var deltaRightIndexMode);
            
            var firstValue  = GetAmplitudeDiffText(mainLeftIndexMode, mainLeftIndex, deltaLeftIndexMode, deltaLeftIndex);
            var secondValue = GetAmplitudeDiffText(mainRightIndexMode, mainRightIndex, deltaRightIndexMode, deltaRightIndex);

            return firstValue + " <-> " + secondValue;
        }

        /// <summary>
        /// Computes second minus first, with both amplitudes rounded to the dimension's decimal
        /// places first; with two decimals 1.006 and 3.004 become 1.01 and 3.00, giving 1.99.
        /// </summary>
        private string GetAmplitudeDiffText(IndexMode indexMode1, double index1, IndexMode indexMode2, double index2)
        {
            if (indexMode1.Equals(IndexMode.OutOfRange) || indexMode2.Equals(IndexMode.OutOfRange))
            {
                return Resources.PlotLegend_NoData;
            }

            var spectrumPlotModel = (SpectrumPlotModel) PlotLegend.Plot.PlotViewModel.PlotModel;
            var baselineMode      = spectrumPlotModel.BaselineMode.Equals(BaselineMode.Overlaid) && spectrumPlotModel.SupportsBaseline
                                        ? ChartSeriesBaselineMode.Deviation
                                        : ChartSeriesBaselineMode.Measure;

            var dimension = _series[spectrumPlotModel.BaseDimensionType];

            var primaryValueDimension = (ISeriesDimensionFloat)_series[SeriesDimensionType.Amplitude];

            // Amplitudes are read without slow-roll compensation, while the phase values below use
            // the plot setting.
            if (!_series.GetValueForBaselineMode(index1, primaryValueDimension, dimension, baselineMode, false, out var firstValue) ||
                !_series.GetValueForBaselineMode(index2, primaryValueDimension, dimension, baselineMode, false, out var secondValue))
            {
                return Resources.PlotLegend_NotAvailable;
            }

            var numDigits = primaryValueDimension.DecimalPlaces;
            var diffValue = Math.Round((double)secondValue, numDigits) - Math.Round((double)firstValue, numDigits);

            var sb = new System.Text.StringBuilder();

            sb.Append(SeriesTextHelper.GetFloatValueText((float)diffValue, primaryValueDimension.Unit, primaryValueDimension, indexMode1.GetCombinedIndexMode(indexMode2), true, true, false, AxisDisplayScale.Linear));

            ISeriesDimensionFloat dePhase;

            if (spectrumPlotModel.PhaseVisible)
            {
                dePhase = _series[SeriesDimensionType.Phase] as ISeriesDimensionFloat;

                if (dePhase != null)
                {
                    // The separator is appended before the phase is read, so an unreadable phase
                    // shows as the not-available text after it.
                    sb.Append(DIMENSION_SEPARATOR);

                    if (!_series.GetValueForBaselineMode(index1, dePhase, dimension, baselineMode, spectrumPlotModel.ApplySlowRollCompensation, out var firstValuePhase) ||
                        !_series.GetValueForBaselineMode(index2, dePhase, dimension, baselineMode, spectrumPlotModel.ApplySlowRollCompensation, out var secondValuePhase))
                    {
                        sb.Append(Resources.PlotLegend_NotAvailable);
                    }
                    else
                    {
                        // The phase difference is second minus first without prior rounding,
                        // unlike the amplitude difference.
                        sb.Append(SeriesTextHelper.GetFloatValueText(secondValuePhase - firstValuePhase, dePhase.Unit, dePhase, indexMode1.GetCombinedIndexMode(indexMode2), true, true, false, AxisDisplayScale.Linear));
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Two-position readout "(Y1 | Y2) | ±X2", where the X part comes from the second index
        /// only; the first index mode alone decides the "~" wrapping, and any mode other than
        /// on-point or between-points gives empty text.
        /// </summary>
        private string GetCursorText(IndexMode indexMode1, double index1, IndexMode indexMode2, double index2)
        {
            switch (indexMode1)
            {
                case IndexMode.OnDataPoint:
                    return "(" + GetYText(index1, indexMode1) + " | " + GetYText(index2, indexMode2) + ")" + " | " + PLUS_MINUS_CHAR + GetXText(index2, indexMode2);

                case IndexMode.BetweenTwoPoints:
                    return "~" + GetYText(index1, indexMode1) + " | " + GetYText(index2, indexMode2) + "~" + " | " + PLUS_MINUS_CHAR + GetXText(index2, indexMode2) + "~";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Zero lines when the series is not a spectrum or holds no data yet.
        /// </summary>
        private int GetLines()
        {
            if (!(_series is ISpectrumSeries spectrumSeries) || !spectrumSeries.HasData)
            {
                return 0;
            }

            return spectrumSeries.Lines;
        }

        /// <summary>
        /// Falls back to the no-data text when the series is not a spectrum or holds no data.
        /// </summary>
        private string GetWindowInfo()
        {
            if (!(_series is ISpectrumSeries spectrumSeries) || !spectrumSeries.HasData)
            {
                return Resources.PlotLegend_NoData;
            }

            return spectrumSeries.WindowTypeInfo;
        }

        /// <summary>
        /// The sampling mode follows the plot's X dimension: frequency uses fixed-frequency
        /// sampling, orders use order-tracked sampling, and any other dimension type throws
        /// NotSupportedException.
        /// </summary>
        private string GetResolutionInfo()
        {
            if (_series is ISpectrumSeries spectrumSeries && spectrumSeries.HasData)
            {
                var spectrumPlotModel = (SpectrumPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
                var deFrequency       = (ISeriesDimensionFloat)_series[spectrumPlotModel.XDimensionType];

                PhysicalValue resolution;
                if (deFrequency.DimensionType.Equals(SeriesDimensionType.Frequency))
                {
                    resolution = spectrumSeries.GetResolution(SamplingMode.FixedFrequency);
                }
                else if (deFrequency.DimensionType.Equals(SeriesDimensionType.Orders))
                {
                    resolution = spectrumSeries.GetResolution(SamplingMode.OrderTracked);
                }
                else
                {
                    throw new NotSupportedException("Invalid value dimension type");
                }

                // A series that cannot report a resolution for the chosen mode shows the no-data
                // text.
                if (resolution == null)
                {
                    return Resources.PlotLegend_NoData;
                }
                
                // The decimal count comes from the X dimension's full display range; a null or
                // invalid range falls back to two decimals.
                var fullDisplayRange = deFrequency.GetFullDisplayRange(deFrequency.Unit, deFrequency.Rectifier, deFrequency.AngleConvention);
                var decimals = fullDisplayRange is { IsValid: true } 
                    ? CalculationHelper.CalculateDecimalCount(fullDisplayRange.Min, fullDisplayRange.Max)
                    : 2;

                // The resolution is converted into the X dimension's unit so it reads in the same
                // unit as the axis.
                return ValueTextHelper.GetValueAndUnitText(resolution.ConvertTo(deFrequency.Unit).Value, deFrequency.Unit, decimals);
            }

            return Resources.PlotLegend_NoData;
        }

        /// <summary>
        /// Both handlers refresh all cached columns and the base item, since a baseline change can
        /// alter several displayed values.
        /// </summary>
        private void OnSpectrumPlotModelBaselineModeChanged(object? sender, EventArgs args)
        {
            NotifyAllPropertiesChanged();
        }

        private void OnSeriesBaselineDataChanged(IBaselineSeries? sender, EventArgs args)
        {
            NotifyAllPropertiesChanged();
        }

        #endregion Private Methods
    }
}
