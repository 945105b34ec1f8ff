/*
 * Base for chart groups that place charts on the page grid. Its constructors only pass an
 * axis-system group or a chart list on to ChartGroup.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using System.Collections.Generic;

internal abstract class LayoutChartGroup : ChartGroup
{
    protected LayoutChartGroup(AxisSystemGroup axisSystemGroup) : base(axisSystemGroup)
    {
    }

    protected LayoutChartGroup(IEnumerable<Chart> charts) : base(charts)
    {
    }
}
