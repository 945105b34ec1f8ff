using System.Collections.Generic;

using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

/// <summary>
/// Factory for <see cref="ShaftCenterlinePlotSettingsPane"/>.
/// </summary>
public class ShaftCenterlinePlotSettingsPaneFactory : SingletonPaneFactory<ShaftCenterlinePlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
{
  #region ILantariaSettingsPaneFactory Members

  /// <inheritdoc />
  public IEnumerable<ILantariaSettings> LantariaSettings => new[] { ShaftCenterlinePlotSettings.Instance };

  /// <inheritdoc />
  public SettingsItemPaneBase CreateSettingsPane()
  {
    // Each call builds a new pane, while LantariaSettings always returns the single
    // ShaftCenterlinePlotSettings.Instance, so every pane created here edits that one settings
    // object.
    return new ShaftCenterlinePlotSettingsPane();
  }

  #endregion
}
