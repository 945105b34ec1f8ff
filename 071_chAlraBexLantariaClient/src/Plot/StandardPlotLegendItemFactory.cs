/*
 * Base class for the plot-specific legend item factories: each subclass sets its priority, its
 * applicability test and its item type, and all of them share one identifier scheme.
 */
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract class StandardPlotLegendItemFactory : IPlotLegendItemFactory
    {
        public abstract int FactoryPriority { get; }

        public abstract bool IsApplicable(IDataSeries series, Plot plot);

        public abstract PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend);

        public IPlotLegendItemIdentifier CreateIdentifier(IDataSeries series)
        {
            // Series whose identifiers compare equal are merged by the manager into one existing
            // legend item.
            return new StandardPlotLegendItemIdentifier(series.Id);
        }
    }
}
