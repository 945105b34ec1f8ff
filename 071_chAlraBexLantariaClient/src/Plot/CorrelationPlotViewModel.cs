/*
 * View model for the correlation plot. It wraps a CorrelationPlotModel, builds its action bar view
 * model over that same model, turns off severity levels, and uses the shared correlation exporter.
 */
namespace ch.AlraBex.Lantaria.Client.Plot;

public class CorrelationPlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
{
    //==DATA=============================================================================

    #region Properties

    public CorrelationPlotModel CorrelationPlotModel => (CorrelationPlotModel) PlotModel;

    public CorrelationPlotActionBarViewModel CorrelationPlotActionBarViewModel { get; }

    public IActionBarViewModel ActionBarViewModel => CorrelationPlotActionBarViewModel;

    /// <summary>
    /// Severity levels are not offered for this plot type.
    /// </summary>
    public override bool AllowSeverityLevel => false;

    public override IPlotExporter PlotExporter => CorrelationPlotExporter.Instance;

    #endregion

    //==CODE=============================================================================

    #region Constructor

    public CorrelationPlotViewModel(PlotDataManager plotDataManager, bool useHardwareAcceleration,
                                    CorrelationPlotModel plotModel)
        : base(plotDataManager, useHardwareAcceleration, plotModel)
    {
        // The action bar gets the constructor's model, which is the same instance handed to the
        // base.
        CorrelationPlotActionBarViewModel = new CorrelationPlotActionBarViewModel(plotModel);
    }

    #endregion
}
