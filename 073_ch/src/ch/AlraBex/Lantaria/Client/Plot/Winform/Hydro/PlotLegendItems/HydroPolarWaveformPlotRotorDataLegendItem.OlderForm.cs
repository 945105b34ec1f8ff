using ch.AlraBex.Lantaria.Client.Plot.Hydro;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Winform.PlotLegendItems;
using ch.AlraBex.Lantaria.Client.Series;
using DevExpress.Data;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.PlotLegendItems;

/// <summary>
/// Plot framework item to display a complete HydroRotorDataSeries information integrated in
/// the Winform Plot.PlotLegend.
/// </summary>
public sealed class HydroPolarWaveformPlotRotorDataLegendItem : PolarWaveformPlotLegendItem
{
    private const int NOMINAL_VALUE_DECIMALS = 4;

    private readonly string _nominalValue;

    private string _minGapInfo;

    private string _maxGapInfo;

    private string _avgGap;

    private string _roundness;

    private string _eccentricity;

    private string _ellipticity;

    /// <summary>
    /// Creates a new item based on the passed series.
    /// </summary>
    /// <param name="plotLegend">The plot legend hosting the item.</param>
    /// <param name="series">The series with its 1-Index</param>
    public HydroPolarWaveformPlotRotorDataLegendItem(PlotLegend plotLegend, ISeries1Index series)
      : base(plotLegend, series)
    {
        _nominalValue = GetNominalValue();
    }

    /// <summary>
    /// Gets the column configuration of the relevant columns.
    /// </summary>
    /// <returns>A new array containing the column configurations.</returns>
    public override IEnumerable<ColumnInfo> GetDynamicColumnsInfo()
    {
        ColumnInfo minColumn = new(Resources.LegendColumnCaptionMin, nameof(_minGapInfo), UnboundColumnType.String);
        ColumnInfo maxColumn = new(Resources.LegendColumnCaptionMax, nameof(_maxGapInfo), UnboundColumnType.String);
        ColumnInfo averageColumn = new(Resources.LegendColumnCaptionAverage, nameof(_avgGap), UnboundColumnType.String);
        ColumnInfo nominalColumn = new(Resources.LegendColumnCaptionNominal, nameof(_nominalValue), UnboundColumnType.String);
        ColumnInfo roundnessColumn = new(Resources.LegendColumnCaptionRoundness, nameof(_roundness), UnboundColumnType.String);
        ColumnInfo eccentricityColumn = new(Resources.LegendColumnCaptionEccentricity, nameof(_eccentricity), UnboundColumnType.String);
        ColumnInfo ellipticityColumn = new(Resources.LegendColumnCaptionEllipticity, nameof(_ellipticity), UnboundColumnType.String);
        return new []
        {
            minColumn,
            maxColumn,
            averageColumn,
            nominalColumn,
            roundnessColumn,
            eccentricityColumn,
            ellipticityColumn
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
            case nameof(_nominalValue):
                return _nominalValue;
            case nameof(_avgGap):
                return _avgGap;
            case nameof(_roundness):
                return _roundness;
            case nameof(_eccentricity):
                return _eccentricity;
            case nameof(_ellipticity):
                return _ellipticity;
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
        _avgGap = GetAverageGap();
        _roundness = GetRoundness();
        _eccentricity = GetEccentricity();
        _ellipticity = GetEllipticity();
        base.NotifyAllPropertiesChanged();
    }

    private string GetNominalValue()
    {
        if (Series.SeriesConfiguration is not HydroRotorDataSeriesConfiguration seriesConfiguration)
            return string.Empty;
        return SeriesTextHelper.GetFloatValueText(seriesConfiguration.NominalValue, NOMINAL_VALUE_DECIMALS);
    }

    private string GetMinGapInfo() => ((IHydroSeries)Series).GetMinimumGapInformation();

    private string GetMaxGapInfo() => ((IHydroSeries)Series).GetMaximumGapInformation();

    private string GetAverageGap() => ((IHydroSeries)Series).GetAverageGapInformation();

    private string GetRoundness() => ((IHydroSeries)Series).GetRoundnessInformation();

    private string GetEccentricity() => ((IHydroSeries)Series).GetEccentricityInformation();

    private string GetEllipticity() => ((IHydroSeries)Series).GetEllipticityInformation();
}
