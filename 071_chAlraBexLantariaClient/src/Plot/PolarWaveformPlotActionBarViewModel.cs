/*
 * Pairs a PolarWaveformPlotModel with a PlotTimeNavigationControlViewModel built from that same
 * model, so an action bar can offer time navigation; the class has no setters of its own.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PolarWaveformPlotActionBarViewModel : IActionBarViewModel, IPlotTimeNavigationViewModel
    {
        #region public properties

        public PlotTimeNavigationControlViewModel PlotTimeNavigationControlViewModel { get; }

        public PolarWaveformPlotModel PlotModel { get; }

        #endregion // public properties

        #region constructors

        public PolarWaveformPlotActionBarViewModel(PolarWaveformPlotModel plotModel)
        {
            PlotModel = plotModel;
            // The navigation view model gets the same model instance, so time navigation acts on
            // the plot this action bar shows.
            PlotTimeNavigationControlViewModel = new PlotTimeNavigationControlViewModel(plotModel);
        }

        #endregion // constructors
    }
}
