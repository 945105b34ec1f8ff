/*
 * Creates the chart group for correlation plots, which is a LeftRightTrendChartGroup built over
 * the axis system group. IsApplicable checks only the plot type. CreateChartGroup validates both
 * arguments against null before it tests applicability.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartGroupFactory"/> implementation that creates <see cref="LightningCorrelationChartGroup"/>.
    /// </summary>
    public class LightningCorrelationChartGroupFactory : IChartGroupFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(AxisSystemGroup axisSystemGroup, Plot.Plot plot)
        {
            // The axis system group plays no part in applicability, so this check passes even when
            // the group is null.
            return (plot is CorrelationPlot);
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
                // Only the axis system group reaches the new group; the plot serves solely to
                // choose this branch.
                return new LeftRightTrendChartGroup(axisSystemGroup);
            }
            else
            {
                throw new ArgumentException("Plot it not applicable.", "plot");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 10, the lowest value returned by any chart group factory in this
            // folder.
            return 10;
        }
    }
}
