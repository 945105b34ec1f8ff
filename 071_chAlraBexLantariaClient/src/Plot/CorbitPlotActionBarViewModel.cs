/*
 * Holds the corbit plot model passed to its constructor and exposes it read-only for an action
 * bar, adding no behaviour of its own.
 */
namespace ch.AlraBex.Lantaria.Client.Plot;

    public class CorbitPlotActionBarViewModel : IActionBarViewModel
    {
        #region Public Properties

        public CorbitPlotModel PlotModel { get; }

        #endregion

        #region Constructors

        public CorbitPlotActionBarViewModel(CorbitPlotModel plotModel)
        {
            PlotModel = plotModel;
        }

        #endregion
    }
