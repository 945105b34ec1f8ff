using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    ///     The base class for all <see cref="LightningAxisAdapter" /> <see cref="IAxisAdapterFactory" /> implementation
    /// </summary>
    /// <seealso cref="ch.AlraBex.Lantaria.Client.Chart.Lightning.IAxisAdapterFactory" />
    public abstract class LightningAxisAdapterFactory : IAxisAdapterFactory
    {
        /// <summary>
        ///     Determines whether this instance can be used in conjunction with the given parameters.
        /// </summary>
        /// <param name="chart">The chart of the axes</param>
        /// <param name="chartAxis">The chart axis.</param>
        public abstract bool IsApplicable(Client.Chart.Chart chart, ChartAxis chartAxis);

        /// <summary>
        ///     Creates a axis adapter.
        ///     Attention: This method does not check the execution preconditions.Use  <see cref="IsApplicable(ch.AlraBex.Lantaria.Client.Plot.Chart, ch.AlraBex.Lantaria.Client.Plot.ChartAxis)" /> to check if the <paramref name="chartAxis" />
        ///     is applicable for the given <paramref name="chart" />
        /// </summary>
        /// <param name="chart">The  chart.</param>
        /// <param name="chartAxis">The chartAxis.</param>
        /// <param name="axisIndex">An optional index value which can be used by the factory to resolve the WPF axis.</param>
        public abstract IAxisAdapter CreateAxisAdapter(Client.Chart.Chart chart, ChartAxis chartAxis, int? axisIndex = null);

        /// <summary>
        ///     Gets the priority of the factory
        /// </summary>
        /// <returns>int.</returns>
        public abstract int GetFactoryPriority();
    }
}
