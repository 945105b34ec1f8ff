/*
 * Gives the waveform plot's action bar a baseline mode setter that writes through to
 * WaveformPlotModel, and a PlotTimeNavigationControlViewModel built on the same model for moving
 * through time.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class WaveformPlotActionBarViewModel : IActionBarViewModel, IPlotTimeNavigationViewModel
    {
        #region public properties

        public WaveformPlotModel PlotModel { get; }

        public PlotTimeNavigationControlViewModel PlotTimeNavigationControlViewModel { get; }

        #endregion // public properties

        #region constructors

        public WaveformPlotActionBarViewModel(WaveformPlotModel plotModel)
        {
            PlotModel = plotModel;
            // Both properties refer to the single plotModel passed in, so baseline changes and
            // time navigation act on the same plot.
            PlotTimeNavigationControlViewModel = new PlotTimeNavigationControlViewModel(plotModel);
        }

        #endregion // constructors

        #region public methods

        public void SetBaselineMode(BaselineMode baselineMode)
        {
            PlotModel.BaselineMode = baselineMode;
        }


        #endregion // public methods
    }
}
