/*
 * Builds the legend text for one series on an orbit plot, where each sample is a point with an X
 * and a Y value. The constructor takes the OrbitPlotModel and subscribes to its baseline-mode
 * change. If the series supports it, the constructor also subscribes to baseline data changes.
 * Both handlers only call NotifyAllPropertiesChanged, so the legend re-reads every value, and
 * Dispose removes the same subscriptions. Cursor texts read X and Y at the cursor index through
 * TryGetXValue and TryGetYValue. The two difference texts convert both cursor points to polar form
 * and subtract one part of each.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using static ch.AlraBex.Lantaria.SystemUnitsProvider.PhysicalQuantities;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Plot;
using Units = ch.AlraBex.Lantaria.SystemUnitsProvider.Units;

/// <summary>
/// Legend row for a single orbit series; SupportsStatesAccordingToCursorPosition is false for it.
/// </summary>
public class OrbitPlotLegendItem : StandardPlotLegendItem
{
    /// <summary>
    /// These are the only column names GetValueForColumn accepts; any other name makes it throw.
    /// </summary>
    public const string LEGEND_ITEM_COLUMN_NAME_X_VECTOR = "X vector";
    public const string LEGEND_ITEM_COLUMN_NAME_Y_VECTOR = "Y vector";
    public const string LEGEND_ITEM_COLUMN_NAME_X_SLOWROLL = "X slow roll";
    public const string LEGEND_ITEM_COLUMN_NAME_Y_SLOWROLL = "Y slow roll";
    private readonly ISeries1Index _series;
    /// <summary>
    /// Captured once here and read by TryGetXValue and TryGetYValue, while the other members look
    /// the model up again through PlotLegend on each call.
    /// </summary>
    private readonly OrbitPlotModel _plotModel;

    protected override bool SupportsStatesAccordingToCursorPosition => false;

    public OrbitPlotLegendItem(PlotLegend plotLegend, ISeries1Index series) : base(plotLegend, series)
    {
        _series = series;
        // The cast throws InvalidCastException when the legend's plot model is not an
        // OrbitPlotModel, so this item can only be built for orbit plots.
        _plotModel = (OrbitPlotModel) plotLegend.Plot.PlotViewModel.PlotModel;
        RegisterOrbitPlotModelEvents((OrbitPlotModel) plotLegend.Plot.PlotViewModel.PlotModel);
        RegisterSeriesEvents();
        CheckErrors();
    }

    /// <summary>
    /// All four vector and slow roll columns give an empty string; the switch only decides whether
    /// a column is known, so an unknown name fails with NotSupportedException instead of showing a
    /// blank cell.
    /// </summary>
    public override object GetValueForColumn(string columnName)
    {
        switch (columnName)
        {
            case LEGEND_ITEM_COLUMN_NAME_X_VECTOR:
                return string.Empty;
            case LEGEND_ITEM_COLUMN_NAME_Y_VECTOR:
                return string.Empty;
            case LEGEND_ITEM_COLUMN_NAME_X_SLOWROLL:
                return string.Empty;
            case LEGEND_ITEM_COLUMN_NAME_Y_SLOWROLL:
                return string.Empty;
            default:
                throw new NotSupportedException("Legend item column is not supported, column name: " + columnName);
        }
    }

    public override void Dispose()
    {
        UnregisterSeriesEvents();
        // Series handlers are removed first with no checks; the model handler is removed only
        // while the legend and plot are still reachable and the model is still an OrbitPlotModel.
        if (PlotLegend?.Plot?.PlotViewModel.PlotModel is OrbitPlotModel orbitPlotModel)
        {
            UnregisterOrbitPlotModelEvents(orbitPlotModel);
        }
        base.Dispose();
    }

    protected override string GetRotationSpeed()
    {
        // A series without a float rotation speed dimension shows the not-available text.
        if (!(_series[SeriesDimensionType.RotationSpeed] is ISeriesDimensionFloat seriesDimensionFloat))
        {
            return Properties.Resources.PlotLegend_NotAvailable;
        }

        var baseDimension = _series[PlotLegend.Plot.PlotViewModel.PlotModel.BaseDimensionType];
        // Reads the speed at index 0 as if it were on a data point, so the cell shows the first
        // sample's speed in revolutions per minute, whatever the cursor position.
        return SeriesTextHelper.GetFloatValueText(_series, 0, IndexMode.OnDataPoint, seriesDimensionFloat, baseDimension, ChartSeriesBaselineMode.Measure,
            false, Units.RevolutionPerMinute, true, false);
    }

    protected override string GetTimestamp()
    {
        // Only orbit series carry one timestamp; any other series, or an orbit series with no
        // timestamp value, leaves the cell empty.
        if (_series is IOrbitSeries orbitSeries && orbitSeries.Timestamp.HasValue)
        {
            return orbitSeries.Timestamp.Value.GetDateTimeText();
        }
        return string.Empty;
    }

    protected override string GetMainCursorInfo()
    {
        var dataCursor = PlotLegend.Plot.PlotViewModel.PlotModel.DataCursor;
        // Only one-index single or dual cursors have a main position; with any other cursor the
        // cell stays empty.
        if (!(dataCursor is SingleDataCursor1Index) && !(dataCursor is DualDataCursor1Index))
        {
            return string.Empty;
        }

        // The read operation spans both the index lookup and the X and Y reads in GetCursorInfo,
        // so they see the same series state.
        _series.BeginReadOperation();
        try
        {
            var mainIndex = GetMainCursorIndex(_series, out var mainCursorIndexMode);
            return GetCursorInfo(mainIndex, mainCursorIndexMode);
        }
        finally
        {
            _series.EndReadOperation();
        }
    }

    protected override string GetDeltaCursorInfo()
    {
        // A delta cursor exists only with a dual cursor.
        if (!(((OrbitPlotModel) PlotLegend.Plot.PlotViewModel.PlotModel).DataCursor is DualDataCursor1Index))
        {
            return string.Empty;
        }

        var deltaIndex = GetDeltaCursorIndex(_series, out var deltaCursorIndexMode);
        return GetCursorInfo(deltaIndex, deltaCursorIndexMode);
    }

    protected override string GetCursorDiffAmplitude()
    {
        if (!(((OrbitPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel).DataCursor is DualDataCursor1Index dualDataCursor))
        {
            return string.Empty;
        }

        // The difference is formatted with the unit and decimal places of the X dimension.
        var xDimension = (ISeriesDimensionFloat) _series[SeriesDimensionType.X];

        float xValueMainCursor, yValueMainCursor, xValueDeltaCursor, yValueDeltaCursor;
        _series.BeginReadOperation();
        try
        {
            var mainCursorIndex = GetMainCursorIndex(_series, out var mainCursorIndexMode);
            var deltaCursorIndex = GetDeltaCursorIndex(_series, out var deltaCursorIndexMode);

            // If either cursor lies outside the data, the difference has no meaning and the
            // no-data text is shown; a failed value read at either cursor gives not-available
            // instead.
            if (mainCursorIndexMode == IndexMode.OutOfRange || deltaCursorIndexMode == IndexMode.OutOfRange)
            {
                return Properties.Resources.PlotLegend_NoData;
            }

            if (!TryGetXValue(mainCursorIndex, out xValueMainCursor) ||
                !TryGetYValue(mainCursorIndex, out yValueMainCursor) ||
                !TryGetXValue(deltaCursorIndex, out xValueDeltaCursor) ||
                !TryGetYValue(deltaCursorIndex, out yValueDeltaCursor))
            {
                return Properties.Resources.PlotLegend_NotAvailable;
            }
        }
        finally
        {
            _series.EndReadOperation();
        }

        // Only the first polar output of each point is kept, and the result is delta minus main,
        // so swapping the two cursors flips the sign of the text.
        LantariaMath.ConvertCartesianToPolarCoordinates(xValueMainCursor, yValueMainCursor, out double phaseValueOne, out _);
        LantariaMath.ConvertCartesianToPolarCoordinates(xValueDeltaCursor, yValueDeltaCursor, out double phaseValueTwo, out _);

        return ValueTextHelper.GetValueAndUnitText((float) (phaseValueTwo - phaseValueOne), xDimension.Unit, xDimension.DecimalPlaces);
    }

    protected override string GetCursorDiffBase()
    {
        if (!(((OrbitPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel).DataCursor is DualDataCursor1Index))
        {
            return string.Empty;
        }

        float xValueMainCursor, yValueMainCursor, xValueDeltaCursor, yValueDeltaCursor;
        _series.BeginReadOperation();
        try
        {
            var mainCursorIndex = GetMainCursorIndex(_series, out var mainCursorIndexMode);
            var deltaCursorIndex = GetDeltaCursorIndex(_series, out var deltaCursorIndexMode);

            if (mainCursorIndexMode == IndexMode.OutOfRange || deltaCursorIndexMode == IndexMode.OutOfRange)
            {
                return Properties.Resources.PlotLegend_NoData;
            }

            if (!TryGetXValue(mainCursorIndex, out xValueMainCursor) ||
                !TryGetYValue(mainCursorIndex, out yValueMainCursor) ||
                !TryGetXValue(deltaCursorIndex, out xValueDeltaCursor) ||
                !TryGetYValue(deltaCursorIndex, out yValueDeltaCursor))
            {
                return Properties.Resources.PlotLegend_NotAvailable;
            }
        }
        finally
        {
            _series.EndReadOperation();
        }

        // The second polar output of each point is treated as an angle in radians. The code
        // subtracts delta minus main and converts the result to the default angle unit. For
        // example, 1.5708 − 0 rad becomes about 90 when that unit is degrees.
        LantariaMath.ConvertCartesianToPolarCoordinates(xValueMainCursor, yValueMainCursor, out _, out double angleLeft);
        LantariaMath.ConvertCartesianToPolarCoordinates(xValueDeltaCursor, yValueDeltaCursor, out _, out double angleRight);

        var angleUnit = Angle.DefaultUnit;

        return ValueTextHelper.GetValueAndUnitText(new PhysicalValue((float)(angleRight - angleLeft), Units.Radian, true).ConvertTo(angleUnit).Value, angleUnit,
            PlotLegendHelper.GetAngleDecimalCount(angleUnit));
    }

    private void RegisterOrbitPlotModelEvents(OrbitPlotModel orbitPlotModel)
    {
        orbitPlotModel.BaselineModeChanged += OnOrbitPlotModelBaselineModeChanged;
    }

    private void UnregisterOrbitPlotModelEvents(OrbitPlotModel orbitPlotModel)
    {
        orbitPlotModel.BaselineModeChanged -= OnOrbitPlotModelBaselineModeChanged;
    }

    /// <summary>
    /// Series that do not implement IBaselineSeries get no subscription; UnregisterSeriesEvents
    /// repeats the same type test, so subscribing and unsubscribing stay paired.
    /// </summary>
    private void RegisterSeriesEvents()
    {
        if (_series is IBaselineSeries baselineSeries)
        {
            baselineSeries.BaselineDataChanged += OnSeriesBaselineDataChanged;
        }
    }

    private void UnregisterSeriesEvents()
    {
        if (_series is IBaselineSeries baselineSeries)
        {
            baselineSeries.BaselineDataChanged -= OnSeriesBaselineDataChanged;
        }
    }

    /// <summary>
    /// Reads X at a possibly fractional cursor index through GetValueForBaselineMode, taken
    /// relative to the plot's base dimension. It returns false when the series cannot supply a
    /// value there.
    /// </summary>
    private bool TryGetXValue(double index, out float xValue)
    {
        var plotModel = (OrbitPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
        var xDimension = (ISeriesDimensionFloat) _series[SeriesDimensionType.X];
        var baseDimension = _series[plotModel.BaseDimensionType];
        var baselineMode = _plotModel.BaselineMode.Equals(BaselineMode.Overlaid) && _plotModel.SupportsBaseline ? ChartSeriesBaselineMode.Measure : ChartSeriesBaselineMode.Measure;

        return _series.GetValueForBaselineMode(index, xDimension, baseDimension, baselineMode, false, out xValue);
    }

    /// <summary>
    /// Mirror of TryGetXValue for the Y dimension; callers always pass the same index to both.
    /// </summary>
    private bool TryGetYValue(double index, out float yValue)
    {
        var plotModel = (OrbitPlotModel)PlotLegend.Plot.PlotViewModel.PlotModel;
        var yDimension = (ISeriesDimensionFloat) _series[SeriesDimensionType.Y];
        var baseDimension = _series[plotModel.BaseDimensionType];
        var baselineMode = _plotModel.BaselineMode.Equals(BaselineMode.Overlaid) && _plotModel.SupportsBaseline ? ChartSeriesBaselineMode.Measure : ChartSeriesBaselineMode.Measure;

        return _series.GetValueForBaselineMode(index, yDimension, baseDimension, baselineMode, false, out yValue);
    }

    /// <summary>
    /// Formats one cursor point as X and Y in the X dimension's unit, joined by the current
    /// culture's list separator. A point between two samples is wrapped in tildes, for example "~
    /// 1.2, 3.4 ~" with a comma separator.
    /// </summary>
    private string GetCursorInfo(double index, IndexMode indexMode)
    {
        if (indexMode == IndexMode.OutOfRange)
        {
            return Properties.Resources.PlotLegend_NoDataMainCursor;
        }
        if (!TryGetXValue(index, out float x) || !TryGetYValue(index, out float y))
        {
            return Properties.Resources.PlotLegend_NotAvailable;
        }
        var xDimension = (ISeriesDimensionFloat)_series[SeriesDimensionType.X];
        string orbitCursorInfo = PlotLegendHelper.GetOrbitCursorInfo(x, y, xDimension.Unit, xDimension.DecimalPlaces, System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator);
        switch (indexMode)
        {
            case IndexMode.OutOfRange:
                return Properties.Resources.PlotLegend_NoDataMainCursor;
            case IndexMode.OnDataPoint:
                return orbitCursorInfo;
            case IndexMode.BetweenTwoPoints:
                return "~ " + orbitCursorInfo + " ~";
            default:
                throw new NotSupportedException($"indexMode type {indexMode} not handled");
        }
    }

    /// <summary>
    /// A baseline mode change can alter any displayed value, so every property is re-raised rather
    /// than a chosen few.
    /// </summary>
    private void OnOrbitPlotModelBaselineModeChanged(object sender, System.EventArgs args)
    {
        NotifyAllPropertiesChanged();
    }

    private void OnSeriesBaselineDataChanged(object sender, System.EventArgs args)
    {
        NotifyAllPropertiesChanged();
    }
}
