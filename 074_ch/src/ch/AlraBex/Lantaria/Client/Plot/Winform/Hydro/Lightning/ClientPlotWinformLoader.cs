using ch.AlraBex.Lantaria.Client.Chart;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.Lightning;

#region ClientPlotWinformLoader
/// <summary>
/// Class that loads all DataPlot libraries
/// </summary>
public class ClientPlotWinformLoader : IClientPlotWinformLoader
{
    #region IPlotLoader Members
    /// <summary>
    /// Registers all the appropriate data plot factories.
    /// </summary>
    public void RegisterPlotFactories()
    {
        RegisterChartSeriesAdapterFactories();
    }
    #endregion

    #region Methods [private][static]
    private static void RegisterChartSeriesAdapterFactories()
    {
        ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new LightningHydroPolarWaveformChartSeriesAdapterFactory());
        ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new LightningHydroPolarWaveformLayerShapeChartSeriesAdapterFactory());
    }
    #endregion
} 
#endregion
