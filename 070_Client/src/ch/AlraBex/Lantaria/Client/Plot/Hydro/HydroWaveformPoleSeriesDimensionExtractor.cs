/*
 * Builds the pole dimension for hydro waveform series and fills its values from the waveform data
 * item. ExtractAllValues swaps in new values under the write lock. The values are the item's pole
 * values only when sampling is order-tracked or speed is available. Otherwise every point gets
 * NaN.
 */
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Hydro;
using ArrayHelpers = ch.AlraBex.Lantaria.Client.Series.WaveformSeriesHelper;
using CommonSystemUnitsProvider = ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
    public class HydroWaveformPoleSeriesDimensionExtractor
        : DynamicFloatArrayBasedSeriesDimensionExtractor
    {
        #region Constructor

        public HydroWaveformPoleSeriesDimensionExtractor(ISeries1Index series,
            IDynamicDataEntity dataEntity)
            : base(series, dataEntity)
        {
        }

        #endregion

        #region Methods

        protected override SeriesDimensionFloat CreateSeriesDimension(ISeries1Index series,
            IDynamicDataEntity dataEntity)
        {
            // The last argument, 1, matches the value the rotor data pole extractor passes as its
            // step size.
            return new SeriesDimensionFloat(SeriesDimensionType.Pole, series,
                CommonSystemUnitsProvider.PhysicalQuantities.Pole,
                CommonSystemUnitsProvider.PhysicalQuantities.Pole.DefaultUnit,
                null,
                null,
                null,
                null,
                null,
                1);
        }

        protected override void ExtractAllValues()
        {
            // The write lock keeps readers from seeing Values half-replaced, and the finally block
            // releases it even if extraction throws.
            Lock.EnterWriteLock();
            try
            {
                var hydrWaveFormDataItem = DataItem as IHydroWaveformDataItem;

                // Clears the derived arrays so none of them survive from earlier data.
                FsdValues = null;
                DecibelValues = null;
                DecibelFsdValues = null;

                // A data item that is not a hydro waveform item, or has no pole values, yields an
                // empty array.
                if (hydrWaveFormDataItem?.PoleValues == null)
                {
                    Values = new float[0];
                }
                else
                {
                    // Without order tracking or speed, PointCount NaN entries are used instead.
                    Values = DataItem.SamplingSettings.Mode == SamplingMode.OrderTracked
                             || DataItem.IsSpeedAvailable
                        ? hydrWaveFormDataItem.PoleValues
                        : ArrayHelpers.GetInitializedArray(hydrWaveFormDataItem.PointCount, float.NaN);
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }
        #endregion
    }
}
