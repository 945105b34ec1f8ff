/*
 * Serves as a settings pane factory that creates a fresh general pane on every request.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.SettingsPanes.PaneFactory;

public class MimicGeneralSettingsPaneFactory : SingletonPaneFactory<MimicGeneralSettingsPaneFactory>, ILantariaSettingsPaneFactory
{
    public IEnumerable<ILantariaSettings> LantariaSettings { get; }

    /// <summary>
    /// Each call returns a new instance, so callers never share a pane.
    /// </summary>
    public SettingsItemPaneBase CreateSettingsPane()
    {
        return new MimicGeneralSettingsPane();
    }
}
