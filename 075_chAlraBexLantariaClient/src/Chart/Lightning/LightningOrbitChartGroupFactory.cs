/*
 * Creates the chart group for orbit plots, a VerticalOrderChartsLayout built over the supplied
 * axis system group. IsApplicable decides by plot type only. CreateChartGroup rejects null
 * arguments first and then applies the same test.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartGroupFactory"/> implementation that creates <see cref="LightningOrbitChartGroup"/>.
    /// </summary>
    public class LightningOrbitChartGroupFactory : IChartGroupFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(AxisSystemGroup axisSystemGroup, Plot.Plot plot)
        {
            // The axis system group is not looked at here, so a null group passes this check but
            // fails in CreateChartGroup.
            return (plot is OrbitPlot);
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
                // Only the axis system group is handed to the layout; the plot serves to select
                // this branch.
                return new VerticalOrderChartsLayout(axisSystemGroup);
            }
            else
            {
                throw new ArgumentException("Plot is not applicable.", "plot");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 200, the same value as the polar and shaft centerline group
            // factories.
            return 200;
        }
    }
}
