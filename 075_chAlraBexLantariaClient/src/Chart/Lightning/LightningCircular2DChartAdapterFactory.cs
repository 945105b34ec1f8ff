/*
 * Builds Lightning chart adapters for circular 2D charts. IsApplicable tests only the chart type.
 * CreateChartAdapter casts to Circular2DChart, repeats the test, and wraps the chart without
 * needing any control or extra arguments.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates ChartAdapters for <see cref="Circular2DChart"/>.
    /// </summary>
    public class LightningCircular2DChartAdapterFactory : IChartAdapterFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(Chart chart)
        {
            return (chart is Circular2DChart);
        }

        /// <inheritdoc />
        public IChartAdapter CreateChartAdapter(Chart chart)
        {
            // A null chart fails this cast as well, so it surfaces as an ArgumentException rather
            // than an ArgumentNullException.
            Circular2DChart xy2DChart = chart as Circular2DChart;
            if (xy2DChart == null)
            {
                throw new ArgumentException("Chart must be an instance of Circular2DChart.", "chart");
            }

            if (IsApplicable(chart))
            {
                // The adapter is constructed from the chart alone.
                return new LightningCircular2DChartAdapter(xy2DChart);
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
