/*
 * Pairs the waterfall cascade plot settings singleton with the pane that edits it.
 * LantariaSettings yields a one-element sequence holding WaterfallCascadePlotSettings.Instance,
 * and CreateSettingsPane builds a new WaterfallCascadePlotSettingsPane on every call.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class WaterfallCascadePlotSettingsPaneFactory : SingletonPaneFactory<WaterfallCascadePlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
    {
        public IEnumerable<ILantariaSettings> LantariaSettings => new[] { (ILantariaSettings)WaterfallCascadePlotSettings.Instance };

        public SettingsItemPaneBase CreateSettingsPane()
        {
            return new WaterfallCascadePlotSettingsPane();
        }
    }
}
