/*
 * Creates spectrum legend items for spectrum plots. Unlike its sibling factories, it also requires
 * the series to be marked for display in the legend. The manager uses it when it is the applicable
 * factory with the highest priority.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SpectrumPlotLegendItemFactory : StandardPlotLegendItemFactory
    {
        public override int FactoryPriority => 1;

        public override bool IsApplicable(IDataSeries series, Plot plot)
        {
            // A series with IsDisplayedInLegend false is not accepted here, so no spectrum legend
            // item is made for it through this factory.
            return plot.PlotViewModel.PlotModel.IsSeriesSupported(series) && series.IsDisplayedInLegend && plot is SpectrumPlot;
        }

        public override PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend)
        {
            // The call throws for unsupported, hidden or non-spectrum cases.
            if (IsApplicable(series, plotLegend.Plot))
            {
                // Only ISeries1Index series are turned into SpectrumPlotLegendItem.
                if (series is ISeries1Index s)
                {
                    return new SpectrumPlotLegendItem(plotLegend, s);
                }
                else
                {
                    throw new ArgumentException(nameof(series));
                }
            }
            else
            {
                throw new ArgumentException(nameof(series));
            }
        }
    }
}
