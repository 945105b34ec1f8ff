namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

/// <summary>
/// Designable <see cref="PlotSettingsPaneBase{T}"/> for <see cref="SpectrogramPlotSettings"/>.
/// </summary>
public class DesignableSpectrogramPane : PlotSettingsPaneBase<SpectrogramPlotSettings>
{
  #region Construction and Destruction

  /// <summary>
  /// Designable <see cref="PlotSettingsPaneBase{T}"/> for <see cref="SpectrogramPlotSettings"/>.
  /// </summary>
  public DesignableSpectrogramPane()
  {
  }

  #endregion
}
