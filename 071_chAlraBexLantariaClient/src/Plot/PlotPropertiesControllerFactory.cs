/*
 * Picks the properties controller for a plot by testing its runtime type in a fixed order and
 * returning the first match. Trend, spectrum, waveform and long waveform plots share the Cartesian
 * 2D controller. Bar and spider plots get their own controllers, with the plot passed uncast. The
 * remaining types are cast to their concrete class before construction, and any other type ends in
 * NotSupportedException.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public static class PlotPropertiesControllerFactory
    {
        /// <summary>
        /// The first matching test wins, so a plot type that derives from another listed type is
        /// handled by whichever check comes first. A new type must therefore be placed before any
        /// of its listed base types.
        /// </summary>
        public static PlotPropertiesController GetController(Plot plot, PlotPropertiesDialog dialog)
        {
            if (plot is TrendPlot)
            {
                return new Cartesian2DPlotPropertiesController(plot, dialog);
            }
            else if (plot is SpectrumPlot)
            {
                return new Cartesian2DPlotPropertiesController(plot, dialog);
            }
            else if (plot is PolarPlot)
            {
                return new PolarPlotPropertiesController(((PolarPlot)plot), dialog);
            }
            else if (plot is CorrelationPlot)
            {
                return new CorrelationPlotPropertiesController(((CorrelationPlot)plot), dialog);
            }
            else if (plot is WaterfallCascadePlot)
            {
                return new WaterfallCascadePlotPropertiesController(((WaterfallCascadePlot)plot), dialog);
            }
            else if (plot is WaveformPlot)
            {
                return new Cartesian2DPlotPropertiesController(plot, dialog);
            }
            else if (plot is PolarWaveformPlot)
            {
                return new PolarWaveformPlotPropertiesController(((PolarWaveformPlot)plot), dialog);
            }
            else if (plot is OrbitPlot)
            {
                return new OrbitPlotPropertiesController(((OrbitPlot)plot), dialog);
            }
            else if (plot is ShaftCenterlinePlot)
            {
                return new ShaftCenterlinePlotPropertiesController(((ShaftCenterlinePlot)plot), dialog);
            }
            else if (plot is SpectrogramPlot)
            {
                return new SpectrogramPlotPropertiesController(((SpectrogramPlot)plot), dialog);
            }
            else if (plot is BarPlot)
            {
                return new BarPlotPropertiesController(plot, dialog);
            }
            else if (plot is LongWaveformPlot)
            {
                return new Cartesian2DPlotPropertiesController(plot, dialog);
            }
            else if (plot is SpiderPlot)
            {
                return new SpiderPlotPropertiesController(plot, dialog);
            }
            else if (plot is CorbitPlot)
            {
                return new CorbitPlotPropertiesController(((CorbitPlot)plot), dialog);
            }

            // Reached for a null plot, since every 'is' test is false for null, and for every type
            // not tested above.
            throw new NotSupportedException();
        }
    }
}
