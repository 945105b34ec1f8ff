/*
 * Creates waveform legend items for waveform plots, and is used only when the manager selects it
 * as the highest-priority applicable factory. It accepts ISeries1Index series shown on a
 * WaveformPlot.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class WaveformPlotLegendItemFactory : StandardPlotLegendItemFactory
    {
        public override int FactoryPriority => 1;

        public override bool IsApplicable(IDataSeries series, Plot plot)
        {
            // Both conditions must hold: the plot model supports the series, and the plot is a
            // WaveformPlot.
            return plot.PlotViewModel.PlotModel.IsSeriesSupported(series) && plot is WaveformPlot;
        }

        public override PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend)
        {
            // A call with an inapplicable series or plot throws ArgumentException, as in every
            // sibling factory.
            if (IsApplicable(series, plotLegend.Plot))
            {
                // An ISeries1Index is required to build the WaveformPlotLegendItem, and other
                // types throw.
                if (series is ISeries1Index s)
                {
                    return new WaveformPlotLegendItem(plotLegend, s);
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
