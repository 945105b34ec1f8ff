/*
 * Pairs the shared SpectrogramPlotSettings instance with its pane: LantariaSettings reports that
 * instance, and CreateSettingsPane returns a fresh SpectrogramPlotSettingsPane on every call.
 */
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class SpectrogramPlotSettingsPaneFactory : SingletonPaneFactory<SpectrogramPlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
    {
        #region ILantariaSettingsPaneFactory Members

        public IEnumerable<ILantariaSettings> LantariaSettings
        {
            // Each read builds a new one-element array holding only the shared instance.
            get { return new[] { SpectrogramPlotSettings.Instance }; }
        }

        public SettingsItemPaneBase CreateSettingsPane()
        {
            return new SpectrogramPlotSettingsPane();
        }

        #endregion
    }
}
