using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public interface IPlotLegendItemFactory
    {
        /// <summary>
        /// If several <see cref="IPlotLegendItemFactory"/> corresponds to a same IDataSeries (with this method the first result equal to true),
        /// the factory with the highest order is choosen to create the LegendItem.
        /// </summary>
        int FactoryPriority { get; }

        /// <summary>
        /// Several factories may return true here. FactoryPriority breaks the tie.
        /// </summary>
        bool IsApplicable(IDataSeries series, Plot plot);

        /// <summary>
        /// Builds the identifier used to match this series to its legend item.
        /// </summary>
        IPlotLegendItemIdentifier CreateIdentifier(IDataSeries series);

        /// <summary>
        /// Creates the legend entry for the series inside the given legend.
        /// </summary>
        PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend);
    }
}
