namespace ch.AlraBex.Lantaria.Client.Plot.Settings;
/// <summary>
/// Designable pane for correlation settings. Necessary to automatically create the corresponding pane.
/// </summary>
public class DesignableCorrelationPane : PlotSettingsPaneBase<CorrelationPlotSettings>
{
}
