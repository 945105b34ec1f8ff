/*
 * Gives BarPlotSettings a concrete, parameterless pane base type.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class DesignableBarPane : PlotSettingsPaneBase<BarPlotSettings>
    {
        public DesignableBarPane()
        {

        }
    }
}
