/*
 * Creates the chart group for waterfall cascade plots, a Cartesian3DChartGroup typed for
 * WaterfallCascadeChart. It is declared internal, so it is visible only within its own assembly.
 * IsApplicable checks the plot type, and CreateChartGroup rejects null arguments before applying
 * that check.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartGroupFactory"/> implementation that creates <see cref="Cartesian3DTrendSpectrumChartGroup{WaterfallCascadeChart}"/>.
    /// </summary>
    internal class LightningWaterfallCascadeChartGroupFactory : IChartGroupFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(AxisSystemGroup axisSystemGroup, Plot.Plot plot)
        {
            // The axis system group plays no role here, so a null group still passes this check
            // but is refused in CreateChartGroup.
            return (plot is WaterfallCascadePlot);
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
                // Only the axis system group is passed to the group; the plot serves solely to
                // select this branch.
                return new Cartesian3DChartGroup<WaterfallCascadeChart>(axisSystemGroup);
            }
            else
            {
                throw new ArgumentException("Plot is not applicable.", "plot");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 100, the same value as the spectrogram group factory.
            return 100;
        }
    }
}
