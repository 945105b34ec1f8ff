/*
 * Forwards baseline mode and slow roll compensation choices from the trend plot's action bar to
 * its TrendPlotModel. Unlike the waveform, spectrum, spider and table action bar view models, it
 * offers no time navigation.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class TrendPlotActionBarViewModel : IActionBarViewModel
    {
        #region public properties

        public TrendPlotModel PlotModel { get; }

        #endregion // public properties

        #region constructors
        public TrendPlotActionBarViewModel(TrendPlotModel plotModel)
        {
            PlotModel = plotModel;
        }

        #endregion // constructors

        #region public methods

        public void SetBaselineMode(BaselineMode baselineMode)
        {
            PlotModel.BaselineMode = baselineMode;
        }

        /// <summary>
        /// true switches compensation on and false switches it off; the model decides how the
        /// plotted values change.
        /// </summary>
        public void ApplySlowRollCompensation(bool apply)
        {
            PlotModel.ApplySlowRollCompensation = apply;
        }

        #endregion // public methods
    }
}
