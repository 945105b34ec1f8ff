/*
 * View model for the long waveform plot. It builds an action bar view model over its model, uses
 * the shared long waveform exporter, and replaces the decimation summary text with a variant for
 * this plot.
 */
namespace ch.AlraBex.Lantaria.Client.Plot;

public class LongWaveformPlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
{
    //==DATA=============================================================================

    #region Properties

    public LongWaveformPlotModel LongWaveformPlotModel => (LongWaveformPlotModel) PlotModel;

    public LongWaveformPlotActionBarViewModel LongWaveformPlotActionBarViewModel { get; }

    public IActionBarViewModel ActionBarViewModel => LongWaveformPlotActionBarViewModel;

    public override IPlotExporter PlotExporter => LongWaveformPlotExporter.Instance;

    /// <summary>
    /// Replaces the base resource text shown in the summary bar's decimation entry.
    /// </summary>
    public override string DecimationItemsText => Client.Plot.Properties.Resources.SummaryBar_DecimationItemsText_LongWFPlot;

    #endregion

    //==CODE=============================================================================

    #region Constructor

    public LongWaveformPlotViewModel(PlotDataManager plotDataManager, bool useHardwareAcceleration,
                                     LongWaveformPlotModel plotModel)
        : base(plotDataManager, useHardwareAcceleration, plotModel)
    {
        // The action bar works on the same model instance that is passed to the base constructor.
        LongWaveformPlotActionBarViewModel = new LongWaveformPlotActionBarViewModel(plotModel);
    }

    #endregion
}
