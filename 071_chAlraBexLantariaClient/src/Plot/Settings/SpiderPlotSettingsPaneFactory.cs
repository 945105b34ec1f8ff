/*
 * Acts as a singleton pane factory for spider plot settings. It exposes
 * SpiderPlotSettings.Instance as its only settings object and builds a new SpiderPlotSettingsPane
 * on each call.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
	public class SpiderPlotSettingsPaneFactory : SingletonPaneFactory<SpiderPlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
	{
		#region LantariaSettings Properties

		public IEnumerable<ILantariaSettings> LantariaSettings
		{
			get { return new[] {SpiderPlotSettings.Instance}; }
		}

		#endregion

		#region Settings Methods

		public SettingsItemPaneBase CreateSettingsPane()
		{
			return new SpiderPlotSettingsPane();
		}

		#endregion
	}
}
