/*
 * Reads layer waveform amplitude values by resolving a fractional index through
 * SeriesHelper.GetValueFromCircularIndex against the base class's Values or FsdValues. Each getter
 * returns whether a value was found.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class HydroLayerWaveformAmplitudeSeriesDimensionExtractor : WaveformAmplitudeSeriesDimensionExtractor
    {
        public HydroLayerWaveformAmplitudeSeriesDimensionExtractor(ISeries1Index series, IWaveformDataEntity dataEntity)
            : base(series, dataEntity)
        {
        }

        public override bool GetValue<T>(double index, out T value)
        {
            var result = SeriesHelper.GetValueFromCircularIndex(index, Values, out var intValue);

            // The value is boxed and then unboxed to T, so T must be exactly the helper's output
            // type or an InvalidCastException follows.
            value = (T) (object) intValue;

            return result;
        }

        public override bool GetFsdValue(double index, out float fsdValue)
        {
            var result = SeriesHelper.GetValueFromCircularIndex(index, FsdValues, out var intValue);

            fsdValue = intValue;

            return result;
        }
    }
}
