/*
 * Transfers the trend plot's general display settings between its TrendPlotModel and the pane.
 * ApplyChanges reads eight pane values, records an "old -> new" entry for each one that differs
 * from the model, writes every value to the model, and logs a single user action when at least one
 * entry exists. UpdateGui copies the same eight values plus two capability flags back into the
 * pane, on the pane's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
  public class TrendPlotGeneralPropertiesController : IPlotPropertiesController
  {
    private readonly TrendPlot m_trendPlot;
    private readonly TrendPlotGeneralPropertiesPane m_pane;
    /// <summary>
    /// Both arguments are required; a null one throws ArgumentNullException carrying the parameter
    /// name.
    /// </summary>
    public TrendPlotGeneralPropertiesController(TrendPlot trendPlot, TrendPlotGeneralPropertiesPane pane)
    {
      if (trendPlot is null)
        throw new ArgumentNullException($"{nameof(trendPlot)}");
      if (pane is null)
        throw new ArgumentNullException($"{nameof(pane)}");
      m_trendPlot = trendPlot;
      m_pane = pane;
    }

    public void ApplyChanges()
    {
      // Throws InvalidCastException if the view model's PlotModel is not a TrendPlotModel.
      TrendPlotModel trendPlotModel = (TrendPlotModel)m_trendPlot.PlotViewModel.PlotModel;
      List<string> changes = new List<string>();

      bool showAmplitude = m_pane.ShowAmplitude;
      // Each entry is formatted before the model is updated, so it shows the previous value first.
      if (showAmplitude != trendPlotModel.AmplitudeVisible)
        changes.Add(string.Format("{0} -> {1}", trendPlotModel.AmplitudeVisible, showAmplitude));

      trendPlotModel.AmplitudeVisible = showAmplitude;

      bool showPhase = m_pane.ShowPhase;
      if (showPhase != trendPlotModel.PhaseVisible)
        changes.Add(string.Format("{0} -> {1}", trendPlotModel.PhaseVisible, showPhase));

      trendPlotModel.PhaseVisible = showPhase;

      bool showFrequency = m_pane.ShowFrequency;
      if (showFrequency != trendPlotModel.FrequencyVisible)
        changes.Add(string.Format("{0} -> {1}", trendPlotModel.FrequencyVisible, showFrequency));

      trendPlotModel.FrequencyVisible = showFrequency;

      bool showMachineStates = m_pane.ShowMachineStates;
      if (showMachineStates != trendPlotModel.MachineStatesVisible)
        changes.Add(string.Format("{0} -> {1}", trendPlotModel.MachineStatesVisible, showMachineStates));

      trendPlotModel.MachineStatesVisible = showMachineStates;

      bool showPoints = m_pane.ShowPoints;
      if (showPoints != trendPlotModel.ShowPoints)
        changes.Add(string.Format("{0} -> {1}", trendPlotModel.ShowPoints, showPoints));

      trendPlotModel.ShowPoints = showPoints;

      // The pane's ShowAlarmLimits maps to the model's TryShowAlarmLimits, here and in UpdateGui.
      bool showAlarmLimits = m_pane.ShowAlarmLimits;
      if (showAlarmLimits != trendPlotModel.TryShowAlarmLimits)
        changes.Add(string.Format("{0} -> {1}", trendPlotModel.TryShowAlarmLimits, showAlarmLimits));

      trendPlotModel.TryShowAlarmLimits = showAlarmLimits;

      var baselineMode = m_pane.BaselineMode;
      if (baselineMode != trendPlotModel.BaselineMode)
        changes.Add(string.Format("{0} -> {1}", trendPlotModel.BaselineMode, baselineMode));

      trendPlotModel.BaselineMode = baselineMode;

      var applySlowRollCompensation = m_pane.ApplySlowRollCompensation;
      if (applySlowRollCompensation != trendPlotModel.ApplySlowRollCompensation)
        changes.Add(string.Format("{0} -> {1}", trendPlotModel.ApplySlowRollCompensation, applySlowRollCompensation));

      trendPlotModel.ApplySlowRollCompensation = applySlowRollCompensation;

      // Entries are joined with commas, so hiding amplitude and showing points logs "True ->
      // False, False -> True".
      if (changes.Any())
        UserActionLogger.Log(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ModuleNamePlot, Resources.GeneralPropertiesChanged_Log, trendPlotModel.Name,
                             string.Join(", ", changes));
    }

    public void UpdateGui()
    {
      TrendPlotModel trendPlotModel = (TrendPlotModel)m_trendPlot.PlotViewModel.PlotModel;

      // The action captures the model reference and reads its values only when it executes, which
      // under BeginInvoke may be later.
      Action updateAction = () =>
      {
        m_pane.ShowAmplitude = trendPlotModel.AmplitudeVisible;
        m_pane.ShowPhase = trendPlotModel.PhaseVisible;
        m_pane.ShowFrequency = trendPlotModel.FrequencyVisible;
        m_pane.ShowMachineStates = trendPlotModel.MachineStatesVisible;
        m_pane.ShowPoints = trendPlotModel.ShowPoints;
        m_pane.ShowAlarmLimits = trendPlotModel.TryShowAlarmLimits;
        m_pane.BaselineMode = trendPlotModel.BaselineMode;
        m_pane.ApplySlowRollCompensation = trendPlotModel.ApplySlowRollCompensation;
        // The two Supports flags are only written to the pane; ApplyChanges never reads them back.
        m_pane.SupportsSlowRollCompensation = trendPlotModel.SupportsAnalysisParameters;
        m_pane.SupportsBaseLine = trendPlotModel.SupportsBaseline;
      };

      // Off the pane's thread the update is queued asynchronously instead of running directly.
      if (m_pane.InvokeRequired)
        m_pane.BeginInvoke(updateAction);
      else
        updateAction();
    }

    /// <summary>
    /// Validation is left entirely to the pane.
    /// </summary>
    public bool CheckErrors()
    {
      return m_pane.CheckErrors();
    }

    public void SetFocusToFirstFieldWithError()
    {
    }
    public void Dispose()
    {
    }
  }
}
