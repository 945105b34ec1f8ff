/*
 * Drives a waterfall cascade plot: it wraps a WaterfallCascadePlotModel, builds its action bar
 * from that same model, exports through a shared exporter instance and disables severity levels. A
 * zoom reset runs the base reset first and then raises ZoomReset, so listeners see the restored
 * state.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class WaterfallCascadePlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
    {
        /// <summary>
        /// Uses an "as" cast, so this is null when PlotModel is another model type.
        /// </summary>
        public WaterfallCascadePlotModel WaterfallCascadePlotModel => PlotModel as WaterfallCascadePlotModel;
        public WaterfallCascadePlotActionBarViewModel WaterfallCascadePlotActionBarViewModel { get; }
        public IActionBarViewModel ActionBarViewModel => WaterfallCascadePlotActionBarViewModel;
        public override IPlotExporter PlotExporter => WaterfallCascadePlotExporter.Instance;
        public override bool AllowSeverityLevel => false;

        public WaterfallCascadePlotViewModel(PlotDataManager plotDataManager, bool useHardwareAcceleration, WaterfallCascadePlotModel plotModel) : base(plotDataManager, useHardwareAcceleration, plotModel)
        {
            WaterfallCascadePlotActionBarViewModel = new WaterfallCascadePlotActionBarViewModel(plotModel);
        }

        public override void ResetZoom()
        {
            base.ResetZoom();
            // Raised only after the base reset. With no subscribers, nothing is invoked.
            this.ZoomReset?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ZoomReset;
    }
}
