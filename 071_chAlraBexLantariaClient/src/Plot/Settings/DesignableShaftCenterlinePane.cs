/*
 * Empty pane type that ties the settings pane base to ShaftCenterlinePlotSettings.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
  public class DesignableShaftCenterlinePane : PlotSettingsPaneBase<ShaftCenterlinePlotSettings>
  {

  }
}
