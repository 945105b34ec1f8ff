/*
 * Creates the chart group used for spectrogram plots: a Cartesian3DChartGroup typed for
 * SpectrogramChart and built over the supplied axis system group. IsApplicable looks only at the
 * plot type. CreateChartGroup first rejects null arguments and then applies the same type test.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartGroupFactory"/> implementation that creates <see cref="Cartesian3DTrendSpectrumChartGroup{SpectrogramChart}"/>.
    /// </summary>
    public class LightningCartesian3DTrendSpectrumChartGroupSpectrogramFactory : IChartGroupFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(AxisSystemGroup axisSystemGroup, Plot.Plot plot)
        {
            // The axis system group is not inspected, so a null group still passes this check but
            // is rejected by CreateChartGroup.
            return (plot is SpectrogramPlot);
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
                // The axis system group is the only value passed to the group, so the plot serves
                // solely to select this branch.
                return new Cartesian3DChartGroup<SpectrogramChart>(axisSystemGroup);
            }
            else
            {
                throw new ArgumentException("Plot it not applicable.", "plot");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 100, the same value as the waterfall cascade group factory.
            return 100;
        }
    }
}
