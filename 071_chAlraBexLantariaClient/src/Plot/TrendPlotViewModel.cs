/*
 * Adapts the shared plot view model to trend plots, with its own action bar and exporter, and
 * severity levels allowed. It names the time, elapsed time and rotation speed dimensions itself
 * and leaves all others to the base. Baselines and slow rolls are both taken at the single-index
 * cursor position of each visible series that has data.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class TrendPlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
    {
        public TrendPlotModel TrendPlotModel => PlotModel as TrendPlotModel;

        public TrendPlotActionBarViewModel TrendPlotActionBarViewModel { get; }

        public IActionBarViewModel ActionBarViewModel => TrendPlotActionBarViewModel;

        #region PlotViewModel member overrides

        public override bool AllowSeverityLevel => true;

        public override IPlotExporter PlotExporter => TrendPlotExporter.Instance;

        public TrendPlotViewModel(PlotDataManager plotDataManager, bool useHardwareAcceleration, TrendPlotModel plotModel) : base(plotDataManager, useHardwareAcceleration, plotModel)
        {
            TrendPlotActionBarViewModel = new TrendPlotActionBarViewModel(plotModel);
        }


        /// <summary>
        /// Each check uses object.Equals, which also handles null; the first match decides the
        /// name.
        /// </summary>
        public override string GetDimensionName(SeriesDimensionType seriesDimensionType)
        {
            if (Equals(seriesDimensionType, SeriesDimensionType.Time))
            {
                return Properties.Resources.TrendPlot_TimeDimensionName;
            }

            if (Equals(seriesDimensionType, SeriesDimensionType.ElapsedTime))
            {
                return Properties.Resources.TrendPlot_ElapsedTimeDimensionName;
            }

            if (Equals(seriesDimensionType, SeriesDimensionType.RotationSpeed))
            {
                return Properties.Resources.TrendPlot_RotationSpeedDimensionName;
            }

            // Any dimension not matched above gets the base class name.
            return base.GetDimensionName(seriesDimensionType);
        }
        #endregion PlotViewModel member overrides

        public override void SetBaseline()
        {
            // Throws InvalidOperationException when the plot's cursor is not a single-index
            // cursor, before any series changes.
            var singleDataCursor = PlotModel.DataCursor as SingleDataCursor1Index
                                   ?? throw new InvalidOperationException("This operation expects an instance of SingleDataCursor1Index depending on the IndexMode.");

            // The snapshot array keeps the loop off the live DataSeries, and OfType keeps only
            // baseline-capable series.
            foreach (var plotMeasurement in PlotModel.DataSeries.Where(s => s.Visible && s.HasData)
                                                      .ToArray()
                                                      .OfType<IBaselineSeries>())
            {
                var index = singleDataCursor.GetIndexForSeries(plotMeasurement, out var indexMode);
                // A series whose data does not reach the cursor is skipped and keeps its previous
                // baseline.
                if (indexMode != IndexMode.OutOfRange)
                {
                    plotMeasurement.SetBaseline(index);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as SetBaseline, but for series that support a slow roll, storing
        /// the cursor index as their slow roll.
        /// </summary>
        public override void SetSlowRolls()
        {
            var singleDataCursor = PlotModel.DataCursor as SingleDataCursor1Index
                                   ?? throw new InvalidOperationException("This operation expects an instance of SingleDataCursor1Index depending on the IndexMode.");

            foreach (var plotMeasurement in PlotModel.DataSeries.Where(s => s.Visible && s.HasData)
                                                      .ToArray()
                                                      .OfType<ISlowRollSeries>())
            {
                var index = singleDataCursor.GetIndexForSeries(plotMeasurement, out var indexMode);
                // A series that is out of range keeps its previous slow roll.
                if (indexMode != IndexMode.OutOfRange)
                {
                    plotMeasurement.SetSlowRoll(index);
                }
            }
        }
    }
}
