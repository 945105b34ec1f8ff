/*
 * Builds the revolutions dimension of a waveform series and fills it with revolution counts. The
 * dimension takes the entity's time quantity for order-tracked sampling. ExtractAllValues gets
 * revolution values from WaveformSeriesHelper and converts each one from the reference unit into
 * the dimension's unit.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class WaveformRevolutionsSeriesDimensionExtractor : DynamicFloatArrayBasedSeriesDimensionExtractor
    {
        #region Constructor

        public WaveformRevolutionsSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity)
            : base(series, dataEntity)
        { }

        #endregion

        #region DynamicFloatArrayBasedSeriesDimensionExtractor overrides

        /// <summary>
        /// Only waveform entities are accepted, and no fixed value range is given.
        /// </summary>
        protected override SeriesDimensionFloat CreateSeriesDimension(ISeries1Index series, IDynamicDataEntity dataEntity)
        {
            if (dataEntity is not IWaveformDataEntity waveformDataEntity)
            {
                throw new NotSupportedException("The data entity must be a waveform data entity in order to have a revolutions dimension.");
            }

            var quantity = waveformDataEntity.GetTimePhysicalQuantity(SamplingMode.OrderTracked);
            return new SeriesDimensionFloat(
                SeriesDimensionType.Revolutions,
                series,
                quantity,
                quantity.DefaultUnit,
                null);
        }

        protected override void ExtractAllValues()
        {
            // The write lock keeps readers from seeing the arrays between the clearing below and
            // the new Values.
            Lock.EnterWriteLock();
            try
            {
                var dataItem = DataItem as Common.Configuration.Items.Data.ILantariaWaveformDataItem;

                FsdValues = null;
                DecibelValues = null;
                DecibelFsdValues = null;
                // The presence of elapsed-time values decides whether revolutions are computed;
                // without them, or without an item, Values is an empty array.
                if (dataItem == null || dataItem.ElapsedTimeValues is null)
                {
                    Values = new float[0];
                    return;
                }

                var dimension = (SeriesDimensionFloat)SeriesDimension;
                var durationValues = WaveformSeriesHelper.GetRevolutionValues(dataItem);
                var unit = dimension.Unit;
                // Each value is converted from the reference unit; if the helper returns null,
                // Values is set to null rather than empty.
                Values = durationValues?.Select(unit.ConvertFromReference).ToArray();
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #endregion
    }
}
