/*
 * Builds the Lightning polar waveform adapter for polar waveform chart series whose data is a
 * hydro rotor series or a hydro waveform series. IsApplicable performs the type test, and
 * CreateChartSeriesAdapter repeats it before constructing the adapter. GetFactoryPriority returns
 * a fixed value for ranking against other registered factories.
 */
using System;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.Hydro;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.Lightning;

#region LightningHydroPolarWaveformChartSeriesAdapterFactory
/// <summary>
/// Factory used to instantiate <see cref="LightningHydroPolarWaveformChartSeriesAdapter"/>.
/// </summary>
public class LightningHydroPolarWaveformChartSeriesAdapterFactory : IChartSeriesAdapterFactory
{
    #region IChartSeriesAdapterFactory Members
    public Boolean IsApplicable(IDataSeries series, ChartSeries chartSeries)
    {
        // Both tests must pass: a polar waveform chart series alone is not enough unless the data
        // series implements one of the two hydro interfaces.
        return chartSeries is PolarWaveformChartSeries && (series is IHydroRotorDataSeries || series is IHydroWaveformSeries);
    }

    public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries, params Object[] additionalConstructorArgs)
    {
        // A wrong chart series type throws here with its own message, before the data series is
        // looked at.
        if (chartSeries is not PolarWaveformChartSeries polarWaveformChartSeries)
        {
            throw new ArgumentException("Expected a PolarWaveformRenderer instance.", nameof(chartSeries));
        }

        if (this.IsApplicable(series, chartSeries))
            return new LightningHydroPolarWaveformChartSeriesAdapter(polarWaveformChartSeries);

        throw new ArgumentException("No appropriate chart serie adapter found.", nameof(chartSeries));
    }

    public Int32 GetFactoryPriority()
    {
        // Half the 4096 of the layer-shape factory, which also accepts polar waveform chart
        // series.
        return 2048;
    }
    #endregion
} 
#endregion
