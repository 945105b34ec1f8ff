/*
 * View model for the Corbit plot. It forwards the data manager, acceleration flag and model to
 * PlotViewModel, builds an action bar view model over the same model, and uses the shared Corbit
 * exporter.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Plot;

public class CorbitPlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
{
    //==DATA=============================================================================

    #region Event

    public event EventHandler ZoomReset;

    #endregion

    #region Properties

    /// <summary>
    /// This is a direct cast, so it throws if PlotModel is not a CorbitPlotModel; the constructor
    /// supplies one.
    /// </summary>
    public CorbitPlotModel CorbitPlotModel => (CorbitPlotModel) PlotModel;

    public CorbitPlotActionBarViewModel CorbitPlotActionBarViewModel { get; }

    public IActionBarViewModel ActionBarViewModel => CorbitPlotActionBarViewModel;

    public override IPlotExporter PlotExporter => CorbitPlotExporter.Instance;

    #endregion

    //==CODE=============================================================================

    #region Constructor

    public CorbitPlotViewModel(PlotDataManager plotDataManager, bool useHardwareAcceleration,
                               CorbitPlotModel plotModel)
        : base(plotDataManager, useHardwareAcceleration, plotModel)
    {
        CorbitPlotActionBarViewModel = new CorbitPlotActionBarViewModel(plotModel);
    }

    #endregion

    #region Public methods

    public override void ResetZoom()
    {
        base.ResetZoom();

        // Raised only after the base reset has completed, so listeners see the reset state.
        ZoomReset?.Invoke(this, EventArgs.Empty);
    }

    #endregion
}
