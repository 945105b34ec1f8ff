/*
 * Polar waveform variant of the plot view model: it adds an action bar built from the model,
 * raises ZoomReset after each reset, allows severity levels and turns off decimation display.
 */
using System;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PolarWaveformPlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
    {
        public event EventHandler ZoomReset;

        public PolarWaveformPlotActionBarViewModel PolarWaveformPlotActionBarViewModel { get; private set; }

        public IActionBarViewModel ActionBarViewModel
        {
            get { return PolarWaveformPlotActionBarViewModel; }
        }

        public override bool DisplayDecimation
        {
            get { return false; }
        }

        public override bool AllowSeverityLevel
        {
            get { return true; }
        }

        public PolarWaveformPlotViewModel(PlotDataManager plotDataManager, bool useHardwareAcceleration, PolarWaveformPlotModel plotModel)
            : base(plotDataManager, useHardwareAcceleration, plotModel)
        {
            PolarWaveformPlotActionBarViewModel = new PolarWaveformPlotActionBarViewModel(plotModel);
        }

        public override void ResetZoom()
        {
	        // The base ResetZoom may return without resetting when CanZoom is false, yet ZoomReset
	        // is still raised.
	        base.ResetZoom();
	        ZoomReset?.Invoke(this, EventArgs.Empty);
        }
    }
}
