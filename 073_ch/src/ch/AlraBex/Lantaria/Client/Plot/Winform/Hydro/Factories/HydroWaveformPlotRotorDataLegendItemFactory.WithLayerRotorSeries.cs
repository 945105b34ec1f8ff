using ch.AlraBex.Lantaria.Client.Plot.Hydro;
using ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.PlotLegendItems;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.Factories;

/// <summary>
/// The plot and legend item factory to create the HydroWaveformPlotRotorDataLegendItem.
/// </summary>
public class HydroWaveformPlotRotorDataLegendItemFactory : StandardPlotLegendItemFactory
{
    /// <summary>
    /// Factory priority of this factory.
    /// </summary>
    public override int FactoryPriority => 2048;

    /// <summary>
    /// Gets a value indicating whether the factory is applicable or not for the given series-plot combination.
    /// </summary>
    /// <param name="series">The series to create the plot item for.</param>
    /// <param name="plot">The plot displaying the series.</param>
    /// <returns>True if the factory can create a plot item for the series and the plot; otherwise false.</returns>
    public override bool IsApplicable(IDataSeries series, Plot plot)
    {
        return plot is WaveformPlot && series is HydroRotorDataSeries or HydroLayerRotorDataSeries;
    }

    /// <summary>
    /// Creates a new plot and legend item for a combo consisting of a hydro rotor data series and a
    /// <see cref="WaveformPlot"/>.
    /// </summary>
    /// <param name="series">The series to create the plot item for.</param>
    /// <param name="plotLegend">The plot legend of the plot.</param>
    /// <returns>The created plot legend based item.</returns>
    /// <remarks>Call this method only if <see cref="StandardPlotLegendItemFactory.IsApplicable"/> returns true.</remarks>
    public override PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend)
    {
        if (IsApplicable(series, plotLegend.Plot))
        {
            if (series is not ISeries1Index series1Index)
                throw new ArgumentException("This factory support only serie with 1 index.");
            return new HydroWaveformPlotRotorDataLegendItem(plotLegend, series1Index);
        }
        throw new ArgumentException("The factory cannot create a plot item for this series/plot combination.");
    }
}
