/*
 * Synchronises two general settings of a waterfall/cascade plot, point display and projections,
 * between its model and the pane. ApplyChanges writes both pane values to the model and logs the
 * differing ones as a single user action; UpdateGui writes the model values back into the pane on
 * its thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  public class WaterfallPlotGeneralPropertiesController : IPlotPropertiesController
  {
    private readonly WaterfallCascadePlot m_waterfallPlot;
    private readonly WaterfallPlotGeneralPropertiesPane m_pane;

    public WaterfallPlotGeneralPropertiesController(WaterfallCascadePlot waterfallPlot, WaterfallPlotGeneralPropertiesPane pane)
    {
      if (waterfallPlot is null)
        throw new ArgumentNullException($"{nameof(waterfallPlot)}");
      if (pane is null)
        throw new ArgumentNullException($"{nameof(pane)}");
      m_waterfallPlot = waterfallPlot;
      m_pane = pane;
    }

    public void ApplyChanges()
    {
      // Throws InvalidCastException unless the view model's PlotModel is a
      // WaterfallCascadePlotModel.
      WaterfallCascadePlotModel plotModel = (WaterfallCascadePlotModel)m_waterfallPlot.PlotViewModel.PlotModel;
      List<string> changes = new List<string>();

      bool showPoints = m_pane.ShowPoints;
      // The old value is captured before assignment, giving entries such as "True -> False";
      // entries are later joined one per line.
      if (showPoints != plotModel.ShowPoints)
        changes.Add($"{plotModel.ShowPoints} -> {showPoints}");

      plotModel.ShowPoints = showPoints;

      bool projectionsVisible = m_pane.ProjectionsVisible;
      if (projectionsVisible != plotModel.ProjectionsVisible)
        changes.Add($"{plotModel.ProjectionsVisible} -> {projectionsVisible}");

      plotModel.ProjectionsVisible = projectionsVisible;

      if (changes.Any())
        UserActionLogger.Log(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ModuleNamePlot,
                             global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.GeneralPropertiesChanged_Log,
                             plotModel.Name,
                             string.Join(Environment.NewLine, changes));
    }

    public void UpdateGui()
    {
      WaterfallCascadePlotModel waterfallCascadePlotModel = (WaterfallCascadePlotModel)m_waterfallPlot.PlotViewModel.PlotModel;

      Action updateAction = () =>
      {
        m_pane.ShowPoints = waterfallCascadePlotModel.ShowPoints;
        m_pane.ProjectionsVisible = waterfallCascadePlotModel.ProjectionsVisible;
      };

      // When called off the pane's thread, BeginInvoke returns before the pane is updated.
      if (m_pane.InvokeRequired)
        m_pane.BeginInvoke(updateAction);
      else
        updateAction();
    }

    /// <summary>
    /// Always returns false without consulting the pane.
    /// </summary>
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
