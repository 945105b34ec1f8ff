/*
 * Produces spider-plot legend items when PlotLegendItemManager chooses this factory as the
 * applicable one with the highest priority. It accepts only ISeries1Index series that are shown on
 * a SpiderPlot.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SpiderPlotLegendItemFactory : StandardPlotLegendItemFactory
    {
        public override int FactoryPriority => 1;

        public override bool IsApplicable(IDataSeries series, Plot plot)
        {
            // The plot model must support the series, and the plot must be a SpiderPlot.
            return plot.PlotViewModel.PlotModel.IsSeriesSupported(series) && plot is SpiderPlot;
        }

        public override PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend)
        {
            // A caller that skips the manager gets an ArgumentException for an inapplicable series
            // or plot.
            if (IsApplicable(series, plotLegend.Plot))
            {
                // An applicable series that is not ISeries1Index also throws.
                if (series is ISeries1Index s)
                {
                    return new SpiderPlotLegendItem(plotLegend, s);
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
