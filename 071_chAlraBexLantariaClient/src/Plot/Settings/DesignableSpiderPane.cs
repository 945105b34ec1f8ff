/*
 * Fixes the generic plot settings pane base to SpiderPlotSettings, adding no members.
 */
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class DesignableSpiderPane : PlotSettingsPaneBase<SpiderPlotSettings>
    {
    }
}
