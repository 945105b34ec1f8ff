
/*
 * Binds the spectrogram plot model to the shared plot view model. It adds an action bar built from
 * the same model, a spectrogram exporter, and no severity levels.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SpectrogramPlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
    {
        /// <summary>
        /// This is a direct cast, so it throws InvalidCastException when the base model is of
        /// another type.
        /// </summary>
        public SpectrogramPlotModel SpectrogramPlotModel => (SpectrogramPlotModel)PlotModel;

        public SpectrogramPlotActionBarViewModel SpectrogramPlotActionBarViewModel { get; }

        public IActionBarViewModel ActionBarViewModel => SpectrogramPlotActionBarViewModel;

        #region PlotViewModel member overrides

        public override IPlotExporter PlotExporter => SpectrogramPlotExporter.Instance;

        #endregion

        #region PlotViewModel member overrides

        public override bool AllowSeverityLevel => false;

        #endregion

        #region Constructor

        public SpectrogramPlotViewModel(PlotDataManager plotDataManager,
                                        bool useHardwareAcceleration,
                                        SpectrogramPlotModel plotModel)
            : base(plotDataManager, useHardwareAcceleration, plotModel)
        {
            // The action bar gets the constructor's model instance, the same one the base
            // receives.
            SpectrogramPlotActionBarViewModel = new SpectrogramPlotActionBarViewModel(plotModel);
        }

        #endregion Constructor
    }
}
