/*
 * Wraps a correlation plot model for an action bar. Its two methods write the slow-roll
 * compensation and trend visibility flags straight into that model's properties, with no checks of
 * their own.
 */
namespace ch.AlraBex.Lantaria.Client.Plot;

    #region Usings

    #endregion


    public class CorrelationPlotActionBarViewModel : IActionBarViewModel
    {
        #region Public Properties

        public CorrelationPlotModel PlotModel { get; }

        #endregion // Public Properties

        #region Constructors

        public CorrelationPlotActionBarViewModel(CorrelationPlotModel plotModel)
        {
            PlotModel = plotModel;
        }

        #endregion // Constructors


        #region Public Methods

        public void ApplySlowRollCompensation(bool apply)
        {
            PlotModel.ApplySlowRollCompensation = apply;
        }

        public void SetTrendsVisible(bool visible)
        {
            PlotModel.TrendsVisible = visible;
        }

        #endregion // Public Methods
    }
