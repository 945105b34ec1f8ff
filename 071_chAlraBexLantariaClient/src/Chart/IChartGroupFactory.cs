using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Chooses and creates the chart group for an axis system group of a plot. The highest-priority
    /// applicable factory wins.
    /// </summary>
    public interface IChartGroupFactory
    {
        bool IsApplicable(AxisSystemGroup axisSystemGroup, Plot.Plot plot);
        IChartGroup CreateChartGroup(AxisSystemGroup axisSystemGroup, Plot.Plot plot);

        /// <summary>
        /// Returns the priority of the factory.
        /// </summary>
        /// <returns>A value between 0 and 99.</returns>
        int GetFactoryPriority();
    }
}
