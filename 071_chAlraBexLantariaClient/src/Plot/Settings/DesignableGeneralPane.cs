namespace ch.AlraBex.Lantaria.Client.Plot.Settings;
/// <summary>
/// Designable pane for general settings. Necessary to automatically create the corresponding pane.
/// </summary>
public class DesignableGeneralPane : PlotSettingsPaneBase<GeneralPlotSettings>
{
}
