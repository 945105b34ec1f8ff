using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Chart;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Defines a factory for instantiating an <see cref="ChartControl"/>.
    /// </summary>
    public interface IChartControlFactory
    {
        /// <summary>
        /// Checks if this factory can create the given <see cref="ChartControl"/> implementation for the given <see cref="Plot"/>.
        /// If more than one <see cref="IChartControlFactory"/> testes positive, the one with the highest <see cref="GetFactoryPriority"/> is used.
        /// </summary>
        /// <param name="plot">The <see cref="Plot"/>.</param>
        /// <returns>True, if this factory can create an <see cref="ChartControl"/> for the given <see cref="Plot"/>. Otherwise, false.</returns>
        bool IsApplicable(Plot plot);

        /// <summary>
        /// Creates the actual <see cref="ChartControl"/> instance.
        /// </summary>
        /// <param name="plot">The <see cref="Plot"/>.</param>
        /// <param name="owner">The owner for the new instance.</param>
        /// <param name="useHardwareAcceleration">Specifies whether the hardware acceleration should be used in the created <see cref="ChartControl"/>.</param>
        /// <returns>The <see cref="ChartControl"/>.</returns>
        ChartControl CreateChartControl(Plot plot, Control owner, bool useHardwareAcceleration = false);

        /// <summary>
        /// Returns the priority of the factory.
        /// </summary>
        /// <returns>A value between 0 and 99.</returns>
        int GetFactoryPriority();
    }
}
