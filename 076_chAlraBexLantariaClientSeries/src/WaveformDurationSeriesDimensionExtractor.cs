/*
 * Builds the duration dimension of a waveform series and fills it with elapsed-time values. The
 * dimension takes the entity's time quantity for fixed-frequency sampling. ExtractAllValues later
 * converts the item's durations into that dimension's unit through WaveformSeriesHelper.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class WaveformDurationSeriesDimensionExtractor : DynamicFloatArrayBasedSeriesDimensionExtractor
    {
        #region Constructor

        public WaveformDurationSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity)
            : base(series, dataEntity)
        { }

        #endregion

        #region DynamicFloatArrayBasedSeriesDimensionExtractor overrides

        /// <summary>
        /// Non-waveform entities are rejected. No value range is set, so the dimension carries only
        /// the quantity and its default unit.
        /// </summary>
        protected override SeriesDimensionFloat CreateSeriesDimension(ISeries1Index series, IDynamicDataEntity dataEntity)
        {
            if (dataEntity is not IWaveformDataEntity waveformDataEntity)
            {
                throw new NotSupportedException("The data entity must be a waveform or bdv data entity in order to have a duration dimension.");
            }

            var quantity = waveformDataEntity.GetTimePhysicalQuantity(SamplingMode.FixedFrequency);
            return new SeriesDimensionFloat(
                SeriesDimensionType.Duration,
                series,
                quantity,
                quantity.DefaultUnit,
                null);
        }

        protected override void ExtractAllValues()
        {
            // Held for writing so readers never see the array replaced partway through.
            Lock.EnterWriteLock();
            try
            {
                var dataItem = DataItem as Common.Configuration.Items.Data.ILantariaWaveformDataItem;
                var dimension = (SeriesDimensionFloat)SeriesDimension;

                FsdValues = null;
                DecibelValues = null;
                DecibelFsdValues = null;
                // Values becomes an empty array when the item is missing or has no elapsed-time
                // values; the other arrays stay null in every case.
                if (dataItem == null || dataItem.ElapsedTimeValues is null)
                {
                    Values = new float[0];
                    return;
                }

                // Conversion uses the dimension's current unit.
                Values = WaveformSeriesHelper.GetDurationValues(dataItem, dimension.Unit);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #endregion
    }
}
