using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Hydro;
using System.Collections.Generic;
using DevExpress.Data;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro
{
    /// <summary>
    /// Specialized polar waveform plot legend item for waveform series.
    /// </summary>
    public sealed class HydroPolarWaveformPlotWaveformLegendItem : PolarWaveformPlotLegendItem
    {
        #region Fields

        /// <summary>
        /// Nominal value text is always printed with 4 decimals.
        /// </summary>
        private const int NOMINAL_VALUE_DECIMALS = 4;

        /// <summary>
        /// This value is set once in the constructor and not refreshed with new data.
        /// </summary>
        private readonly string _nominalValue;
        /// <summary>
        /// The fields below are null until the first call to NotifyAllPropertiesChanged.
        /// </summary>
        private string _minGapInfo;
        private string _maxGapInfo;
        private string _avgGap;
        private string _roundness;
        private string _eccentricity;
        private string _ellipticity;

        #endregion Fields

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroPolarWaveformPlotWaveformLegendItem"/> class.
        /// </summary>
        /// <param name="plotLegend">The legend of the polar waveform plot.</param>
        /// <param name="series"><see cref="IHydroWaveformSeries"/> or <see cref="IHydroRotorDataSeries"/>.</param>
        public HydroPolarWaveformPlotWaveformLegendItem(PlotLegend plotLegend, ISeries1Index series) : base(plotLegend, series)
        {
            // The nominal value depends only on the series configuration, so it is read once.
            _nominalValue = GetNominalValue();
        }

        #endregion Construction

        #region PlotLegendItem overrides
        
        /// <summary>
        /// Gets information about the custom legend columns.
        /// </summary>
        /// <returns>Column info.</returns>
        public override IEnumerable<ColumnInfo> GetDynamicColumnsInfo()
        {
            // Each caption must stay paired with the column name that GetValueForColumn switches
            // on.
            ColumnInfo minGapColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionMin, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_MIN, UnboundColumnType.String);
            ColumnInfo maxGapColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionMax, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_MAX, UnboundColumnType.String);
            ColumnInfo avgGapColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionAverage, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_AVERAGE, UnboundColumnType.String);
            ColumnInfo nominalColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionNominal, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_NOMINAL, UnboundColumnType.String);
            ColumnInfo roundnessColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionRoundness, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_ROUNDNESS, UnboundColumnType.String);
            ColumnInfo eccentricityColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionEccentricity, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_ECCENTRICITY, UnboundColumnType.String);
            ColumnInfo ellipticityColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionEllipticity, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_ELLIPTICITY, UnboundColumnType.String);

            // The array order is the order in which the columns appear in the legend.
            return new[] { minGapColumnInfo, maxGapColumnInfo, avgGapColumnInfo, nominalColumnInfo, roundnessColumnInfo, eccentricityColumnInfo, ellipticityColumnInfo };
        }

        /// <summary>
        /// Gets the value corresponding to a given column.
        /// </summary>
        /// <param name="columnName">Column name.</param>
        /// <returns>The custom column value.</returns>
        public override object GetValueForColumn(string columnName)
        {
            // Names not listed here are resolved by the base legend item.
            switch (columnName)
            {
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_MIN:
                    return _minGapInfo;
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_MAX:
                    return _maxGapInfo;
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_NOMINAL:
                    return _nominalValue;
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_AVERAGE:
                    return _avgGap;
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_ROUNDNESS:
                    return _roundness;
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_ECCENTRICITY:
                    return _eccentricity;
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_ELLIPTICITY:
                    return _ellipticity;
                default:
                    return base.GetValueForColumn(columnName);
            }
        }

        /// <summary>
        /// Notifies user that a new series' data is added.
        /// </summary>
        protected override void NotifyAllPropertiesChanged()
        {
            // Values are recomputed before the base notification, so bound columns read fresh
            // text.
            _minGapInfo = GetMinGapInfo();
            _maxGapInfo = GetMaxGapInfo();
            _avgGap = GetAverageGap();
            _roundness = GetRoundness();
            _eccentricity = GetEccentricity();
            _ellipticity = GetEllipticity();
            base.NotifyAllPropertiesChanged();
        }

        #endregion PlotLegendItem overrides

        #region Helpers

        /// <summary>
        /// Gets nominal value as string.
        /// </summary>
        /// <returns>Nominal value or an empty string if value not valid.</returns>
        private string GetNominalValue()
        {
            // A configuration of another type leaves the nominal column empty.
            var config = Series.SeriesConfiguration as HydroWaveformSeriesConfiguration;
            if (config == null)
                return string.Empty;

            return SeriesTextHelper.GetFloatValueText(config.NominalValue, NOMINAL_VALUE_DECIMALS);
        }

        /// <summary>
        /// Gets min gap information as string.
        /// </summary>
        /// <returns>Min gap value or an empty string if value not valid.</returns>
        private string GetMinGapInfo()
        {
            // The direct cast throws InvalidCastException if the series does not implement
            // IHydroSeries. The helper tolerates only null.
            return HydroSeriesTextHelper.GetMinimumGapInformation((IHydroSeries)Series);
        }

        /// <summary>
        /// Gets max gap information as string.
        /// </summary>
        /// <returns>Max gap value or an empty string if value not valid.</returns>
        private string GetMaxGapInfo()
        {
            // Uses the same format as the minimum: value @ pole @ angle, with the pole left out
            // when not positive.
            return HydroSeriesTextHelper.GetMaximumGapInformation((IHydroSeries)Series);
        }

        /// <summary>
        /// Gets average gap as string.
        /// </summary>
        /// <returns>Average gap value in text format or an empty string if value is not valid.</returns>
        private string GetAverageGap()
        {
            // A NaN average shows the N/A resource text.
            return HydroSeriesTextHelper.GetAverageGapInformation((IHydroSeries)Series);
        }

        /// <summary>
        /// Gets roundness as string.
        /// </summary>
        /// <returns>Roundness value in text format or an empty string if value is not valid.</returns>
        private string GetRoundness()
        {
            // A NaN roundness gives an empty string.
            return HydroSeriesTextHelper.GetRoundnessInformation((IHydroSeries)Series);
        }

        /// <summary>
        /// Gets eccentricity information as string.
        /// </summary>
        /// <returns>Aritmetric eccentricity value in text format or an empty string if value is not valid.</returns>
        private string GetEccentricity()
        {
            // The result reads amplitude / phase, with the phase converted to the angle
            // dimension's convention and unit.
            return HydroSeriesTextHelper.GetEccentricityInformation((IHydroSeries)Series);
        }

        /// <summary>
        /// Gets ellipticity information as string.
        /// </summary>
        /// <returns>Aritmetric ellipticity value in text format or an empty string if value is not valid.</returns>
        private string GetEllipticity()
        {
            // A NaN amplitude gives an empty string. A NaN phase alone shows N/A after the slash.
            return HydroSeriesTextHelper.GetEllipticityInformation((IHydroSeries)Series);
        }

        #endregion Helpers
    }
}
