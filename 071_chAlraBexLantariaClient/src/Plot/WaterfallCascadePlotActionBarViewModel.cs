/*
 * Holds the WaterfallCascadePlotModel for the waterfall/cascade action bar and turns the
 * Projections check button into a write of ProjectionsVisible on that model.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    #region WaterfallCascadePlotActionBarViewModel

    public class WaterfallCascadePlotActionBarViewModel : IActionBarViewModel
    {
        #region public properties

        public WaterfallCascadePlotModel PlotModel { get; }

        #endregion // public properties

        #region constructors
        public WaterfallCascadePlotActionBarViewModel(
            WaterfallCascadePlotModel plotModel)
        {
            PlotModel = plotModel;
        }

        /// <summary>
        /// Called by the action bar's check button handler with the button's checked state; the
        /// value is written without comparing it with the current one.
        /// </summary>
        public void SetProjectionsVisible(bool visible)
        {
            PlotModel.ProjectionsVisible = visible;
        }

        #endregion // constructors
    }
    #endregion // WaterfallCascadePlotActionBarViewModel
}
