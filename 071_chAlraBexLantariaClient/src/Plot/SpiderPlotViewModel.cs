/*
 * Adapts the shared plot view model to spider plots. Zoom, pan, decimation display and the time
 * range controller are all off, and the plot action stays fixed at selection. A timestamp picked
 * in the action bar becomes a zero-width global time range, and clearing it sets the range to
 * null.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SpiderPlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
    {
        public SpiderPlotModel SpiderPlotModel => PlotModel as SpiderPlotModel;

        public SpiderPlotActionBarViewModel SpiderPlotActionBarViewModel { get; }

        public IActionBarViewModel ActionBarViewModel => SpiderPlotActionBarViewModel;

        #region PlotViewModel member overrides

        public override bool DisplayDecimation => false;

        public override IPlotExporter PlotExporter => CustomPlotExporter<SpiderPlotExporter, SpiderPlot>.Instance;

        #endregion

        #region Constructor

        public SpiderPlotViewModel(
            PlotDataManager plotDataManager,
            bool useHardwareAcceleration,
            SpiderPlotModel plotModel)
            : base(plotDataManager, useHardwareAcceleration, plotModel)
        {
            SpiderPlotActionBarViewModel = new SpiderPlotActionBarViewModel(plotModel);
            // The handler is attached once, here; the view model never detaches it.
            SpiderPlotActionBarViewModel.SelectedTimestampChanged += OnActionBarSelectedTimestampChanged;
        }

        private void OnActionBarSelectedTimestampChanged(object sender, EventArgs<DateTime?> eventArgs)
        {
            // For example, picking T gives the range [T, T], while a null selection clears the
            // range.
            GlobalTimeRange = eventArgs.Data.HasValue ? new TimeRange(eventArgs.Data.Value, eventArgs.Data.Value) : null;
        }

        #endregion Constructor

        #region PlotViewModel member overrides

        public override bool UseTimeRangeController => false;

        public override bool CanZoom => false;

        public override bool CanPan => false;

        public override void SetBaseline()
        {
            // Only the visible entries of the active single data get a baseline, through the
            // parameterless SetBaseline on each entry's measurement.
            SpiderPlotModel.ActiveSingleData
                           .Where(b => b.Visible)
                           .ToArray()
                           .ForEach(b => b.PlotMeasurement.SetBaseline());
        }

        /// <summary>
        /// Reading always yields Selection, and any attempt to set another action throws
        /// NotSupportedException.
        /// </summary>
        public override PlotAction ActivePlotAction
        {
            get => PlotAction.Selection;
            set => throw new NotSupportedException("120");
        }

        #endregion PlotViewModel member overrides
    }
}
