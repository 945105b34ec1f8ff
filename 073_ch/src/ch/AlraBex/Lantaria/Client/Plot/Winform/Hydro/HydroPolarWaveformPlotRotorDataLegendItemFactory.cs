using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Hydro;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.PlotLegendItems;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro
{
    /// <summary>
    /// Polar waveform plot rotor data legend factory class.
    /// </summary>
    public class HydroPolarWaveformPlotRotorDataLegendItemFactory : StandardPlotLegendItemFactory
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
            // Only polar waveform plots showing a rotor data series match this factory. Waveform
            // plots are handled by HydroWaveformPlotRotorDataLegendItemFactory.
            return plot is PolarWaveformPlot && series is IHydroRotorDataSeries;
        }

        /// <summary>
        /// Creates a new plot lengend item.
        /// </summary>
        /// <param name="series">Series.</param>
        /// <param name="plotLegend">Plot Legend.</param>
        /// <returns>A custom plot legend item instance.</returns>
        public override PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend)
        {
            // A series that is not ISeries1Index reaches the legend item as null, because the "as"
            // cast does not throw.
            return new HydroPolarWaveformPlotRotorDataLegendItem(plotLegend, series as ISeries1Index);
        }
    }
}
