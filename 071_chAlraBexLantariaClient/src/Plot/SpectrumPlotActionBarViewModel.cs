/*
 * Connects a SpectrumPlotModel to its action bar. Baseline mode and peak hold are written straight
 * to the model, while a PlotTimeNavigationControlViewModel built on the same model handles moving
 * through time.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    #region SpectrumPlotActionBarViewModel

    public class SpectrumPlotActionBarViewModel : IActionBarViewModel, IPlotTimeNavigationViewModel
    {
        #region public properties

        public SpectrumPlotModel PlotModel { get; }

        public PlotTimeNavigationControlViewModel PlotTimeNavigationControlViewModel { get; }

        #endregion // public properties

        #region constructors
        public SpectrumPlotActionBarViewModel(
            SpectrumPlotModel plotModel)
        {
            PlotModel = plotModel;
            // Created once here and never replaced, so the get-only property always returns this
            // same navigation view model.
            PlotTimeNavigationControlViewModel = new PlotTimeNavigationControlViewModel(plotModel);
        }

        public void SetBaselineMode(BaselineMode baselineMode)
        {
            PlotModel.BaselineMode = baselineMode;
        }

        /// <summary>
        /// Only sets PeakHold; any holding or resetting of peaks that follows is done by the model.
        /// </summary>
        public void SetPeakHold(bool active)
        {
            PlotModel.PeakHold = active;
        }
        #endregion // constructors
    }
    #endregion // SpectrumPlotActionBarViewModel
}
