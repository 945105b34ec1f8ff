/*
 * Creates the chart group for shaft centerline plots, a GapChartsLayout built over the axis system
 * group. IsApplicable checks the plot type only. CreateChartGroup first guards both arguments
 * against null and then applies the same check.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartGroupFactory"/> implementation that creates <see cref="LightningShaftCenterlineChartGroup"/>.
    /// </summary>
    public class LightningShaftCenterlineChartGroupFactory : IChartGroupFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(AxisSystemGroup axisSystemGroup, Plot.Plot plot)
        {
            // The axis system group is ignored here, so null passes; CreateChartGroup rejects it
            // before calling this method.
            return (plot is ShaftCenterlinePlot);
        }

        /// <inheritdoc />
        public IChartGroup CreateChartGroup(AxisSystemGroup axisSystemGroup, Plot.Plot plot)
        {
            if (axisSystemGroup == null)
            {
                throw new ArgumentNullException("axisSystemGroup");
            }

            if (plot == null)
            {
                throw new ArgumentNullException("plot");
            }

            if (IsApplicable(axisSystemGroup, plot))
            {
                // The layout receives only the axis system group, and the plot is not passed on.
                return new GapChartsLayout(axisSystemGroup);
            }
            else
            {
                throw new ArgumentException("Plot is not applicable.", "plot");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 200.
            return 200;
        }
    }
}
