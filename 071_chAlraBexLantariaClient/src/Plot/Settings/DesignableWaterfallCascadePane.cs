namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

/// <summary>
/// Designable pane for <see cref="WaterfallCascadePlotSettings"/>.
/// </summary>
public class DesignableWaterfallCascadePane : PlotSettingsPaneBase<WaterfallCascadePlotSettings>
{
  /// <summary>
  /// A public parameterless constructor lets the forms designer instantiate this pane.
  /// </summary>
  public DesignableWaterfallCascadePane()
  {
  }
}
