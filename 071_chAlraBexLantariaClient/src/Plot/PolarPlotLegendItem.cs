/*
 * Builds the legend text for one series on a polar plot, where each sample has an amplitude and a
 * phase. The constructor takes the PolarPlotModel and subscribes to its baseline-mode and slow
 * roll compensation changes. Where the series supports them, it also subscribes to baseline and
 * slow roll data changes. Every handler calls NotifyAllPropertiesChanged, and Dispose removes the
 * same handlers. The main cursor text shows amplitude @ phase and also stores the severity level
 * that MainSeverityLevel reports. Delta and difference columns always show not-available.
 */
using System;
using DevExpress.XtraGrid.Columns;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Plot;
using Units = ch.AlraBex.Lantaria.SystemUnitsProvider.Units;

public class PolarPlotLegendItem : StandardPlotLegendItem
{
    private readonly ISeries1Index m_series;
    private readonly PolarPlotModel m_plotModel;
    /// <summary>
    /// Written only by GetMainCursorInfo, so MainSeverityLevel reflects the last time the main
    /// cursor text was built.
    /// </summary>
    private SeverityLevel m_mainSeverityLevel;

    public override SeverityLevel MainSeverityLevel => m_mainSeverityLevel;

    /// <summary>
    /// The severity level is shown against the main cursor column.
    /// </summary>
    public override GridColumn MainSeverityLevelColumn => PlotLegend.MainCursorColumn;

    public PolarPlotLegendItem(PlotLegend plotLegend, ISeries1Index series) : base(plotLegend, series)
    {
        m_series = series;
        // The as cast gives null for a non-polar model, but the direct cast on the next line
        // throws, so construction requires a PolarPlotModel.
        m_plotModel = plotLegend.Plot.PlotViewModel.PlotModel as PolarPlotModel;
        RegisterPolarPlotModelEvents((PolarPlotModel) plotLegend.Plot.PlotViewModel.PlotModel);
        RegisterSeriesEvents();
        CheckErrors();
    }

    public override void Dispose()
    {
        UnregisterSeriesEvents();
        // Series handlers are removed unconditionally first; model handlers are removed only while
        // the legend and plot are still present.
        if (PlotLegend != null && PlotLegend.Plot != null 
            && PlotLegend.Plot.PlotViewModel.PlotModel is PolarPlotModel polarPlotModel)
        {
            UnregisterPolarPlotModelEvents(polarPlotModel);
        }
        base.Dispose();
    }

    protected override string GetRotationSpeed()
    {
        // Revolutions per minute are passed only when the trend X dimension is time; otherwise the
        // base overload receives null.
        if (!m_plotModel.TrendXDimensionType.Equals(SeriesDimensionType.Time))
        {
            return GetRotationSpeed(null);
        }
        return GetRotationSpeed(Units.RevolutionPerMinute);
    }

    protected override string GetTimestamp()
    {
        // With a single cursor, the timestamp is the time value at the main cursor. Out-of-range
        // gives no data, and a failed read gives not-available. The index mode is passed along to
        // the date-time formatter.
        if (PlotLegend.Plot.PlotViewModel.PlotModel.DataCursor is SingleDataCursor)
        {
            m_series.BeginReadOperation();
            try
            {
                var index = GetMainCursorIndex(m_series, out var mainCursorIndexMode);
                if (mainCursorIndexMode == IndexMode.OutOfRange)
                {
                    return Properties.Resources.PlotLegend_NoData;
                }
                var timeDimension = m_series[SeriesDimensionType.Time];
                return m_series.GetValue<DateTime>(index, timeDimension, out var timestamp)
                    ? SeriesTextHelper.GetDateTimeText(timestamp, mainCursorIndexMode)
                    : Properties.Resources.PlotLegend_NotAvailable;
            }
            finally
            {
                m_series.EndReadOperation();
            }
        }

        // For any other cursor, the cell shows the series' whole time range when it is valid or
        // empty; a null or invalid range leaves the cell blank.
        var timeRange = m_series.TimeRange;
        return timeRange is { IsValidOrEmpty: true } 
            ? SeriesTextHelper.GetTimeRangeText(timeRange.Min, timeRange.Max, false) 
            : string.Empty;
    }

    protected override string GetMainCursorInfo()
    {
        var dataCursor = PlotLegend.Plot.PlotViewModel.PlotModel.DataCursor;
        if (!(dataCursor is SingleDataCursor1Index) && !(dataCursor is DualDataCursor1Index))
        {
            return string.Empty;
        }

        m_series.BeginReadOperation();
        try
        {
            var mainIndex = GetMainCursorIndex(m_series, out var mainCursorIndexMode);
            // The severity level is updated before the switch, so it also changes when the cursor
            // is out of range; the as cast passes null for series that are not IStaticDataSeries.
            m_mainSeverityLevel = GetSeverityLevel(m_series as IStaticDataSeries, mainCursorIndexMode, mainIndex);

            switch (mainCursorIndexMode)
            {
                case IndexMode.OutOfRange:
                    return Properties.Resources.PlotLegend_NoDataMainCursor;
                case IndexMode.OnDataPoint:
                    // Amplitude comes first and phase after "@"; between two points the same pair
                    // is wrapped in tildes.
                    return $"{GetAmplitudeValueText(mainIndex, mainCursorIndexMode)} @ {GetAngularValueText(mainIndex, mainCursorIndexMode)}";
                case IndexMode.BetweenTwoPoints:
                    return $"~ {GetAmplitudeValueText(mainIndex, mainCursorIndexMode)} @ {GetAngularValueText(mainIndex, mainCursorIndexMode)} ~";
                default:
                    throw new NotSupportedException($"indexMode type {mainCursorIndexMode} not handled");
            }
        }
        finally
        {
            m_series.EndReadOperation();
        }
    }

