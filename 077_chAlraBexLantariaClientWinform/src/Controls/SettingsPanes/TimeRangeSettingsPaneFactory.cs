/*
 * Publishes the time range settings and builds their editing pane: LantariaSettings returns a new
 * one-element array holding TimeRangeSettings.Instance on every read, and each CreateSettingsPane
 * call constructs a fresh TimeRangeSettingsPane.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Winform.Controls.SettingsPanes
{
    public class TimeRangeSettingsPaneFactory : SingletonPaneFactory<TimeRangeSettingsPaneFactory>, ILantariaSettingsPaneFactory
    {
        public IEnumerable<ILantariaSettings> LantariaSettings => new[] { TimeRangeSettings.Instance };
        
        public SettingsItemPaneBase CreateSettingsPane()
        {
            return new TimeRangeSettingsPane();
        }
    }
}
