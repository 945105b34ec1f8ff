/*
 * Polar variant of the plot view model that adds an action bar, a polar exporter, severity levels
 * and a ZoomReset event, and sets baselines and slow rolls from the single data cursor.
 * SetBaseline and SetSlowRolls take the same path: require a SingleDataCursor1Index, snapshot the
 * visible series that have data, keep those implementing the matching interface, and apply the
 * cursor index to each series whose index is not out of range.
 */
using System;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PolarPlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
    {
        public event EventHandler ZoomReset;

        public PolarPlotModel PolarPlotModel
        {
            // The constructor only accepts a PolarPlotModel and PlotModel is set nowhere else, so
            // this cast yields that model.
            get { return PlotModel as PolarPlotModel; }
        }

        public PolarPlotActionBarViewModel PolarPlotActionBarViewModel { get; private set; }

        public IActionBarViewModel ActionBarViewModel
        {
            get { return PolarPlotActionBarViewModel; }
        }

        public override bool AllowSeverityLevel
        {
            get { return true; }
        }

        public override IPlotExporter PlotExporter
        {
            get { return PolarPlotExporter.Instance; }
        }

        public PolarPlotViewModel(PlotDataManager plotDataManager, bool useHardwareAcceleration, PolarPlotModel plotModel)
            : base(plotDataManager, useHardwareAcceleration, plotModel)
        {
            PolarPlotActionBarViewModel = new PolarPlotActionBarViewModel(plotModel);
        }

        public override void ResetZoom()
        {
	        // ZoomReset is raised even when the base returns early because CanZoom is false.
	        base.ResetZoom();
	        ZoomReset?.Invoke(this, EventArgs.Empty);
        }

		public override void SetBaseline()
        {
            SingleDataCursor1Index singleDataCursor = PlotModel.DataCursor as SingleDataCursor1Index;
            if (singleDataCursor == null)
            {
                throw new InvalidOperationException("The current plot has no valid data cursor.");
            }

            // ToArray snapshots the filtered series before the loop; series where the cursor
            // position is out of range keep their current baseline.
            foreach (IBaselineSeries baselineSeries in PlotModel.DataSeries.Where(s => s.Visible && s.HasData).ToArray().OfType<IBaselineSeries>())
            {
                double index = singleDataCursor.GetIndexForSeries(baselineSeries, out IndexMode indexMode);
                if (indexMode != IndexMode.OutOfRange)
                {
                    baselineSeries.SetBaseline(index);
                }
            }
        }

        public override void SetSlowRolls()
        {
            SingleDataCursor1Index singleDataCursor = PlotModel.DataCursor as SingleDataCursor1Index;
            if (singleDataCursor == null)
            {
                throw new InvalidOperationException("The current plot has no valid data cursor.");
            }

            foreach (ISlowRollSeries series in PlotModel.DataSeries.Where(s => s.Visible && s.HasData).ToArray().OfType<ISlowRollSeries>())
            {
                double index = singleDataCursor.GetIndexForSeries(series, out IndexMode indexMode);
                if (indexMode != IndexMode.OutOfRange)
                {
                    series.SetSlowRoll(index);
                }
            }
        }
    }
}
