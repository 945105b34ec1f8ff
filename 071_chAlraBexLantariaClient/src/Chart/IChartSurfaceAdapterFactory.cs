using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a factory that creates a specific <see cref="IChartSurfaceAdapter"/> as needed with the corresponding <see cref="ChartPageLayoutElement"/> add by the user.
    /// </summary>
    public interface IChartSurfaceAdapterFactory
    {
        /// <summary>
        /// Checks if this factory can create the given <see cref="IChartSurfaceAdapter"/> implementation for the given <see cref="Chart"/>.
        /// If more than one <see cref="IChartSurfaceAdapterFactory"/> testes positive, the one with the highest <see cref="GetFactoryPriority"/> is used.
        /// </summary>
        /// <param name="series">The corresponding lantaRia series.</param>
        /// <param name="chartSurface">The <see cref="Chart"/> in which the chart layout element should be incorporated.</param>
        /// <returns>True, if this factory can create a <see cref="IChartSurfaceAdapter"/> for the given <see cref="Chart"/>. Otherwise, false.</returns>
        bool IsApplicable(ISeries series, ChartSurface chartSurface);

        /// <summary>
        /// Creates the actual <see cref="IChartSurfaceAdapter"/> instance. Attention : the constructor of the adapter will not be called : 
        /// it will be called by the <see cref="Chart"/> when it will be instantiate.
        /// </summary>
        /// <param name="series">The corresponding lantaRia series.</param>
        /// <param name="chartSurface">The <see cref="ChartSurface"/> in which the chart layout element should be incorporated.</param>
        /// <returns>The <see cref="IChartSurfaceAdapter"/>.</returns>
        IChartSurfaceAdapter CreateChartSurfaceAdapter(ISeries series, ChartSurface chartSurface);

        /// <summary>
        /// Returns the priority of the factory.
        /// </summary>
        /// <returns>A value between 0 and 99.</returns>
        int GetFactoryPriority();
    }
}
