using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Hydro;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.PlotLegendItems;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.Factories
{
    /// <summary>
    /// Hydro time waveform plot rotor data legend factory class.
    /// </summary>
    public class HydroWaveformPlotRotorDataLegendItemFactory : StandardPlotLegendItemFactory
    {
        #region Properties

        /// <summary>
        /// Returns the factory priority.
        /// </summary>
        /// <returns>Factory priority value.</returns>
        public override int FactoryPriority => 2048;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Checks if the given series and plot is supported by this factory.
        /// </summary>
        /// <param name="series">Series.</param>
        /// <param name="plot">Plot.</param>
        /// <returns>True if applicable, false otherwise.</returns>
        public override bool IsApplicable(IDataSeries series, Plot plot)
        {
            // Only time waveform plots showing a rotor data series match this factory.
            return plot is WaveformPlot && series is IHydroRotorDataSeries;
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
            // No applicability check is made here. A series that is not ISeries1Index is passed on
            // as null.
            return new HydroWaveformPlotRotorDataLegendItem(plotLegend, series as ISeries1Index);
        }

        #endregion Methods
    }
}
