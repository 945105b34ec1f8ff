/*
 * A pane factory that names the OrbitPlotSettings singleton as its only settings object and builds
 * a new OrbitPlotSettingsPane on each call.
 */
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class OrbitPlotSettingsPaneFactory : SingletonPaneFactory<OrbitPlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
    {
        public IEnumerable<ILantariaSettings> LantariaSettings {
            // Each read builds a new one-element array around the shared instance.
            get { return new[] { OrbitPlotSettings.Instance }; }
        }

        public SettingsItemPaneBase CreateSettingsPane()
        {
            return new OrbitPlotSettingsPane();
        }
    }
}
