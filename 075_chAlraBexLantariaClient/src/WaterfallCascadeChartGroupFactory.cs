/*
 * Builds the chart group for waterfall cascade plots. IsApplicable accepts a plot only when it is
 * a WaterfallCascadePlot, and CreateChartGroup repeats that test before wrapping the axis system
 * group in a 3D Cartesian group of WaterfallCascadeChart.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot;
using System;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;
class WaterfallCascadeChartGroupFactory : IChartGroupFactory
{
    public bool IsApplicable(AxisSystemGroup axisSystemGroup, Plot plot)
    {
        return plot is WaterfallCascadePlot;
    }
    public IChartGroup CreateChartGroup(AxisSystemGroup axisSystemGroup, Plot plot)
    {
        // Both null checks run first, so a null plot raises ArgumentNullException instead of
        // falling through to the ArgumentException for a non-waterfall plot.
        if (axisSystemGroup == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(21154));
        }
        if (plot == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(21202));
        }
        if (IsApplicable(axisSystemGroup, plot))
        {
            return new Cartesian3DChartGroup<WaterfallCascadeChart>(axisSystemGroup);
        }
        throw new System.ArgumentException(StringTable.Get(21205), StringTable.Get(21202));
    }
    public int GetFactoryPriority()
    {
        return 100;
    }
}
