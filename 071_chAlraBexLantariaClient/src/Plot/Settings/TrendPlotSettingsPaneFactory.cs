/*
 * Registers trend plot settings with the settings-pane system by exposing
 * TrendPlotSettings.Instance and building a TrendPlotSettingsPane for it on request.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

public class TrendPlotSettingsPaneFactory : SingletonPaneFactory<TrendPlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
{
    /// <summary>
    /// Each read builds a new one-element array whose only item is TrendPlotSettings.Instance.
    /// </summary>
    public IEnumerable<ILantariaSettings> LantariaSettings => new[] { TrendPlotSettings.Instance };

    /// <summary>
    /// Every call creates a separate pane instead of reusing an earlier one.
    /// </summary>
    public SettingsItemPaneBase CreateSettingsPane() => new TrendPlotSettingsPane();
}
