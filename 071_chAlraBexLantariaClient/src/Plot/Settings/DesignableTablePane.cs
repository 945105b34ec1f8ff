/*
 * Closes the generic settings-pane base over TablePlotSettings and adds no members.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
	public class DesignableTablePane : PlotSettingsPaneBase<TablePlotSettings>
	{
	}
}
