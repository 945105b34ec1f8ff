/*
 * Keeps the waveform plot's baseline mode in step between its WaveformPlotModel and the pane.
 * ApplyChanges writes the pane's mode to the model and logs an "old -> new" entry only when it
 * changed; UpdateGui pushes the mode and the model's baseline support flag to the pane, on the
 * pane's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
  public class WaveformPlotGeneralPropertiesController : IPlotPropertiesController
  {
    private readonly WaveformPlot m_waveformPlot;
    private readonly WaveformPlotGeneralPropertiesPane m_pane;

    public WaveformPlotGeneralPropertiesController(WaveformPlot plot, WaveformPlotGeneralPropertiesPane pane)
    {
      if (plot is null)
        throw new ArgumentNullException($"{nameof(plot)}");
      if (pane is null)
        throw new ArgumentNullException($"{nameof(pane)}");
      m_waveformPlot = plot;
      m_pane = pane;
    }

    public void ApplyChanges()
    {
      // Throws InvalidCastException if PlotModel is not a WaveformPlotModel.
      WaveformPlotModel waveformPlot = (WaveformPlotModel)m_waveformPlot.PlotViewModel.PlotModel;
      List<string> changes = new List<string>();

      var baselineMode = m_pane.BaselineMode;
      // With a single setting there is at most one entry, so the log carries just that one
      // transition.
      if (baselineMode != waveformPlot.BaselineMode)
        changes.Add(string.Format("{0} -> {1}", waveformPlot.BaselineMode, baselineMode));

      waveformPlot.BaselineMode = baselineMode;

      if (changes.Any())
        UserActionLogger.Log(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ModuleNamePlot, Resources.GeneralPropertiesChanged_Log, waveformPlot.Name,
                             string.Join(", ", changes));
    }

    public void UpdateGui()
    {
      WaveformPlotModel waveformPlotModel = (WaveformPlotModel)m_waveformPlot.PlotViewModel.PlotModel;

      Action updateAction = () =>
      {
        m_pane.BaselineMode = waveformPlotModel.BaselineMode;
        m_pane.SupportsBaseLine = waveformPlotModel.SupportsBaseline;
      };

      // Off the pane's thread the update is queued and runs later.
      if (m_pane.InvokeRequired)
        m_pane.BeginInvoke(updateAction);
      else
        updateAction();
    }

    public bool CheckErrors()
    {
      return false;
    }

    public void SetFocusToFirstFieldWithError()
    {
    }
    public void Dispose()
    {
    }
  }
}
