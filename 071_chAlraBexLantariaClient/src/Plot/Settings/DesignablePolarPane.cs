/*
 * Ties the generic plot settings pane base to PolarPlotSettings and adds no members of its own.
 */
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class DesignablePolarPane : PlotSettingsPaneBase<PolarPlotSettings>
    {
    }
}
