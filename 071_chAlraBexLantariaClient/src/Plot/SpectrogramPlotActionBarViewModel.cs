/*
 * Wraps a SpectrogramPlotModel for the action bar and offers one command, toggling projections,
 * which writes ProjectionsVisible on the model.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    #region SpectrogramPlotActionBarViewModel

    public class SpectrogramPlotActionBarViewModel : IActionBarViewModel
    {
        #region public properties

        public SpectrogramPlotModel PlotModel { get; }

        #endregion // public properties

        #region constructors
        public SpectrogramPlotActionBarViewModel(
            SpectrogramPlotModel plotModel)
        {
            PlotModel = plotModel;
        }

        /// <summary>
        /// An ordinary instance method even though it sits in the constructors region; every call
        /// overwrites the value set by the previous one.
        /// </summary>
        public void SetProjectionsVisible(bool visible)
        {
            PlotModel.ProjectionsVisible = visible;
        }

        #endregion // constructors
    }
    #endregion // SpectrogramPlotActionBarViewModel
}
