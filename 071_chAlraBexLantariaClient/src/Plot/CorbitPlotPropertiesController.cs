using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot;
using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

///<summary>Represents the plot properties controller specifically for corbit plots.</summary>
public sealed class CorbitPlotPropertiesController : PlotPropertiesController
{
    /// <summary>
    /// This field keeps the typed plot so the orbit axes can be read from its plot model.
    /// </summary>
    private readonly CorbitPlot m_corbitPlot;

    /// <param name="corbitPlot">The plot of which the properties are shown.</param>
    /// <param name="propertiesDialog">The GUI of the dialog which asks for the properties.</param>
    public CorbitPlotPropertiesController(CorbitPlot corbitPlot, PlotPropertiesDialog propertiesDialog) :
        base(corbitPlot, propertiesDialog)
    {
        m_corbitPlot = corbitPlot;

        // Generate GUI
        PropertiesDialog?.GeneralTab?.Pane?.HideGrouping();
        AddAxisTabs();
        UpdateAxesPanesGui();
    }

    /// <summary>Adds all axis specific tabs of this controller.</summary>
    protected override void AddAxisTabs()
    {
        // Create axis panel items for all axes in the plot model
        List<AxisPropertiesItem> axisPropertiesItems = [];
        GetValidAxes().ForEach(axis =>
        {
            if (axis.TryGetPropertiesItem(this, out AxisPropertiesItem propertiesItem))
            {
                axisPropertiesItems.Add(propertiesItem);
            }
        });

        // The axes of the orbit tab are identified by the position groups of the main horizontal and the first custom vertical axis.
        AxisPositionGroup mainXAxisPositionGroup = m_corbitPlot.PlotViewModel.PlotModel.AxisPositionGroups
            .Single(g => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.ShaftCenterlineMain)));
        // Single() throws unless exactly one position group contains this axis position. The same
        // applies to the horizontal lookup above.
        AxisPositionGroup mainYAxisPositionGroup = m_corbitPlot.PlotViewModel.PlotModel.AxisPositionGroups
            .Single(g => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.ShaftCenterlineMain)));

        // ToList materialises the filter once, so Any() and pane creation see the same items.
        IEnumerable<AxisPropertiesItem> first2CustomTabPropertiesItems = axisPropertiesItems.Where(i => 
                i.AxisPositionGroup.Equals(mainXAxisPositionGroup) ||
                i.AxisPositionGroup.Equals(mainYAxisPositionGroup))
                .ToList() ;

        // No orbit tab is added when neither group yields a properties item. All other axes never
        // get a tab.
        if (first2CustomTabPropertiesItems.Any())
        {
            // Horizontal and vertical orbit axes share one tab keyed by the first custom vertical
            // axis id.
            PlotPropertiesAxisTab tab = AddAxisTab(AxisId.CartesianY);
            tab.Text = Resources.PlotPropertiesTabAxesOrbit;
            CreatePanesForValueAxes(tab, first2CustomTabPropertiesItems);
        }
    }

    /// <summary>Adds a plot specific general pane if required.</summary>
    protected override void AddPlotSpecificGeneralPane()
    {
    }
}
