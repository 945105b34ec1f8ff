/*
 * Sets up the client's settings at startup: it applies the appearance and physical-quantity
 * preferences, then registers the general, appearance and technical-log settings pane factories
 * with the GUI settings manager.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Controls.SettingsPanes.PaneFactory;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    static class Program
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Client.Mimic.Program");

        private static void InitializeSettings()
        {
            // Both settings singletons apply their values here, before the pane factories are
            // registered below.
            LantariaApplicationAppearanceSettings.Instance.ApplySettings();
            LantariaPhysicalQuantityPreferencesSettings.Instance.ApplySettings();

            //Register the new Settings Panels
            LantariaGuiSettingsManager.Register(SingletonPaneFactory<MimicGeneralSettingsPaneFactory>.Instance);
            LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaApplicationAppearanceSettingsPaneFactory>.Instance);
            LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaTechnicalLogSettingsPaneFactory>.Instance);
        }
    }
}
