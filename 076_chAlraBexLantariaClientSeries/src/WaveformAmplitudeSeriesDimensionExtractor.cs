/*
 * Builds the amplitude dimension of a waveform series and fills its value arrays from the waveform
 * data item. CreateSeriesDimension gives the dimension a fixed range taken from the entity's
 * full-display amplitude limits. ExtractAllValues then reads the item's amplitude values into
 * Values and FsdValues through WaveformSeriesHelper and clears the decibel arrays.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class WaveformAmplitudeSeriesDimensionExtractor : DynamicFloatArrayBasedSeriesDimensionExtractor
    {
        #region Constructor

        public WaveformAmplitudeSeriesDimensionExtractor(ISeries1Index series, IWaveformDataEntity dataEntity)
            : base(series, dataEntity)
        { }

        #endregion

        #region DynamicFloatArrayBasedSeriesDimensionExtractor overrides

        /// <summary>
        /// Only waveform data entities are accepted. The range comes from the min and max the
        /// entity reports for its measured-data rectifier, and the preferred rectifier fills two of
        /// the rectifier slots.
        /// </summary>
        protected override SeriesDimensionFloat CreateSeriesDimension(ISeries1Index series, IDynamicDataEntity dataEntity)
        {
            var waveformDataEntity = dataEntity as IWaveformDataEntity;
            if (dataEntity is not IWaveformDataEntity)
            {
                throw new NotSupportedException("The data entity must be a waveform data entity.");
            }
          
            waveformDataEntity.GetMinMaxAmplitudeFullDispayValues(dataEntity.MeasuredDataRectifier, out float min, out float max);

            return new SeriesDimensionFloat(
                SeriesDimensionType.Amplitude,
                series,
                dataEntity.PhysicalQuantity,
                dataEntity.DefaultUnit,
                new Common.Configuration.Range.FloatRange(
                    min,
                    max),
                dataEntity.PreferredRectifier,
                dataEntity.PreferredRectifier,
                dataEntity.MeasuredDataRectifier
                );
        }

        protected override void ExtractAllValues()
        {
            // The write lock lets readers holding the read lock see Values and FsdValues replaced
            // together, never one without the other.
            Lock.EnterWriteLock();
            try
            {
                var dataItem = DataItem as Common.Configuration.Items.Data.ILantariaWaveformDataItem;
                DecibelValues = null;
                DecibelFsdValues = null;
                var amplitudeValues = dataItem?.AmplitudeValues;
                // A missing item or amplitude array leaves both arrays empty rather than null,
                // with no decibel values.
                if (amplitudeValues == null)
                {
                    Values = Array.Empty<float>();
                    FsdValues = Array.Empty<float>();
                    return;
                }

                var dimension = (SeriesDimensionFloat)SeriesDimension;
                WaveformSeriesHelper.GetAmplitudeValues(dataItem, dimension, out var values, out var fsdValues);
                Values = values;
                FsdValues = fsdValues;
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #endregion
    }
}
