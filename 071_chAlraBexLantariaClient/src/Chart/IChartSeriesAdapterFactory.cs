using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a factory for instantiating an <see cref="IChartSeriesAdapter"/>.
    /// </summary>
    public interface IChartSeriesAdapterFactory
    {
        /// <summary>
        /// Checks if this factory can create the given <see cref="IChartSeriesAdapter"/> implementation for the given <see cref="IDataSeries"/>.
        /// If more than one <see cref="IChartSeriesAdapterFactory"/> testes positive, the one with the highest <see cref="GetFactoryPriority"/> is used.
        /// </summary>
        /// <param name="series">The lantaria data series.</param>
        /// <param name="chartSeries">The charting library data series.</param>
        /// <returns>True, if this factory can create a <see cref="IChartSeriesAdapter"/> for the given <see cref="IDataSeries"/>. Otherwise, false.</returns>
        bool IsApplicable(IDataSeries series, ChartSeries chartSeries);

        /// <summary>
        /// Creates the actual <see cref="IChartSeriesAdapter"/> instance.
        /// </summary>
        /// <param name="series">The lantaria data series.</param>
        /// <param name="chartSeries">The charting library data series.</param>
        /// <param name="additionalConstructorArgs">Additional arguments used the to construct the instance.</param>
        /// <returns>The <see cref="IChartSeriesAdapter"/>.</returns>
        IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries, params object[] additionalConstructorArgs);

        /// <summary>
        /// Returns the priority of the factory.
        /// </summary>
        /// <returns>A value between 0 and 99.</returns>
        int GetFactoryPriority();
    }
}
