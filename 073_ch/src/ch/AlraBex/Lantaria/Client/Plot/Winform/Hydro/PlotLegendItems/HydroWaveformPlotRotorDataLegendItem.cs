using ch.AlraBex.Lantaria.Client.Plot.Hydro;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using DevExpress.Data;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.PlotLegendItems;
using Resources = ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.Properties.Resources;

/// <summary>
/// Plot framework item to display a complete HydroRotorDataSeries information integrated in
/// the Winform Plot.PlotLegend.
/// </summary>
public sealed class HydroWaveformPlotRotorDataLegendItem : WaveformPlotLegendItem
{
    private const int MIN_GAP_COLUMN_WIDTH = 160;

    private const int NOMINAL_GAP_DECIMALS = 4;

    private readonly string _nominalAirGap;

    private string _minGapInfo;

    private string _maxGapInfo;

    /// <summary>
    /// Creates a new item based on the passed series.
    /// </summary>
    /// <param name="plotLegend">The plot legend hosting the item.</param>
    /// <param name="series">The series with its 1-Index</param>
    public HydroWaveformPlotRotorDataLegendItem(PlotLegend plotLegend, ISeries1Index series)
      : base(plotLegend, series)
    {
        _nominalAirGap = GetNominalAirGap();
    }

    /// <summary>
    /// Gets the column configuration of the relevant columns.
    /// </summary>
    /// <returns>A new array containing the column configurations.</returns>
    public override IEnumerable<ColumnInfo> GetDynamicColumnsInfo()
    {
        ColumnInfo nominalColumn = new(Resources.LegendColumnCaptionNominal, nameof(_nominalAirGap), UnboundColumnType.String);
        ColumnInfo minColumn = new(Resources.LegendColumnCaptionMin, nameof(_minGapInfo), UnboundColumnType.String, true, MIN_GAP_COLUMN_WIDTH);
        ColumnInfo maxColumn = new(Resources.LegendColumnCaptionMax, nameof(_maxGapInfo), UnboundColumnType.String);
        return new []
        {
            nominalColumn,
            minColumn,
            maxColumn
        };
    }

    /// <summary>
    /// Gets the value of the requested column.
    /// </summary>
    /// <param name="columnName">The requested column.</param>
    /// <returns>Null if no field with given name is found, otherwise the value of the requested column.</returns>
    public override object? GetValueForColumn(string columnName)
    {
        switch (columnName)
        {
            case nameof(_minGapInfo):
                return _minGapInfo;
            case nameof(_maxGapInfo):
                return _maxGapInfo;
            case nameof(_nominalAirGap):
                return _nominalAirGap;
            default:
                return base.GetValueForColumn(columnName);
        }
    }

    /// <summary>
    /// Updates all dynamic values.
    /// </summary>
    protected override void NotifyAllPropertiesChanged()
    {
        _minGapInfo = GetMinGapInfo();
        _maxGapInfo = GetMaxGapInfo();
        base.NotifyAllPropertiesChanged();
    }

    private string GetNominalAirGap()
    {
        if (Series.SeriesConfiguration is not HydroRotorDataSeriesConfiguration seriesConfiguration)
            return string.Empty;
        return SeriesTextHelper.GetFloatValueText(seriesConfiguration.NominalValue, NOMINAL_GAP_DECIMALS);
    }

    private string GetMinGapInfo() => ((IHydroSeries)Series).GetMinimumGapInformation();

    private string GetMaxGapInfo() => ((IHydroSeries)Series).GetMaximumGapInformation();
}
