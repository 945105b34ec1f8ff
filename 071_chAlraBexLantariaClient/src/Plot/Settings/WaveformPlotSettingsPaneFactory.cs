/*
 * Pairs the waveform plot settings singleton with the pane that edits it. LantariaSettings yields
 * a one-element sequence holding WaveformPlotSettings.Instance, and CreateSettingsPane builds a
 * new WaveformPlotSettingsPane on every call.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class WaveformPlotSettingsPaneFactory : SingletonPaneFactory<WaveformPlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
    {
        public IEnumerable<ILantariaSettings> LantariaSettings => new[] { (ILantariaSettings)WaveformPlotSettings.Instance };

        public SettingsItemPaneBase CreateSettingsPane()
        {
            return new WaveformPlotSettingsPane();
        }
    }
}
