/*
 * Builds the probe-marker adapter for polar waveform chart series whose data series is a
 * HydroLayerWaveformSeries. CreateChartSeriesAdapter first checks the chart series type, then
 * reruns IsApplicable, and throws ArgumentException if either check fails. GetFactoryPriority
 * returns 4096, double the 2048 of the plain hydro polar waveform factory.
 */
using System;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.Hydro;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.Lightning;

#region LightningHydroPolarWaveformLayerShapeChartSeriesAdapterFactory
/// <summary>
/// Factory used to instantiate <see cref="LightningHydroPolarWaveformLayerShapeChartSeriesAdapter"/>.
/// </summary>
public class LightningHydroPolarWaveformLayerShapeChartSeriesAdapterFactory : IChartSeriesAdapterFactory
{
    #region IChartSeriesAdapterFactory Members
    public Boolean IsApplicable(IDataSeries series, ChartSeries chartSeries)
    {
        return chartSeries is PolarWaveformChartSeries && series is HydroLayerWaveformSeries;
    }

    public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries, params Object[] additionalConstructorArgs)
    {
        // A chart series of the wrong type fails here with its own message, before the data series
        // type is tested.
        if (chartSeries is not PolarWaveformChartSeries polarWaveformChartSeries)
        {
            throw new ArgumentException("Expected a PolarWaveformRenderer instance.", nameof(chartSeries));
        }

        if (this.IsApplicable(series, chartSeries))
            return new LightningHydroPolarWaveformLayerShapeChartSeriesAdapter(polarWaveformChartSeries);

        throw new ArgumentException("No appropriate chart serie adapter found.", nameof(chartSeries));
    }

    public Int32 GetFactoryPriority()
    {
        // Higher priority than the LightningHydroPolarWaveformChartSeriesAdapter
        // since it is a descendant
        return 4096;
    }
    #endregion
} 
#endregion
