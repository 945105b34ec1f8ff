/*
 * Supplies the timestamp dimension of a waveform series by filling a DateTime array from the
 * waveform data item under the write lock.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class WaveformTimeSeriesDimensionExtractor : DynamicTimeArrayBasedSeriesDimensionExtractor
    {
        #region Constructor

        public WaveformTimeSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity)
            : base(series, dataEntity)
        { }

        #endregion

        #region DynamicTimeArrayBasedSeriesDimensionExtractor overrides

        /// <summary>
        /// Non-waveform entities are rejected. The dimension needs only its type and series, with
        /// no unit or range.
        /// </summary>
        protected override SeriesDimensionDateTime CreateSeriesDimension(ISeries1Index series, IDynamicDataEntity dataEntity)
        {
            if (dataEntity is not IWaveformDataEntity)
            {
                throw new NotSupportedException("The data entity must be a waveform or bdv data entity in order to have a time dimension.");
            }

            return new SeriesDimensionDateTime(SeriesDimensionType.Time, series);
        }

        protected override void ExtractAllValues()
        {
            Lock.EnterWriteLock();
            try
            {
                var dataItem = DataItem as Common.Configuration.Items.Data.ILantariaWaveformDataItem;

                FsdValues = null;
                DecibelValues = null;
                DecibelFsdValues = null;
                // Values is empty when the item or its time values are missing. It is also empty
                // when a timestamp was requested and the item carries a different one, so a series
                // tied to a requested timestamp shows nothing for an item from another timestamp.
                if (dataItem?.TimeValues == null || (RequestedTimestamp != null && dataItem.TimeStamp != RequestedTimestamp))
                {
                    Values = Array.Empty<DateTime>();
                    return;
                }

                Values = WaveformSeriesHelper.GetTimeValues(dataItem);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #endregion
    }
}
