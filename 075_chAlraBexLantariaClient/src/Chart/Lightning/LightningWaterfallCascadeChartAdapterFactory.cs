/*
 * Builds Lightning chart adapters for waterfall cascade charts. IsApplicable is a single type
 * test. CreateChartAdapter casts, repeats the test, and wraps the chart in a
 * WaterfallCascadeLightningChartAdapter.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates ChartAdapters for <see cref="WaterfallCascadeChart"/>.
    /// </summary>
    public class LightningWaterfallCascadeChartAdapterFactory : IChartAdapterFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(Chart chart)
        {
            return (chart is WaterfallCascadeChart);
        }

        /// <inheritdoc />
        public IChartAdapter CreateChartAdapter(Chart chart)
        {
            // A null chart and one of another type both become null here, and both are rejected
            // with an ArgumentException naming "chart".
            WaterfallCascadeChart waterfallChart = chart as WaterfallCascadeChart;
            if (waterfallChart == null)
            {
                throw new ArgumentException("Chart must be an instance of WaterfallCascadeChart.", "chart");
            }

            if (IsApplicable(chart))
            {
                // The adapter receives only the typed chart.
                return new WaterfallCascadeLightningChartAdapter(waterfallChart);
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
