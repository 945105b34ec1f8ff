/*
 * Turns action bar choices for a polar plot into property writes on one PolarPlotModel. Each
 * setter assigns its argument directly, with no validation or change check, so any reaction to a
 * new value happens in the model.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PolarPlotActionBarViewModel : IActionBarViewModel
    {
        #region public properties

        public PolarPlotModel PlotModel { get; }

        #endregion // public properties

        #region constructors
        /// <summary>
        /// plotModel is stored as given, so a null here only fails later, when a setter
        /// dereferences PlotModel.
        /// </summary>
        public PolarPlotActionBarViewModel(PolarPlotModel plotModel)
        {
            PlotModel = plotModel;
        }

        #endregion // constructors

        #region public methods

        public void SetBaselineMode(BaselineMode baselineMode)
        {
            PlotModel.BaselineMode = baselineMode;
        }
        public void SetTrendsVisible(bool visible)
        {
            PlotModel.TrendsVisible = visible;
        }
        public void ApplySlowRollCompensation(bool apply)
        {
            PlotModel.ApplySlowRollCompensation = apply;
        }

        #endregion // public methods
    }
}
