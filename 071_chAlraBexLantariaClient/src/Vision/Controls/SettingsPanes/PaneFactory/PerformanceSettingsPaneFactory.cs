using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Vision.Controls.SettingsPanes.PaneFactory;

using Lantaria.Controls.SettingsPanes;

/// <summary>
/// Every pane it creates and LantariaSettings share the same PerformanceSettings singleton, so changes
/// applied by a pane are the ones reported here.
/// </summary>
public class PerformanceSettingsPaneFactory : SingletonPaneFactory<PerformanceSettingsPaneFactory>, ILantariaSettingsPaneFactory
{
    #region Implement ILantariaSettingsPaneFactory

    /// <summary>
    /// Default settings for the pane.
    /// </summary>
    public IEnumerable<ILantariaSettings> LantariaSettings => new PerformanceSettings[]{LantariaSingletonSettingsBase<PerformanceSettings>.Instance};

    /// <summary>
    /// Creates instance of the settings pane.
    /// </summary>
    /// <returns>Settings pane instance.</returns>
    public SettingsItemPaneBase CreateSettingsPane()
    {
        // A new pane per call, always bound to the shared singleton settings instance.
        return new PerformanceSettingsPane(LantariaSingletonSettingsBase<PerformanceSettings>.Instance);
    }

    #endregion
}
