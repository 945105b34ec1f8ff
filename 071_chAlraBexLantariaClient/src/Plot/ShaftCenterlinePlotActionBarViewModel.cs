/*
 * Passes the shaft centerline plot's action bar choices for baseline mode, trend visibility and
 * zero gap straight to the property of the same meaning on ShaftCenterlinePlotModel. The class
 * holds no state beyond that model reference.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class ShaftCenterlinePlotActionBarViewModel : IActionBarViewModel
    {
        #region public properties

        public ShaftCenterlinePlotModel PlotModel { get; }

        #endregion // public properties

        #region constructors
        public ShaftCenterlinePlotActionBarViewModel(ShaftCenterlinePlotModel plotModel)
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
        /// <summary>
        /// active is written to ZeroGap as is, so switching zero gap off is the same call with
        /// false.
        /// </summary>
        public void SetZeroGap(bool active)
        {
            PlotModel.ZeroGap = active;
        }

        #endregion // public methods
    }
}
