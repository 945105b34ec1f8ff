/*
 * Exposes the single BarPlotSettings instance to the settings framework and builds a new
 * BarPlotSettingsPane for it on each request.
 */
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class BarPlotSettingsPaneFactory : SingletonPaneFactory<BarPlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
    {
        /// <summary>
        /// Builds a new one-element array on every read.
        /// </summary>
        public IEnumerable<ILantariaSettings> LantariaSettings => new BarPlotSettings[]
        {
            BarPlotSettings.Instance
        };

        public SettingsItemPaneBase CreateSettingsPane()
        {
            return new BarPlotSettingsPane();
        }
    }
}
