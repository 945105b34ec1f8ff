/*
 * Adapts the shared plot view model to the shaft centerline plot, with its own action bar and
 * exporter and severity levels turned off. Both reference setters read the single-index data
 * cursor. They then push the cursor position of each visible series that has data into that
 * series, either as a baseline or as a DC gap reference.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class ShaftCenterlinePlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
    {
        /// <summary>
        /// This is a direct cast, so it throws InvalidCastException if the base holds a model of
        /// another type.
        /// </summary>
        public ShaftCenterlinePlotModel ShaftCenterlinePlotModel => (ShaftCenterlinePlotModel)PlotModel;

        public ShaftCenterlinePlotActionBarViewModel ShaftCenterlinePlotActionBarViewModel { get; }

        public IActionBarViewModel ActionBarViewModel => ShaftCenterlinePlotActionBarViewModel;

        #region PlotViewModel member overrides

        public override bool AllowSeverityLevel => false;

        public override IPlotExporter PlotExporter => ShaftCenterlinePlotExporter.Instance;

        #endregion

        #region Constructor

        public ShaftCenterlinePlotViewModel(
            PlotDataManager plotDataManager,
            bool useHardwareAcceleration,
            ShaftCenterlinePlotModel plotModel)
            : base(plotDataManager, useHardwareAcceleration, plotModel)
        {
            // The action bar is built from the constructor argument, so it and the base class
            // share one model instance.
            ShaftCenterlinePlotActionBarViewModel = new ShaftCenterlinePlotActionBarViewModel(plotModel);
        }

        #endregion Constructor

        #region PlotViewModel member overrides

        public override void SetBaseline()
        {
            // A cursor of any other kind, or no cursor at all, ends in InvalidOperationException
            // before any series is touched.
            var singleDataCursor = PlotModel.DataCursor as DataCursor.SingleDataCursor1Index
                                   ?? throw new InvalidOperationException("This operation expects an instance of SingleDataCursor1Index depending on the IndexMode.");

            // ToArray takes a snapshot, so the loop runs over a fixed array rather than the live
            // collection; OfType then keeps only series that accept a baseline.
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

        public override void SetDcGapReferences()
        {
            var singleDataCursor = PlotModel.DataCursor as DataCursor.SingleDataCursor1Index
                                   ?? throw new InvalidOperationException("This operation expects an instance of SingleDataCursor1Index depending on the IndexMode.");

            foreach (var plotMeasurement in PlotModel.DataSeries.Where(s => s.Visible && s.HasData)
                                                      .ToArray()
                                                      .OfType<ShaftCenterlineSeries>())
            {
                var index = singleDataCursor.GetIndexForSeries(plotMeasurement, out var indexMode);
                // As with baselines, a series that is out of range keeps its previous DC gap
                // reference.
                if (indexMode != IndexMode.OutOfRange)
                {
                    plotMeasurement.SetDcGapReference(index);
                }
            }
        }

        #endregion PlotViewModel member overrides
    }
}
