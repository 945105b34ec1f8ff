using System.Collections.Generic;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;
/// <summary>
/// Creates new instances of type <see cref="CorrelationPlotSettingsPane"/>.
/// </summary>
public class CorrelationPlotSettingsPaneFactory : SingletonPaneFactory<CorrelationPlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
{
    #region Apis

    /// <summary>
    /// Inherited from <see cref="ILantariaSettingsPaneFactory" />
    /// </summary>
    public IEnumerable<ILantariaSettings> LantariaSettings => new CorrelationPlotSettings[]
    {
            LantariaSingletonSettingsBase<CorrelationPlotSettings>.Instance
    };

    /// <summary>
    /// Creates new instance of type <see cref="CorrelationPlotSettingsPane"/>.
    /// </summary>
    /// <returns>
    /// The <see cref="SettingsItemPaneBase" /> as base type of <see cref="CorrelationPlotSettingsPane"/>.
    /// </returns>
    public SettingsItemPaneBase CreateSettingsPane()
    {
        // Each call returns a new pane instance, while every pane edits the same singleton
        // settings.
        return new CorrelationPlotSettingsPane();
    }

    #endregion
}
