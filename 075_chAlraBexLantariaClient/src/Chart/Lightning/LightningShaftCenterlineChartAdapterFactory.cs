/*
 * Builds Lightning chart adapters for shaft centerline charts. IsApplicable performs a single type
 * test. CreateChartAdapter casts, repeats that test, and wraps the typed chart without needing any
 * other input.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates ChartAdapters for <see cref="ShaftCenterlineChart"/>.
    /// </summary>
    public class LightningShaftCenterlineChartAdapterFactory : IChartAdapterFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(Chart chart)
        {
            return (chart is ShaftCenterlineChart);
        }

        /// <inheritdoc />
        public IChartAdapter CreateChartAdapter(Chart chart)
        {
            // A null chart yields null here, the same as a chart of another type, and both throw
            // an ArgumentException.
            ShaftCenterlineChart shaftCenterlineChart = chart as ShaftCenterlineChart;
            if (shaftCenterlineChart == null)
            {
                throw new ArgumentException("Chart must be an instance of ShaftCenterlineChart.", "chart");
            }

            if (IsApplicable(chart))
            {
                // The adapter is constructed from the chart alone.
                return new LightningShaftCenterlineChartAdapter(shaftCenterlineChart);
            }
            else
            {
                throw new ArgumentException("No chart adapter is applicable for the given chart.", "chart");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 200, the same value as the orbit and spectrogram chart adapter
            // factories.
            return 200;
        }
    }
}
