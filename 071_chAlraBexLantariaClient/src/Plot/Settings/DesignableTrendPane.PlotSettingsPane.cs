/*
 * Specialises the generic plot settings pane base for trend plot settings and adds no members of
 * its own.
 */
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class DesignableTrendPane : PlotSettingsPaneBase<TrendPlotSettings>
    {
    }
}
