/*
 * Creates the chart group for polar plots, a PhaseClockChartsLayout built over the axis system
 * group. Applicability depends on the plot type alone. Both arguments must be non-null before that
 * test is applied during creation.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartGroupFactory"/> implementation that creates <see cref="LightningPolarChartGroup"/>.
    /// </summary>
    public class LightningPolarChartGroupFactory : IChartGroupFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(AxisSystemGroup axisSystemGroup, Plot.Plot plot)
        {
            // A null axis system group does not affect this result, but CreateChartGroup rejects
            // it.
            return (plot is PolarPlot);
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
                // The layout receives only the axis system group; the plot serves solely to choose
                // this path.
                return new PhaseClockChartsLayout(axisSystemGroup);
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
