/*
 * Transfers the spider plot's general settings between its model and the pane. ApplyChanges copies
 * five pane values into the SpiderPlotModel and logs one user action listing each value that
 * actually differed. UpdateGui copies the model back into the pane along with two capability
 * flags, running on the pane's thread when needed. Error checking is delegated to the pane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  public class SpiderPlotGeneralPropertiesController : IPlotPropertiesController
  {
    private readonly SpiderPlot m_spiderPlot;
    private readonly SpiderPlotGeneralPropertiesPane m_pane;

    public SpiderPlotGeneralPropertiesController(SpiderPlot spiderPlot, SpiderPlotGeneralPropertiesPane pane)
    {
      // Null arguments fail at construction, so later methods can use both fields without checks.
      if (spiderPlot is null)
        throw new ArgumentNullException($"{nameof(spiderPlot)}");
      if (pane is null)
        throw new ArgumentNullException($"{nameof(pane)}");
      m_spiderPlot = spiderPlot;
      m_pane = pane;
    }

    public void ApplyChanges()
    {
      // The cast assumes the view model holds a SpiderPlotModel; any other type throws
      // InvalidCastException.
      SpiderPlotModel plotModel = (SpiderPlotModel)m_spiderPlot.PlotViewModel.Model;
      List<string> changes = new List<string>();

      var labelsVisible = m_pane.ShowLabels;
      // The entry is built before the assignment so it captures the old value, e.g. "False ->
      // True" when labels are switched on; the property is assigned whether or not it changed.
      if (labelsVisible != plotModel.ShowLabels)
        changes.Add($"{plotModel.ShowLabels} -> {labelsVisible}");
      plotModel.ShowLabels = labelsVisible;

      var axisTitlesVisible = m_pane.ShowAxisTitles;
      if (axisTitlesVisible != plotModel.ShowAxisTitles)
        changes.Add($"{plotModel.ShowAxisTitles} -> {axisTitlesVisible}");
      plotModel.ShowAxisTitles = axisTitlesVisible;

      var baselineMode = m_pane.BaselineMode;
      if (baselineMode != plotModel.BaselineMode)
        changes.Add($"{plotModel.BaselineMode} -> {baselineMode}");
      plotModel.BaselineMode = baselineMode;

      var applySlowRollCompensation = m_pane.ApplySlowRollCompensation;
      if (applySlowRollCompensation != plotModel.ApplySlowRollCompensation)
        changes.Add($"{plotModel.ApplySlowRollCompensation} -> {applySlowRollCompensation}");
      plotModel.ApplySlowRollCompensation = applySlowRollCompensation;

      var validityTimeout = m_pane.ValidityTimeout;
      if (validityTimeout != plotModel.ValidityTimeout)
        changes.Add($"{plotModel.ValidityTimeout} -> {validityTimeout}");
      plotModel.ValidityTimeout = validityTimeout;

      // Nothing is logged when every value matched; otherwise the entries are joined one per line.
      if (changes.Any())
        UserActionLogger.Log(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ModuleNamePlot,
                             global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.GeneralPropertiesChanged_Log,
                             plotModel.Name,
                             string.Join(Environment.NewLine, changes));
    }

    public void UpdateGui()
    {
      SpiderPlotModel spiderPlotModel = (SpiderPlotModel)m_spiderPlot.PlotViewModel.Model;

      Action updateAction = () =>
      {
        m_pane.ShowLabels = spiderPlotModel.ShowLabels;
        m_pane.ShowAxisTitles = spiderPlotModel.ShowAxisTitles;
        m_pane.ApplySlowRollCompensation = spiderPlotModel.ApplySlowRollCompensation;
        m_pane.BaselineMode = spiderPlotModel.BaselineMode;
        m_pane.ValidityTimeout = spiderPlotModel.ValidityTimeout;
        m_pane.SupportsSlowRollCompensation = spiderPlotModel.SupportsAnalysisParameters;
        m_pane.SupportsBaseLine = spiderPlotModel.SupportsBaseline;
      };

      // BeginInvoke queues the update on the pane's thread and returns at once, so the pane may
      // not yet show the model values when UpdateGui returns.
      if (m_pane.InvokeRequired)
        m_pane.BeginInvoke(updateAction);
      else
        updateAction();
    }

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
