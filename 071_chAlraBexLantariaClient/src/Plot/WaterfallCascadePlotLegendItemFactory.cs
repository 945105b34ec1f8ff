/*
 * Creates waterfall-cascade legend items for WaterfallCascadePlot instances. It requires a
 * WaterfallCascadeSeries, as the spectrogram factory does. PlotLegendItemManager uses it when it
 * is the highest-priority applicable factory.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class WaterfallCascadePlotLegendItemFactory : StandardPlotLegendItemFactory
    {
        public override int FactoryPriority => 1;

        public override bool IsApplicable(IDataSeries series, Plot plot)
        {
            // The plot model must support the series, and the plot must be a WaterfallCascadePlot.
            return plot.PlotViewModel.PlotModel.IsSeriesSupported(series) && plot is WaterfallCascadePlot;
        }

        public override PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend)
        {
            // An inapplicable series or plot throws ArgumentException instead of producing an
            // item.
            if (IsApplicable(series, plotLegend.Plot))
            {
                // Any applicable series that is not a WaterfallCascadeSeries still throws.
                if (series is WaterfallCascadeSeries s)
                {
                    return new WaterfallCascadePlotLegendItem(plotLegend, s);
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
