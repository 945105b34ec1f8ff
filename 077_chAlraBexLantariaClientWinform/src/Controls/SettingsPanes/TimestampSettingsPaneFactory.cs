/*
 * Pairs the timestamp settings with their pane: LantariaSettings yields a new one-element array
 * containing TimestampSettings.Instance on every read, and CreateSettingsPane returns a new
 * TimestampSettingsPane each time.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Winform.Controls.SettingsPanes
{
    public class TimestampSettingsPaneFactory : SingletonPaneFactory<TimestampSettingsPaneFactory>, ILantariaSettingsPaneFactory
    {
        public IEnumerable<ILantariaSettings> LantariaSettings => new[] { TimestampSettings.Instance };

        public SettingsItemPaneBase CreateSettingsPane()
        {
            return new TimestampSettingsPane();
        }
    }
}
