using System;
using Arction.WinForms.Charting;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    ///     Factory to create instances of type <see cref="LightningCartesian2DChartAdapter" />
    /// </summary>
    public class LightningCartesian2DChartAdapterFactory : IChartAdapterFactory
    {
        /// <summary>
        ///     Determines whether the given <see cref="chart" /> instance  is applicable.
        /// </summary>
        /// <param name="chart">The chart.</param>
        public bool IsApplicable(Client.Chart.Chart chart)
        {
            // A null chart is not a Cartesian2DChart, so this returns false.
            return chart is Cartesian2DChart;
        }

        /// <summary>
        ///     Creates a new instance of <see cref="IChartAdapter" /> for the given <paramref name="chart" />.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <returns>IChartAdapter.</returns>
        /// <exception cref="ArgumentException">Attached chart is not a Cartesian2DChart</exception>
        /// <exception cref="ArgumentException">This factory instance is not applicable for the given instance of chart</exception>
        public IChartAdapter CreateChartAdapter(Client.Chart.Chart chart)
        {
            // The chart is cast once and the result is passed to the adapter.
            var cartesian2DChart = chart as Cartesian2DChart;

            // A null chart also ends here, with an ArgumentException.
            if (cartesian2DChart == null)
                throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_CHART_NOT_OF_TYPE + typeof(Cartesian2DChart), nameof(chart));

            // Always true once the cast has succeeded.
            if (IsApplicable(chart))
            {
                return new LightningCartesian2DChartAdapter(cartesian2DChart);
            }
            throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.ERR_FACTORY_NOT_APPLICABLE, nameof(chart));
        }

        /// <summary>
        ///     Gets the priority of the factory
        /// </summary>
        /// <returns>int.</returns>
        public int GetFactoryPriority()
        {
            // Priority 100, one step below the bar chart factory.
            return 100;
        }
    }
}
