using System.Collections.Generic;

using DevExpress.Data;

using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Hydro;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.PlotLegendItems
{
    /// <summary>
    /// Specialized polar waveform plot legend item for rotor data series.
    /// </summary>
    public sealed class HydroPolarWaveformPlotRotorDataLegendItem : PolarWaveformPlotLegendItem
    {
        #region Fields
        /// <summary>
        /// Nominal gap text is always printed with 4 decimals, whatever the decimal places of the
        /// amplitude dimension.
        /// </summary>
        private const int NOMINAL_GAP_DECIMALS = 4;

        /// <summary>
        /// This value is computed once, in the constructor. Later changes to the series
        /// configuration are not reflected in it.
        /// </summary>
        private readonly string _nominalValue;
        /// <summary>
        /// The fields below are refreshed in NotifyAllPropertiesChanged and hold null until its
        /// first call.
        /// </summary>
        private string _minGapInfo;
        private string _maxGapInfo;
        private string _avgGap;
        private string _roundness;
        private string _eccentricity;
        private string _ellipticity;        
        #endregion Fields

        #region Construction
        public HydroPolarWaveformPlotRotorDataLegendItem(PlotLegend plotLegend, ISeries1Index series) : base(plotLegend, series)
        {
            // The nominal value comes from the series configuration, not the data, so it is read
            // only once.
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
            // The column name, not the variable name, ties a caption to its value in
            // GetValueForColumn. The caption and name in each line must stay paired.
            ColumnInfo avgGapColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionMin, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_MIN, UnboundColumnType.String);
            ColumnInfo roundnessColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionMax, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_MAX, UnboundColumnType.String);
            ColumnInfo eccentricityColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionAverage, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_AVERAGE, UnboundColumnType.String);
            ColumnInfo nominalColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionNominal, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_NOMINAL, UnboundColumnType.String);
            ColumnInfo maxGapColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionRoundness, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_ROUNDNESS, UnboundColumnType.String);
            ColumnInfo minGapColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionEccentricity, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_ECCENTRICITY, UnboundColumnType.String);
            ColumnInfo avgColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionEllipticity, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_ELLIPTICITY, UnboundColumnType.String);

            // The array order sets the column order in the legend: Min, Max, Average, Nominal,
            // Roundness, Eccentricity, Ellipticity.
            return new[] { avgGapColumnInfo, roundnessColumnInfo, eccentricityColumnInfo, nominalColumnInfo, maxGapColumnInfo, minGapColumnInfo, avgColumnInfo };
        }

        /// <summary>
        /// Gets the value corresponding to a given column.
        /// </summary>
        /// <param name="columnName">Column name.</param>
        /// <returns>The custom column value.</returns>
        public override object GetValueForColumn(string columnName)
        {

            // The names must equal those given in GetDynamicColumnsInfo. Any other name falls
            // through to the base class columns.
            switch (columnName)
            {
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_MIN:
                    return _minGapInfo;
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_MAX:
                    return _maxGapInfo;
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_AVERAGE:
                    return _avgGap;
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_ELLIPTICITY:
                    return _ellipticity;
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_NOMINAL:
                    return _nominalValue;
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_ROUNDNESS:
                    return _roundness;
                case HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_ECCENTRICITY:
                    return _eccentricity;
                default:
                    return base.GetValueForColumn(columnName);
            }
        }

        /// <summary>
        /// Notifies user that a new series' data is added.
        /// </summary>
        protected override void NotifyAllPropertiesChanged()
        {
            // The cached texts are refreshed before the base call, so listeners notified by the
            // base read current values.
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
            // Any configuration other than HydroWaveformSeriesConfiguration leaves the nominal
            // column empty.
            var config = Series.SeriesConfiguration as HydroWaveformSeriesConfiguration;
            if (config == null)
                return string.Empty;

            // For example, a nominal value of 12.5 is shown with 4 decimals.
            return SeriesTextHelper.GetFloatValueText(config.NominalValue, NOMINAL_GAP_DECIMALS);
        }

        /// <summary>
        /// Gets min gap information as string.
        /// </summary>
        /// <returns>Min gap value or an empty string if value not valid.</returns>
        private string GetMinGapInfo()
        {
            // The "as" cast gives null for a non-hydro series, and the helper then returns an
            // empty string instead of throwing.
            return HydroSeriesTextHelper.GetMinimumGapInformation(Series as IHydroSeries);
        }

        /// <summary>
        /// Gets max gap information as string.
        /// </summary>
        /// <returns>Max gap value or an empty string if value not valid.</returns>
        private string GetMaxGapInfo()
        {
            // Text has the form value @ pole @ angle, or value @ angle when no pole number is
            // known.
            return HydroSeriesTextHelper.GetMaximumGapInformation(Series as IHydroSeries);
        }

        /// <summary>
        /// Gets average gap as string.
        /// </summary>
        /// <returns>Average gap value in text format or an empty string if value is not valid.</returns>
        private string GetAverageGap()
        {
            // A NaN average is shown as the N/A resource text.
            return HydroSeriesTextHelper.GetAverageGapInformation(Series as IHydroSeries);
        }

        /// <summary>
        /// Gets roundness as string.
        /// </summary>
        /// <returns>Roundness value in text format or an empty string if value is not valid.</returns>
        private string GetRoundness()
        {
            // A NaN roundness gives an empty cell, not N/A.
            return HydroSeriesTextHelper.GetRoundnessInformation(Series as IHydroSeries);
        }

        /// <summary>
        /// Gets eccentricity information as string.
        /// </summary>
        /// <returns>Aritmetric eccentricity value in text format or an empty string if value is not valid.</returns>
        private string GetEccentricity()
        {
            // Text has the form amplitude / phase. Only the phase may show N/A.
            return HydroSeriesTextHelper.GetEccentricityInformation(Series as IHydroSeries);
        }

        /// <summary>
        /// Gets ellipticity information as string.
        /// </summary>
        /// <returns>Aritmetric ellipticity value in text format or an empty string if value is not valid.</returns>
        private string GetEllipticity()
        {
            // A NaN ellipticity amplitude gives an empty cell.
            return HydroSeriesTextHelper.GetEllipticityInformation(Series as IHydroSeries);
        }
        #endregion Helpers
    }
}
