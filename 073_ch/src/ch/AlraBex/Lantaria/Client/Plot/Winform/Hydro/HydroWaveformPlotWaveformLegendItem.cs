using DevExpress.Data;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Hydro;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro
{
    /// <summary>
    /// Specialized waveform plot waveform legend item class.
    /// </summary>
    public sealed class HydroWaveformPlotWaveformLegendItem : WaveformPlotLegendItem
    {
        #region Fields

        /// <summary>
        /// Minimum width for the Min column, which holds value, pole and angle in one cell.
        /// </summary>
        private const int MIN_GAP_COLUMN_WIDTH = 160;
        /// <summary>
        /// Nominal value text is always printed with 4 decimals.
        /// </summary>
        private const int NOMINAL_GAP_DECIMALS = 4;

        /// <summary>
        /// Set once in the constructor. Only min and max are refreshed with new data.
        /// </summary>
        private readonly string _nominalValue;
        private string _minGapInfo;
        private string _maxGapInfo;
        #endregion Fields

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroWaveformPlotWaveformLegendItem"/> class.
        /// </summary>
        /// <param name="plotLegend">The plot legend of the waveform plot.</param> 
        /// <param name="series">Waveform series.</param>
        public HydroWaveformPlotWaveformLegendItem(PlotLegend plotLegend, ISeries1Index series)
            : base(plotLegend, series)
        {
            // Depends only on the configuration, so it is computed once.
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
            ColumnInfo nominalColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionNominal, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_NOMINAL, UnboundColumnType.String);
            // Only the Min column gets a minimum width. Max holds the same kind of text but has no
            // width set.
            ColumnInfo minGapColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionMin, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_MIN, UnboundColumnType.String, minWidth: MIN_GAP_COLUMN_WIDTH);
            ColumnInfo maxGapColumnInfo = new ColumnInfo(Properties.Resources.LegendColumnCaptionMax, HydroSeriesTextHelper.LEGEND_ITEM_COLUMN_NAME_MAX, UnboundColumnType.String);

            // This order is the order in which the columns appear: Nominal, Min, Max.
            return new[] { nominalColumnInfo, minGapColumnInfo, maxGapColumnInfo };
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
                default:
                    return base.GetValueForColumn(columnName);
            }
        }

        /// <summary>
        /// Notifies user that a new series' data is added.
        /// </summary>
        protected override void NotifyAllPropertiesChanged()
        {
            // Refreshed before the base notification so listeners see current text.
            _minGapInfo = GetMinGapInfo();
            _maxGapInfo = GetMaxGapInfo();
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
            // Non-hydro configurations leave the nominal cell empty.
            var config = Series.SeriesConfiguration as HydroWaveformSeriesConfiguration;
            if (config == null)
                return string.Empty;

            return SeriesTextHelper.GetFloatValueText(config.NominalValue, NOMINAL_GAP_DECIMALS);
        }

        /// <summary>
        /// Gets min gap information as string.
        /// </summary>
        /// <returns>Min gap value or an empty string if value not valid.</returns>
        private string GetMinGapInfo()
        {
            // The direct cast throws if the series is not an IHydroSeries.
            return HydroSeriesTextHelper.GetMinimumGapInformation((IHydroSeries)Series);
        }

        /// <summary>
        /// Gets max gap information as string.
        /// </summary>
        /// <returns>Max gap value or an empty string if value not valid.</returns>
        private string GetMaxGapInfo()
        {
            // Text is value @ pole @ angle, or value @ angle without a positive pole number.
            return HydroSeriesTextHelper.GetMaximumGapInformation((IHydroSeries)Series);
        }
        #endregion Helpers
    }
}
