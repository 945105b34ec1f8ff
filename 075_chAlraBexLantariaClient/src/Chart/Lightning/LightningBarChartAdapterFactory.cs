using System;
using Arction.WinForms.Charting;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    ///     Factory to create instances of type <see cref="LightningBarChartAdapter" />
    /// </summary>
    public class LightningBarChartAdapterFactory : IChartAdapterFactory
    {
        /// <summary>
        ///     Determines whether the given <see cref="chart" /> instance  is applicable.
        /// </summary>
        /// <param name="chart">The chart.</param>
        public bool IsApplicable(Client.Chart.Chart chart)
        {
            // A null chart is not a BarChart, so this returns false.
            return chart is BarChart;
        }

        /// <summary>
        ///     Creates a new instance of <see cref="IChartAdapter" /> for the given <paramref name="chart" />.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <returns>IChartAdapter.</returns>
        /// <exception cref="ArgumentException">Attached chart is not a BarChart</exception>
        /// <exception cref="ArgumentException">This factory instance is not applicable for the given instance of chart</exception>
        public IChartAdapter CreateChartAdapter(Client.Chart.Chart chart)
        {
            // The chart is cast once and the result is passed to the adapter.
            var barChart = chart as BarChart;

            // A null chart lands here too, as an ArgumentException rather than
            // ArgumentNullException.
            if (barChart == null)
                throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHART_NOT_OF_TYPE + typeof(BarChart), nameof(chart));

            // Always true once the cast has succeeded.
            if (IsApplicable(chart))
            {
                return new LightningBarChartAdapter(barChart);
            }
            throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_FACTORY_NOT_APPLICABLE, nameof(chart));
        }

        /// <summary>
        ///     Gets the priority of the factory
        /// </summary>
        /// <returns>int.</returns>
        public int GetFactoryPriority()
        {
            // Priority 110 ranks this above the Cartesian 2D factory, which returns 100.
            return 110;
        }
    }
}
