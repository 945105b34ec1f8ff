namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a factory that creates a specific <see cref="IChartAdapter"/> as needed with the corresponding <see cref="ChartPageLayoutElement"/> add by the user.
    /// </summary>
    public interface IChartAdapterFactory
    {
        /// <summary>
        /// Checks if this factory can create the given <see cref="IChartAdapter"/> implementation for the given <see cref="ChartPageLayoutElement"/>.
        /// If more than one <see cref="IChartAdapterFactory"/> testes positive, the one with the highest <see cref="GetFactoryPriority"/> is used.
        /// </summary>
        /// <param name="chart">The <see cref="Chart"/> in which the chart layout element should be incorporated.</param>
        /// <returns>True, if this factory can create a <see cref="IChartAdapter"/> for the given <see cref="Chart"/>. Otherwise, false.</returns>
        bool IsApplicable(Chart chart);

        /// <summary>
        /// Creates the actual <see cref="IChartAdapter"/> instance. Attention : the constructor of the adapter will not be called : 
        /// it will be called by the <see cref="Chart"/> when it will be instantiate.
        /// </summary>
        /// <param name="chart">The <see cref="Chart"/> in which the chart layout element should be incorporated.</param>
        /// <returns>The <see cref="IChartAdapter"/>.</returns>
        IChartAdapter CreateChartAdapter(Chart chart);

        /// <summary>
        /// Returns the priority of the factory.
        /// </summary>
        /// <returns>A value between 0 and 99.</returns>
        int GetFactoryPriority();
    }
}
