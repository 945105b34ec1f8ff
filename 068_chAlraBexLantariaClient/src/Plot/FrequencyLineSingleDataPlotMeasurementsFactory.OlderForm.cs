/*
 * Builds the plot measurements for frequency-line series. IsApplicable accepts only
 * IFrequencyLineSeries, and CreateSingleDataPlotMeasurements then casts the series without
 * checking, so callers must check IsApplicable first or get an InvalidCastException. It reads the
 * amplitude and frequency dimensions, resolves the physical quantity of each through the caller's
 * callback, and wraps both with the display time.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class FrequencyLineSingleDataPlotMeasurementsFactory : ISingleDataPlotMeasurementsFactory
    {
        public int Priority => 100;

        public bool IsApplicable(ISeries series)
        {
            return series is IFrequencyLineSeries;

        }

        public SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ISeries series, 
                                                                           DateTime? currentDisplayDateTime, 
                                                                           Func<ISeriesDimensionFloat, PhysicalQuantityInfo> getPhysicalQuantityInfo)
        {
            IFrequencyLineSeries fdSeries = (IFrequencyLineSeries)series;
            // Each dimension is cast to ISeriesDimensionFloat, so a series whose amplitude or
            // frequency dimension is not a float dimension throws here.
            ISeriesDimensionFloat amplitudeDimension = (ISeriesDimensionFloat)fdSeries[SeriesDimensionType.Amplitude];
            ISeriesDimensionFloat frequencyDimension = (ISeriesDimensionFloat)fdSeries[SeriesDimensionType.Frequency];

            // The callback runs twice, amplitude before frequency, and a null display time is
            // passed on unchanged.
            return new FrequencyLineSingleDataPlotMeasurements(fdSeries,
                                                               new SingleDataPlotMeasurementDimension(getPhysicalQuantityInfo(amplitudeDimension),
                                                                                                      amplitudeDimension,
                                                                                                      MeasurementDataType.Amplitude ),
                                                               new SingleDataPlotMeasurementDimension(getPhysicalQuantityInfo(frequencyDimension),
                                                                                                      frequencyDimension,
                                                                                                      MeasurementDataType.Frequency ),
                                                               currentDisplayDateTime);
        }
    }
}
