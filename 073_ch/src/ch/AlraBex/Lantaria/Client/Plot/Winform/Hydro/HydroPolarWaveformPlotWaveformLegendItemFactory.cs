using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Hydro;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro
{
    /// <summary>
    /// Polar waveform plot waveform legend factory class.
    /// </summary>
    public class HydroPolarWaveformPlotWaveformLegendItemFactory : StandardPlotLegendItemFactory
    {
        /// <summary>
        /// Gets a value indicating the priority of this factory.
        /// </summary>
        public override int FactoryPriority => 2048;

        /// <summary>
        /// Checks if the given series is supported by this factory.
        /// </summary>
        /// <param name="series">Series.</param>
        /// <param name="plot">Plot instance.</param>
        /// <returns>True if the series is applicable to the plot; otherwise, false.</returns>
        public override bool IsApplicable(IDataSeries series, Plot plot)
        {
            // Rotor data series match here as well as in
            // HydroPolarWaveformPlotRotorDataLegendItemFactory. Both factories use priority 2048.
            return plot is PolarWaveformPlot && (series is IHydroWaveformSeries || series is IHydroRotorDataSeries);
        }

        /// <summary>
        /// Creates a new plot lengend item.
        /// </summary>
        /// <param name="series">Series.</param>
        /// <param name="plotLegend">Plot Legend.</param>
        /// <returns>A custom plot legend item instance.</returns>
        public override PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend)
        {
            // The resulting legend item shows the same seven columns for waveform and rotor data
            // series.
            return new HydroPolarWaveformPlotWaveformLegendItem(plotLegend, series as ISeries1Index);
        }
    }
}
