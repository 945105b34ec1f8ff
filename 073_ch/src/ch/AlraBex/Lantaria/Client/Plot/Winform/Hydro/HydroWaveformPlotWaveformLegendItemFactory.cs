using System;

using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Hydro;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro
{
    /// <summary>
    /// Hydro time waveform plot legend item factory class.
    /// </summary>
    public class HydroWaveformPlotWaveformLegendItemFactory : StandardPlotLegendItemFactory
    {
        /// <summary>
        /// Returns the factory priority.
        /// </summary>
        /// <returns>Factory priority value.</returns>
        public override int FactoryPriority => 2048;

        /// <summary>
        /// Checks if the given series and plot is supported by this factory.
        /// </summary>
        /// <param name="series">Series.</param>
        /// <param name="plot">Plot.</param>
        /// <returns>True if applicable, false otherwise.</returns>
        public override bool IsApplicable(IDataSeries series, Plot plot)
        {
            // Only time waveform plots with a hydro waveform series match. Rotor data series on
            // the same plot type go to HydroWaveformPlotRotorDataLegendItemFactory.
            return plot is WaveformPlot && series is IHydroWaveformSeries;
        }

        /// <summary>
        /// Creates a plot legend item based on a series and a corresponding legend instance.
        /// </summary>
        /// <param name="series">Series.</param>
        /// <param name="plotLegend">Plot legend.</param>
        /// <returns>A new instance of the custom plot legend item.</returns>
        public override PlotLegendItem CreatePlotLegendItem(
            IDataSeries series,
            PlotLegend plotLegend)
        {
            // The check is repeated here, so a direct call with an unsupported pair throws instead
            // of building a mismatched item.
            if (IsApplicable(series, plotLegend.Plot))
            {
                ISeries1Index hydroSeries = series as ISeries1Index;
                // An applicable series that does not expose a single index is rejected with an
                // ArgumentException rather than passed on as null.
                if (hydroSeries == null)
                    throw new ArgumentException("Invalid series");

                return new HydroWaveformPlotWaveformLegendItem(plotLegend, hydroSeries);
            }
            
            // Reached when the series or the plot of the legend does not match IsApplicable.
            throw new ArgumentException("Series not supported in TimeWaveformPlot");
        }
    }
}
