using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a factory that creates a specific <see cref="IAxisAdapter"/> as needed with the corresponding <see cref="ChartAxis"/> add by the user.
    /// </summary>
    public interface IAxisAdapterFactory
    {
        /// <summary>
        /// Checks if this factory can create the given <see cref="IAxisAdapter"/> implementation for the given <see cref="ChartAxis"/>.
        /// If more than one <see cref="IAxisAdapterFactory"/> testes positive, the one with the highest <see cref="GetFactoryPriority"/> is used.
        /// </summary>
        /// <param name="chart">The <see cref="Chart"/> containing the <see cref="ChartAxis"/>.</param>
        /// <param name="chartAxis">The <see cref="ChartAxis"/> which needs an adapter.</param>
        /// <returns>True, if this factory can create an <see cref="IAxisAdapter"/> for the given <see cref="ChartAxis"/>. Otherwise, false.</returns>
        bool IsApplicable(Chart chart, ChartAxis chartAxis);

        /// <summary>
        /// Creates the actual <see cref="IAxisAdapter"/> instance. Attention : the constructor of the adapter will not be called ; 
        /// calling <see cref="IAxisAdapter.Initialize"/> is required (or optional depending on the situation).
        /// </summary>
        /// <param name="chart">The <see cref="Chart"/> containing the <see cref="ChartAxis"/>.</param>
        /// <param name="chartAxis">The <see cref="ChartAxis"/> which needs an adapter.</param>
        /// <param name="axisIndex">The <see cref="Axis"/> index inside the axis pool. Null if the adapter created is a specific axis not inside the axis pool.</param>
        /// <returns>The <see cref="IAxisAdapter"/>.</returns>
        IAxisAdapter CreateAxisAdapter(Chart chart, ChartAxis chartAxis, int? axisIndex = null);

        /// <summary>
        /// Returns the priority of the factory.
        /// </summary>
        /// <returns>A value between 0 and 99.</returns>
        int GetFactoryPriority();
    }
}
