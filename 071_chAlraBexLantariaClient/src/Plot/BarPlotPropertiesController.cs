/*
 * Builds the bar plot's properties dialog: the constructor installs the bar-specific general pane,
 * then the axis tabs, then refreshes the axis panes, and finally relabels the per-curve text for
 * bars. Only the Cartesian Y axis gets a tab, and only when at least one valid axis yields a
 * properties item.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  public sealed class BarPlotPropertiesController : PlotPropertiesController
  {
    public BarPlotPropertiesController(Plot plot, PlotPropertiesDialog propertiesDialog) : base(plot, propertiesDialog)
    {
      AddPlotSpecificGeneralPane();
      AddAxisTabs();
      UpdateAxesPanesGui();

      propertiesDialog.GeneralTab.Pane.PerCurveText = Properties.Resources.PlotPropertiesGeneralPane_PerBar;
    }

    protected override void AddAxisTabs()
    {
      List<AxisPropertiesItem> axisPropertiesItems = new List<AxisPropertiesItem>();

      GetValidAxes().ForEach(axis =>
      {
        AxisPropertiesItem newItem;
        if (AxisPropertiesHelper.TryGetPropertiesItem(axis, this, out newItem))
          axisPropertiesItems.Add(newItem);
      });

      if (axisPropertiesItems.Any())
      {
        // Single() requires each item's axis positions to share exactly one distinct axis id; a
        // group with no positions or with mixed ids throws InvalidOperationException.
        IEnumerable<AxisPropertiesItem> primaryYAxisPropertiesItems = axisPropertiesItems.Where(a => a.AxisPositionGroup.AxisPositions.Select(p => p.AxisId).Distinct().Single() == AxisId.CartesianY);

        // The tab is added even if the filter above leaves no Y items.
        var valueAxisTab = AddAxisTab(AxisId.CartesianY);

        CreatePanesForValueAxes(valueAxisTab, primaryYAxisPropertiesItems);
      }
    }

    protected override void AddPlotSpecificGeneralPane()
    {
      // The cast throws InvalidCastException if the base Plot is not a BarPlot.
      var plotPane = new BarPlotGeneralPropertiesPane((BarPlot)this.Plot);
      this.PropertiesDialog.GeneralTab.Pane.PlotSpecificPane = plotPane;

      this.AddSubController(plotPane.Controller);
    }
  }
}
