/*
 * Builds Lightning chart adapters for spider charts. The chart must be a SpiderChart both for
 * IsApplicable and for the cast in CreateChartAdapter. The adapter wraps only that chart.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates ChartAdapters for <see cref="SpiderChart"/>.
    /// </summary>
    public class LightningSpiderChartAdapterFactory : IChartAdapterFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(Chart chart)
        {
            return (chart is SpiderChart);
        }

        /// <inheritdoc />
        public IChartAdapter CreateChartAdapter(Chart chart)
        {
            // A null chart fails this cast as well, so it ends in an ArgumentException rather than
            // an ArgumentNullException.
            SpiderChart spiderChart = chart as SpiderChart;
            if (spiderChart == null)
            {
                throw new ArgumentException("Chart must be an instance of Circular2DChart.", "chart");
            }

            if (IsApplicable(chart))
            {
                // The typed chart is the adapter's only constructor argument.
                return new LightningSpiderChartAdapter(spiderChart);
            }
            else
            {
                throw new ArgumentException("Chart is not applicable.", "chart");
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
