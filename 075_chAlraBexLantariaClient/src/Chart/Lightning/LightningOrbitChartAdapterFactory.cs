/*
 * Builds Lightning chart adapters for orbit charts. The chart type is tested in IsApplicable and
 * again after the cast in CreateChartAdapter. The adapter is built from the chart alone.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates ChartAdapters for <see cref="Plot.OrbitChart"/>.
    /// </summary>
    public class LightningOrbitChartAdapterFactory : IChartAdapterFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(Chart chart)
        {
            return (chart is Plot.OrbitChart);
        }

        /// <inheritdoc />
        public IChartAdapter CreateChartAdapter(Chart chart)
        {
            // A null chart also fails this cast, which leads to an ArgumentException rather than
            // an ArgumentNullException.
            Plot.OrbitChart orbitChart = chart as Plot.OrbitChart;
            if (orbitChart == null)
            {
                throw new ArgumentException("Chart must be an instance of OrbitChart.", "chart");
            }

            if (IsApplicable(chart))
            {
                // No control or extra arguments are needed; the adapter is constructed from the
                // typed chart only.
                return new LightningOrbitChartAdapter(orbitChart);
            }
            else
            {
                throw new ArgumentException("No chart adapter is applicable for the given chart.", "chart");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 200, the same value as the shaft centerline and spectrogram chart
            // adapter factories.
            return 200;
        }
    }
}
