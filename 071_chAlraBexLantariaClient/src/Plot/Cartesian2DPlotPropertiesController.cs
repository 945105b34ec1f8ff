using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

using Plot = ch.AlraBex.Lantaria.Client.Plot.Plot;

namespace ch.AlraBex.Lantaria.Client.Plot; 

///<summary>Represents the plot properties controller specifically for cartesian 2D plots.</summary>
public sealed class Cartesian2DPlotPropertiesController : PlotPropertiesController
{
    /// <param name="plot">The plot of which the properties are shown.</param>
    /// <param name="propertiesDialog">The GUI of the dialog which asks for the properties.</param>
    public Cartesian2DPlotPropertiesController(Plot plot, PlotPropertiesDialog propertiesDialog) : 
        base(plot, propertiesDialog)
    {
        // Generate GUI
        AddPlotSpecificGeneralPane();
        // Axis tabs are added after the general pane, and the pane GUI is updated only once all
        // tabs and their sub-controllers exist.
        AddAxisTabs();
        UpdateAxesPanesGui();
    }

    /// <summary>Adds all axis specific tabs of this controller.</summary>
    protected override void AddAxisTabs()
    {
        // Create axis panel items for all axes in the plot model
        List<AxisPropertiesItem> allAxisPropertiesItems = [];
        // Axes whose TryGetPropertiesItem returns false get no properties item, so they never
        // appear in any tab.
        GetValidAxes().ForEach(axis =>
        {
            if (axis.TryGetPropertiesItem(this, out AxisPropertiesItem propertiesItem))
            {
                allAxisPropertiesItems.Add(propertiesItem);
            }
        });

        // Generate tabs from the axis panel items
        // (X-Axes are generated for each main tab and grouped together (e.g. Axes 1X, 2X, ... into horizontal axis tab))
        foreach (IGrouping<AxisId, AxisPropertiesItem> g in allAxisPropertiesItems
                     .GroupBy(a => a.AxisPositionGroup.AxisPositions.Select(p => p.AxisId).Distinct().Single())
                     .OrderBy(g => g.Key))
        {
            // The group key comes from Single() over the distinct axis ids of a position group, so
            // a group spanning two axis ids throws here. Tabs are ordered by that id.
            AxisId mainAxisId = g.Key;
            PlotPropertiesAxisTab tab = AddAxisTab(mainAxisId);

            // Create axes panes
            if (mainAxisId == AxisId.CartesianX)
            {
                // Depending on plot type, show only one axis with suitable type
                AxisType xAxisType;
                // A time-based X dimension takes precedence over the plot type, so a waveform plot
                // with a time dimension still shows the time axis.
                if (((Cartesian2DPlotModel)Plot.PlotViewModel.PlotModel).XDimensionType.Equals(SeriesDimensionType.Time))
                {
                    xAxisType = AxisType.TimeAxis;
                }
                else if (Plot is WaveformPlot) 
                { 
                    // Plots other than waveform plots that have no time dimension fall back to the
                    // tach line count axis.
                    xAxisType = AxisType.WaveformXAxis; 
                }
                else 
                {
                    xAxisType = AxisType.ValueAxis;
                }
                // Only items of the chosen axis type are offered, so the horizontal tab shows a
                // single axis even when the group holds several.
                PlotPropertiesAxisPane pane = CreatePaneWithDimensionSelection(tab, g.Where(i => i.AxisType.Equals(xAxisType)));

                // Add display scale pane for the horizontal axis of spectrum plot 
                IEnumerable<AxisPropertiesItem> properties = (pane.Controller as AxisPaneControllerBase)?.AxisPropertiesItems;
                // The scale pane receives the items of the created pane's controller. Those are
                // null when the controller is not an AxisPaneControllerBase.
                if (Plot is SpectrumPlot)
                {
                    PlotPropertiesValueAxisDisplayScaleModePane scalePane = new(properties, pane.Controller);
                    // The sub-controller is registered so that it takes part alongside the pane
                    // controller in this dialog.
                    AddSubController(scalePane.Controller);
                    pane.SetBottomPane(scalePane.SeparatorText, scalePane);
                }
            }
            else // Value axes are created for each custom tab, generally in vertical orientation (e.g. Axes 1Y, 2Y, ...)
            {
                // Each value axis in the group gets its own pane within this tab.
                IEnumerable<PlotPropertiesAxisPane> valueAxesPanes = CreatePanesForValueAxes(tab, g);

                // Add curve format panes for frequency axes of trend plot 
                if (Plot is TrendPlot)
                {
                    foreach (PlotPropertiesAxisPane pane in valueAxesPanes)
                    {
                        // Only frequency value axes qualify, so a trend pane without one gets no
                        // curve format pane.
                        IEnumerable<AxisPropertiesItem> properties = pane.AxisPropertiesItems
                            .OfType<ValueAxisPropertiesItem>()
                            .Where(i => SystemUnitsProvider.PhysicalQuantities.Frequency.Equals(i.PhysicalQuantity));
                        if (properties.Any())
                        {
                            PlotPropertiesCurveFormatPane scalePane = new(properties, pane.Controller);
                            AddSubController(scalePane.Controller);
                            pane.SetBottomPane(scalePane.SeparatorText, scalePane);
                        }
                    }
                }
                else if (Plot is SpectrumPlot)
                {
                    // Phase axes are skipped and get no display scale or decibel options.
                    foreach (PlotPropertiesAxisPane pane in valueAxesPanes
                                 .Where(ap => !ap.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)))
                    {
                        PlotPropertiesValueAxisDisplayScaleAndDecibelModePane scalePane = new(pane.AxisPropertiesItems,
                            pane.Controller);
                        AddSubController(scalePane.Controller);
                        pane.SetBottomPane(scalePane.SeparatorText, scalePane);
                    }
                }
            }
        }
    }

    /// <summary>Adds a plot specific general pane if required.</summary>
    protected override void AddPlotSpecificGeneralPane()
    {
        // Plot types not listed here get no plot-specific general pane.
        switch (Plot)
        {
            case TrendPlot trendPlot:
                {
                    TrendPlotGeneralPropertiesPane generalSpecificPane = new(trendPlot);
                    PropertiesDialog.GeneralTab.Pane.PlotSpecificPane = generalSpecificPane;
                    AddSubController(generalSpecificPane.Controller);
                }
                break;

            case SpectrumPlot spectrumPlot:
                {
                    SpectrumPlotGeneralPropertiesPane generalSpecificPane = new(spectrumPlot);
                    PropertiesDialog.GeneralTab.Pane.PlotSpecificPane = generalSpecificPane;
                    AddSubController(generalSpecificPane.Controller);
                }
                break;

            case WaveformPlot waveformPlot:
                {
                    WaveformPlotGeneralPropertiesPane generalSpecificPane = new(waveformPlot);
                    PropertiesDialog.GeneralTab.Pane.PlotSpecificPane = generalSpecificPane;
                    AddSubController(generalSpecificPane.Controller);
                }
                break;

            case LongWaveformPlot longWaveformPlot:
                {
                    LongWaveformPlotGeneralPropertiesPane generalSpecificPane = new(longWaveformPlot);
                    PropertiesDialog.GeneralTab.Pane.PlotSpecificPane = generalSpecificPane;
                    AddSubController(generalSpecificPane.Controller);
                }
                break;
        }
    }
}
