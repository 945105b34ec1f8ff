/*
 * Closes PlotSettingsPaneBase over WaveformPlotSettings as a non-generic class, which
 * WaveformPlotSettingsPane derives from.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class DesignableWaveformPane : PlotSettingsPaneBase<WaveformPlotSettings> { }
}
