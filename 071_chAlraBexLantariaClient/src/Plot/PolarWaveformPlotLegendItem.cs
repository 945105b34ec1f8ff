/*
 * Builds the legend text for one series in a polar waveform plot: main and delta cursor readouts
 * of amplitude and angle, the differences between the two cursors, rotation speed, timestamp, and
 * the Samples and Bandwidth columns. Each cursor method first asks the plot model which data
 * cursor is active and returns empty text when that cursor type has no such readout. Series reads
 * are bracketed by BeginReadOperation and EndReadOperation in try/finally blocks. Column values
 * are cached by NotifyAllPropertiesChanged before the base class raises its notifications, and
 * GetValueForColumn serves those cached values.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;

namespace ch.AlraBex.Lantaria.Client.Plot;
using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

public class PolarWaveformPlotLegendItem : StandardPlotLegendItem
{
    #region State not according to cursor position

    /// <summary>
    /// Returns false so the base class treats this plot's legend item as having no
    /// cursor-position-dependent states.
    /// </summary>
    protected override bool SupportsStatesAccordingToCursorPosition => false;

    #endregion

    #region Constructor

    public PolarWaveformPlotLegendItem(PlotLegend plotLegend, ISeries1Index series)
        : base(plotLegend, series)
    {
        // Kept as ISeries1Index so the index-based cursor lookups and dimension reads below can
        // use it.
        _series = series;
        CheckErrors();
    }

    #endregion

    #region Inherited legend item columns

    /// <summary>
    /// Only the two public column-name constants are accepted; any other name, null included, falls
    /// to the default branch and throws. The values are the cached fields, so they stay as last
    /// refreshed until NotifyAllPropertiesChanged runs with updates enabled.
    /// </summary>
    public override object? GetValueForColumn(string columnName)
    {
        switch (columnName)
        {
            case LEGEND_ITEM_COLUMN_NAME_SAMPLES:
                return _samples;

            case LEGEND_ITEM_COLUMN_NAME_BANDWIDTH:
                return _bandwidth;

            default:
                throw new NotSupportedException("Column name not supported: " + columnName);
        }
    }

    #endregion

    #region Inherited completion of the values

    protected override string GetRotationSpeed()
    {
        // A missing rotation speed dimension, or one that is not a float dimension, yields the
        // not-available text instead of an exception.
        if (_series[SeriesDimensionType.RotationSpeed] is not ISeriesDimensionFloat rotationSpeedDimension)
        {
            return Resources.PlotLegend_NotAvailable;
        }

        var diagramTimeDimension = _series[PlotLegend.Plot.PlotViewModel.PlotModel.BaseDimensionType];
        // Reads index 0.0 as on a data point, which is the first sample, and formats it in
        // revolutions per minute.
        return SeriesTextHelper.GetFloatValueText(_series, 0.0, IndexMode.OnDataPoint, rotationSpeedDimension, diagramTimeDimension, ChartSeriesBaselineMode.Measure, false, SystemUnitsProvider.Units.RevolutionPerMinute);
    }

    protected override string GetTimestamp()
    {
        // Matches only waveform series whose nullable Timestamp has a value; every other series
        // gets an empty timestamp.
        if (_series is IWaveformSeries { Timestamp: not null } waveformSeries)
        {
            return waveformSeries.Timestamp.Value.GetDateTimeText();
        }

        return string.Empty;
    }

    #endregion

    #region Inherited cursor info

    protected override string GetMainCursorInfo()
    {
        var dataCursor = PlotLegend.Plot.PlotViewModel.PlotModel.DataCursor;
        // Single and dual 1-index cursors both have a main cursor; any other cursor type, or none,
        // leaves the main readout empty.
        if (dataCursor is not SingleDataCursor1Index && dataCursor is not DualDataCursor1Index)
        {
            return string.Empty;
        }

        // The finally block below ends this read even when the default branch throws.
        _series.BeginReadOperation();

        double mainCursorValue;
        IndexMode mainCursorIndexMode;
        string mainCursorInfo;

        try
        {
            mainCursorValue = GetMainCursorIndex(_series, out mainCursorIndexMode);
            // OutOfRange gives the main-cursor no-data text, OnDataPoint gives "amplitude,
            // separator, angle", and BetweenTwoPoints wraps the same text in the main-cursor
            // prefix and suffix resources.
            switch (mainCursorIndexMode)
            {
                case IndexMode.OutOfRange:
                    mainCursorInfo = Resources.PlotLegend_NoDataMainCursor;
                    break;

                case IndexMode.OnDataPoint:
                    mainCursorInfo = GetAmplitudeText(mainCursorValue, mainCursorIndexMode) + Resources.PlotLegend_Separator + GetAngleText(mainCursorValue, mainCursorIndexMode);
                    break;

                case IndexMode.BetweenTwoPoints:
                    mainCursorInfo = Resources.PlotLegend_MainCursorPrefix + GetAmplitudeText(mainCursorValue, mainCursorIndexMode) + Resources.PlotLegend_Separator + GetAngleText(mainCursorValue, mainCursorIndexMode) + Resources.PlotLegend_MainCursorSuffix;
                    break;

                default:
                    throw new NotSupportedException($"Index mode {mainCursorIndexMode} is not supported.");
            }
        }
        finally
        {
            _series.EndReadOperation();
        }

        return mainCursorInfo;
    }

    protected override string GetDeltaCursorInfo()
    {
        // The cast throws InvalidCastException if the plot model is not a PolarWaveformPlotModel.
        // Only a dual cursor has a delta position, so every other cursor gives empty text.
        if (((PolarWaveformPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel).DataCursor is not DualDataCursor1Index)
        {
            return string.Empty;
        }

        var deltaCursorValue = GetDeltaCursorIndex(_series, out var deltaCursorIndexMode);
        switch (deltaCursorIndexMode)
        {
            case IndexMode.OutOfRange:
                return Resources.PlotLegend_NoData;

            case IndexMode.OnDataPoint:
                return GetAmplitudeText(deltaCursorValue, deltaCursorIndexMode) + Resources.PlotLegend_Separator + GetAngleText(deltaCursorValue, deltaCursorIndexMode);

            case IndexMode.BetweenTwoPoints:
                return Resources.PlotLegend_DeltaCursorPrefix + GetAmplitudeText(deltaCursorValue, deltaCursorIndexMode) + Resources.PlotLegend_Separator + GetAngleText(deltaCursorValue, deltaCursorIndexMode) + Resources.PlotLegend_DeltaCursorSuffix;

            default:
                throw new NotSupportedException($"Index mode {deltaCursorIndexMode} is not supported.");
        }
    }

    protected override string GetCursorDiffAmplitude()
    {
        var polarPlotModel = (PolarWaveformPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
        if (polarPlotModel.DataCursor is not DualDataCursor1Index)
        {
            return string.Empty;
        }

        // The explicit cast throws if the series' amplitude dimension is not a float dimension.
        var amplitudeDimension = (ISeriesDimensionFloat)_series[SeriesDimensionType.Amplitude];
        _series.BeginReadOperation();

        float cursorAmplitudeDifference;
        IndexMode mainCursorIndexMode;
        IndexMode deltaCursorIndexMode;

        try
        {
            var mainCursorValue = GetMainCursorIndex(_series, out mainCursorIndexMode);
            var deltaCursorValue = GetDeltaCursorIndex(_series, out deltaCursorIndexMode);
            // Both cursors must hit data; a single out-of-range cursor is enough for the no-data
            // text.
            if (mainCursorIndexMode == IndexMode.OutOfRange || deltaCursorIndexMode == IndexMode.OutOfRange)
            {
                return Resources.PlotLegend_NoData;
            }

            var diagramTimeDimension = _series[polarPlotModel.BaseDimensionType];
            // Both amplitudes are read with the Measure baseline mode. If the main read fails, the
            // delta read is skipped and the result is the not-available text.
            if (!_series.GetValueForBaselineMode(mainCursorValue, amplitudeDimension, diagramTimeDimension, ChartSeriesBaselineMode.Measure, false, out float mainCursorAmplitude) ||
                !_series.GetValueForBaselineMode(deltaCursorValue, amplitudeDimension, diagramTimeDimension, ChartSeriesBaselineMode.Measure, false, out float deltaCursorAmplitude))
            {
                return Resources.PlotLegend_NotAvailable;
            }

            // Delta minus main, so main 2.0 and delta 3.5 give +1.5, and the result is negative
            // when the delta cursor sits lower.
            cursorAmplitudeDifference = deltaCursorAmplitude - mainCursorAmplitude;
        }
        finally
        {
            _series.EndReadOperation();
        }

        // Formatting happens after the read has ended, since only the float difference is needed;
        // the two index modes are merged so interpolation at either cursor is reflected.
        return SeriesTextHelper.GetFloatValueText(cursorAmplitudeDifference, amplitudeDimension.Unit, amplitudeDimension, mainCursorIndexMode.GetCombinedIndexMode(deltaCursorIndexMode), true);
    }

    protected override string GetCursorDiffBase()
    {
        var polarPlotModel = (PolarWaveformPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
        if (polarPlotModel.DataCursor is not DualDataCursor1Index)
        {
            return string.Empty;
        }

        // The angular dimension is whatever type the polar model uses for its angular axis; the
        // cast throws if it is not a float dimension.
        var angularDimension = (ISeriesDimensionFloat)_series[polarPlotModel.AngularDimensionType];
        _series.BeginReadOperation();

        IndexMode mainCursorIndexMode;
        IndexMode deltaCursorIndexMode;
        float mainCursorBase;
        float deltaCursorBase;

        try
        {
            var mainCursorValue = GetMainCursorIndex(_series, out mainCursorIndexMode);
            var deltaCursorValue = GetDeltaCursorIndex(_series, out deltaCursorIndexMode);
            if (mainCursorIndexMode == IndexMode.OutOfRange || deltaCursorIndexMode == IndexMode.OutOfRange)
            {
                return Resources.PlotLegend_NoData;
            }

            // Unlike the amplitude difference, the angle values are read with plain GetValue,
            // without a baseline mode.
            if (!_series.GetValue(mainCursorValue, angularDimension, out mainCursorBase) ||
                !_series.GetValue(deltaCursorValue, angularDimension, out deltaCursorBase))
            {
                return Resources.PlotLegend_NotAvailable;
            }
        }
        finally
        {
            _series.EndReadOperation();
        }

        var cursorBaseDifference = deltaCursorBase - mainCursorBase;
        // The angular difference is converted to its reference unit and inverted into a frequency;
        // a converted difference of 0.02 gives 50. When both cursors share the same angle, the
        // difference is 0, 1/0 is infinity, and the frequency text is left empty.
        var frequencyDifference = 1 / angularDimension.Unit.ConvertToReference(cursorBaseDifference);

        var frequencyValueAndUnitText = string.Empty;
        if (!float.IsInfinity(frequencyDifference))
        {
            Unit referenceQuantity;
            // A Duration axis gives an ordinary frequency and a Revolutions axis gives a tracked
            // frequency; any other dimension type throws, but only when the frequency is finite.
            if (angularDimension.DimensionType.Equals(SeriesDimensionType.Duration))
            {
                referenceQuantity = SystemUnitsProvider.PhysicalQuantities.Frequency.ReferenceUnit;
            }
            else if (angularDimension.DimensionType.Equals(SeriesDimensionType.Revolutions))
            {
                referenceQuantity = SystemUnitsProvider.PhysicalQuantities.TrackedFrequency.ReferenceUnit;
            }
            else
            {
                throw new NotSupportedException("The dimension type " + angularDimension.DimensionType.Name + " is not supported.");
            }

            // Formatted with one decimal in the chosen reference unit.
            frequencyValueAndUnitText = ValueTextHelper.GetValueAndUnitText(frequencyDifference, referenceQuantity, 1);
        }

        var angularDifferenceGenericValueAndUnitText = SeriesTextHelper.GetFloatValueText(cursorBaseDifference, angularDimension.Unit,
            angularDimension, mainCursorIndexMode.GetCombinedIndexMode(deltaCursorIndexMode), true);
        // With a frequency the result is "angle difference, base separator, frequency, suffix";
        // with none it is the angle difference alone.
        return !string.IsNullOrEmpty(frequencyValueAndUnitText)
            ? angularDifferenceGenericValueAndUnitText + Resources.PlotLegend_DeltaCursorBaseSeparator + frequencyValueAndUnitText + Resources.PlotLegend_DifBaseSuffix
            : angularDifferenceGenericValueAndUnitText;
    }

    #endregion

    #region Properties for legend item columns

    protected override void NotifyAllPropertiesChanged()
    {
        // Caches are refreshed before the base notification so listeners read current values; when
        // updates are disabled the old cached values are kept, yet notifications are still raised.
        if (UpdateEnabled)
        {
            _samples = GetSamples();
            _bandwidth = GetBandwidthString();
        }

        base.NotifyAllPropertiesChanged();
    }

    #endregion

    #region Cursor amplitude - not implemented

    /// <summary>
    /// The three between-cursor amplitude readouts are always empty strings for this legend item.
    /// </summary>
    protected override string GetMinAmplitudeBetweenCursors()
    {
        return "";
    }

    protected override string GetMaxAmplitudeBetweenCursors()
    {
        return "";
    }

    protected override string GetAverageAmplitudeBetweenCursors()
    {
        return "";
    }

    #endregion

    #region Dimension value

    private string GetAngleText(double index, IndexMode indexMode)
    {
        var polarPlotModel = (PolarWaveformPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
        // A series without the model's angular dimension gets the dimension-unavailable text
        // instead of an exception.
        if (_series.IsDimensionSupported(polarPlotModel.AngularDimensionType))
        {
            var radialDimension = (ISeriesDimensionFloat)_series[polarPlotModel.AngularDimensionType];

            if (polarPlotModel.AngularDimensionType.Equals(SeriesDimensionType.Pole))
            {
                // Pole must be handled separately, because Series.GetValue may return a smaller value for the max. pole no.
                var getValueResult = _series.GetValue(index, radialDimension, out float poleValue);
                if (getValueResult)
                {
                    // Values above the configured pole count are capped, so 9 with a PoleCount of
                    // 8 shows as 8; smaller values, and series whose configuration has no pole
                    // count, are left as read.
                    if (_series.SeriesConfiguration is ISeriesConfigurationWithPole seriesConfigurationWithPole && poleValue > seriesConfigurationWithPole.PoleCount)
                    {
                        poleValue = seriesConfigurationWithPole.PoleCount;
                    }
                }

                // A failed read gives the not-available text; otherwise the resource format string
                // is applied to the pole value, and the index mode is not used.
                return !getValueResult
                    ? Resources.PlotLegend_NotAvailable
                    : string.Format(Resources.PlotLegend_PoleNumberFormat, poleValue);
            }

            var diagramTimeDimension = _series[polarPlotModel.BaseDimensionType];
            // Non-pole angles use the shared float formatter with the Measure baseline and a
            // linear display scale, honouring the index mode.
            return SeriesTextHelper.GetFloatValueText(_series, index, indexMode, radialDimension, diagramTimeDimension, ChartSeriesBaselineMode.Measure, false, true, false, false, AxisSystem.AxisDisplayScale.Linear);
        }

        return Resources.DimensionUnavailable;
    }

    private string GetAmplitudeText(double index, IndexMode indexMode)
    {
        var polarPlotModel = (PolarWaveformPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
        // The cast throws if the amplitude dimension is not a float dimension; the value is
        // formatted exactly like a non-pole angle.
        var amplitudeDimension = (ISeriesDimensionFloat)_series[SeriesDimensionType.Amplitude];
        var diagramTimeDimension = _series[polarPlotModel.BaseDimensionType];
        return SeriesTextHelper.GetFloatValueText(_series, index, indexMode, amplitudeDimension, diagramTimeDimension, ChartSeriesBaselineMode.Measure, false, true, false, false, AxisSystem.AxisDisplayScale.Linear);
    }

    private string GetBandwidthString()
    {
        // Formatted with BANDWIDTH_DECIMALS (zero) decimals; series that are not waveforms, or
        // have no bandwidth, give an empty string.
        if (_series is IWaveformSeries waveformSeries && waveformSeries.Bandwidth != null)
        {
            return SeriesTextHelper.GetFloatValueText(waveformSeries.Bandwidth, BANDWIDTH_DECIMALS);
        }

        return string.Empty;
    }

    private int GetSamples()
    {
        // Series that are not waveform series report 0 samples.
        if (_series is IWaveformSeries waveformSeries)
        {
            return waveformSeries.Samples;
        }

        return 0;
    }

    #endregion

    #region Private Constants

    private const int DIFF_FREQUENCY_DECIMALS = 1;
    private const int BANDWIDTH_DECIMALS = 0;
    private const string POLE_NUMBER_FORMAT = "P{0:0}";

    #endregion

    #region Legend item columns name

    /// <summary>
    /// Column keys that callers pass to GetValueForColumn.
    /// </summary>
    public const string LEGEND_ITEM_COLUMN_NAME_BANDWIDTH = "Bandwidth";
    public const string LEGEND_ITEM_COLUMN_NAME_SAMPLES = "Samples";

    #endregion

    #region Data

    private readonly ISeries1Index _series;

    /// <summary>
    /// Written only in NotifyAllPropertiesChanged, so before the first enabled refresh _samples is
    /// 0 and _bandwidth is null.
    /// </summary>
    private int _samples;
    private string? _bandwidth;

    #endregion
}
