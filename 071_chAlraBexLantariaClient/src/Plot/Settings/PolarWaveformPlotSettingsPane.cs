/*
 * Declares a pane class bound to PolarWaveformPlotSettings, and a factory that names that settings
 * singleton and builds a new PolarWaveformPlotSettingsPane on each call.
 */
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class DesignablePolarWaveformPane : PlotSettingsPaneBase<PolarWaveformPlotSettings>
    {
    }

    public class PolarWaveformPlotSettingsPaneFactory : SingletonPaneFactory<PolarWaveformPlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
    {
        public IEnumerable<ILantariaSettings> LantariaSettings {
            // Each read builds a new one-element array around the shared instance.
            get { return new[] { PolarWaveformPlotSettings.Instance }; }
        }

        public SettingsItemPaneBase CreateSettingsPane()
        {
            return new PolarWaveformPlotSettingsPane();
        }
    }
}
