/*
 * Builds Lightning chart adapters for CorbitChart instances. The type test in IsApplicable is
 * repeated inside CreateChartAdapter after the cast, and the adapter is constructed from the chart
 * alone.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates ChartAdapters for <see cref="CorbitChart"/>.
    /// </summary>
    public class LightningCorbitChartAdapterFactory : IChartAdapterFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(Chart chart)
        {
            return (chart is CorbitChart);
        }

        /// <inheritdoc />
        public IChartAdapter CreateChartAdapter(Chart chart)
        {
            // Null and non-CorbitChart inputs both produce null here and are rejected with the
            // ArgumentException below.
            CorbitChart corbitChart = chart as CorbitChart;
            if (corbitChart == null)
            {
                throw new ArgumentException("Chart must be an instance of CorbitChart.", "chart");
            }

            if (IsApplicable(chart))
            {
                // Nothing beyond the typed chart is passed, so the adapter must obtain anything
                // else it needs from that chart.
                return new LightningCorbitChartAdapter(corbitChart);
            }
            else
            {
                throw new ArgumentException("No chart adapter is applicable for the given chart.", "chart");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 100.
            return 100;
        }
    }
}