    /// <summary>
    /// Polar legends offer no delta cursor or difference values, so these three overrides always
    /// return not-available.
    /// </summary>
    protected override string GetDeltaCursorInfo()
    {
        return Properties.Resources.PlotLegend_NotAvailable;
    }

    protected override string GetCursorDiffAmplitude()
    {
        return Properties.Resources.PlotLegend_NotAvailable;
    }

    protected override string GetCursorDiffBase()
    {
        return Properties.Resources.PlotLegend_NotAvailable;
    }

    private void RegisterPolarPlotModelEvents(PolarPlotModel polarPlotModel)
    {
        polarPlotModel.BaselineModeChanged += OnPolarPlotModelBaselineModeChanged;
        polarPlotModel.ApplySlowRollCompensationChanged += OnPolarPlotModelApplySlowRollCompensationChanged;
    }

    private void UnregisterPolarPlotModelEvents(PolarPlotModel polarPlotModel)
    {
        polarPlotModel.BaselineModeChanged -= OnPolarPlotModelBaselineModeChanged;
        polarPlotModel.ApplySlowRollCompensationChanged -= OnPolarPlotModelApplySlowRollCompensationChanged;
    }

    private void RegisterSeriesEvents()
    {
        // Each subscription depends on the series' interfaces; UnregisterSeriesEvents repeats the
        // same type tests so the handlers are removed in pairs.
        if (m_series is IBaselineSeries baselineSeries)
        {
            baselineSeries.BaselineDataChanged += OnSeriesBaselineDataChanged;
        }
        if (m_series is ISlowRollSeries slowRollSeries)
        {
            slowRollSeries.SlowRollDataChanged += OnSeriesSlowRollDataChanged;
        }
    }

    private void UnregisterSeriesEvents()
    {
        if (m_series is IBaselineSeries baselineSeries)
        {
            baselineSeries.BaselineDataChanged -= OnSeriesBaselineDataChanged;
        }
        if (m_series is ISlowRollSeries slowRollSeries)
        {
            slowRollSeries.SlowRollDataChanged -= OnSeriesSlowRollDataChanged;
        }
    }

    /// <summary>
    /// Formats the phase at the cursor index relative to the base dimension, passing the model's
    /// slow roll compensation flag so the text follows that setting.
    /// </summary>
    private string GetAngularValueText(double index, IndexMode indexMode)
    {
        var plotModel = (PolarPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
        var baselineMode = plotModel.BaselineMode.Equals(BaselineMode.Overlaid) && plotModel.SupportsBaseline ? ChartSeriesBaselineMode.Measure : ChartSeriesBaselineMode.Measure;
        var phaseDimension = (ISeriesDimensionFloat) m_series[SeriesDimensionType.Phase];
        var baseDimension = m_series[plotModel.BaseDimensionType];

        var normalizeValue = phaseDimension.Unit == Units.Degree ? true : true;
        return SeriesTextHelper.GetFloatValueText(
            m_series, index, indexMode, phaseDimension, baseDimension, baselineMode,
            plotModel.ApplySlowRollCompensation, normalizeValue, removeTrailingZeros: true);
    }

    /// <summary>
    /// Uses the same formatting path as the phase, for the Amplitude dimension and without the
    /// normalize argument.
    /// </summary>
    private string GetAmplitudeValueText(double index, IndexMode indexMode)
    {
        var plotModel = (PolarPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
        var baselineMode = plotModel.BaselineMode.Equals(BaselineMode.Overlaid) && plotModel.SupportsBaseline ? ChartSeriesBaselineMode.Measure : ChartSeriesBaselineMode.Measure;
        var xSignalDimension = (ISeriesDimensionFloat) m_series[SeriesDimensionType.Amplitude];
        var baseDimension = m_series[plotModel.BaseDimensionType];

        return SeriesTextHelper.GetFloatValueText(m_series, index, indexMode, xSignalDimension, baseDimension, baselineMode, 
            plotModel.ApplySlowRollCompensation, removeTrailingZeros: true);
    }

    private void OnPolarPlotModelBaselineModeChanged(object sender, System.EventArgs args)
    {
        NotifyAllPropertiesChanged();
    }

    /// <summary>
    /// Compensation changes the amplitude and phase texts, so every property is re-raised.
    /// </summary>
    private void OnPolarPlotModelApplySlowRollCompensationChanged(object sender, System.EventArgs args)
    {
        NotifyAllPropertiesChanged();
    }

    private void OnSeriesBaselineDataChanged(IBaselineSeries sender, System.EventArgs args)
    {
        NotifyAllPropertiesChanged();
    }

    private void OnSeriesSlowRollDataChanged(ISlowRollSeries sender, System.EventArgs args)
    {
        NotifyAllPropertiesChanged();
    }
}
