using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ArrayHelpers = ch.AlraBex.Lantaria.Client.Series.RotorDataSeriesHelper;
using CommonSystemUnitsProvider = ch.AlraBex.Lantaria.SystemUnitsProvider;
using LantariaHydro = ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
    /// <summary>
    /// Pole axis for rotor data: each pole value sits at the centre of a one-unit step, and
    /// index/value lookups treat the axis as circular around the rotor.
    /// </summary>
    public class HydroRotorDataPoleSeriesDimensionExtractor : DynamicFloatArrayBasedSeriesDimensionExtractor, IFixedStepSeriesSeriesDimensionExtractor
    {
        #region Constants

        /// <summary>
        /// In the hydro 'PoleValues' have the following characteristics:
        /// For example: HalfStep = 0.5 / Step = 1 / Pole position = n.x
        /// </summary>
        private const float STEP_SIZE = 1;
        private const float HALF_STEP_SIZE = 0.5f;

        #endregion

        #region Fields

        private readonly RotationDirection m_numerotationDirection;

        #endregion

        #region Constructor

        public HydroRotorDataPoleSeriesDimensionExtractor(ISeries1Index series,
            IDynamicDataEntity dataEntity)
            : base(series, dataEntity)
        {
            var hydroProcessingBlock = dataEntity.ProcessingBlock as LantariaHydro.HydroProcessingBlockBase;
            if (hydroProcessingBlock == null)
            {
                throw new System.NotSupportedException("");
            }

            m_numerotationDirection = hydroProcessingBlock.NumerotationDirection;
        }

        #endregion

        #region IStepSeriesSeriesDimensionExtractor Members

        /// <summary>
        /// Only valid for T = float; STEP_SIZE is boxed as float, so unboxing to any other type
        /// throws InvalidCastException.
        /// </summary>
        public T GetStepSize<T>()
        {
            return (T)(object)STEP_SIZE;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a value indicating whether the pole values are increasing
        /// </summary>
        public virtual bool AreValuesIncreasing()
        {
            // Combines the measured rotation direction with the configured numbering direction, so
            // the same pole list can run either way along the axis.
            return LantariaHydro.HydroMath.ArePolesValuesIncreasing(DataItem.RotationDirection, m_numerotationDirection);
        }

        /// <summary>
        /// Gets the value range of each Step value
        /// Hydro Pole Values:
        /// In the hydro 'PoleValues' have the following characteristics:
        /// For example: HalfStep = 0.5 / Step = 1 / Pole position = n.x
        /// </summary>
        /// <returns>StepValueRange[]</returns>
        public StepValueRange<T>[] GetStepValueRanges<T>()
        {
            var poleValues = GetValues<T>();

            var stepPoleValueRange = new System.Collections.Generic.List<StepValueRange<T>>();

            // The cast assumes the values are floats; T only shapes the returned ranges, which are
            // still built from float arithmetic.
            foreach (var c in poleValues.Cast<float>().ToList())
            {
                if (AreValuesIncreasing())
                {
                    stepPoleValueRange.Add(new StepValueRange<T>((T)(object)(c - HALF_STEP_SIZE),
                        (T)(object)(c + HALF_STEP_SIZE)));
                }
                else
                {
                    // For decreasing poles the range is reversed (start above end) so its order
                    // follows the axis. For example, pole 3 gives 3.5 to 2.5 instead of 2.5 to
                    // 3.5.
                    stepPoleValueRange.Add(new StepValueRange<T>((T)(object)(c + HALF_STEP_SIZE),
                        (T)(object)(c - HALF_STEP_SIZE)));
                }
            }

            return stepPoleValueRange.ToArray();
        }

        /// <summary>
        /// Returns the index (float) in the Dimension range for 'GetValue()' method on series.<br />
        /// </summary>
        /// <typeparam name="T">Type of the value</typeparam>
        /// <param name="value">Value</param>
        /// <param name="index">Index</param>
        /// <returns>Index mode</returns>
        public override IndexMode GetIndex<T>(T value, out double index)
        {
            if (Values.Length == 0)
            {
                index = double.NaN;
                return IndexMode.OutOfRange;
            }

            // The circular bounds extend half a step past the outer poles. For example, poles
            // 1..12 give 0.5..12.5, so every pole owns a full unit width and the wrap point falls
            // between the last and first pole.
            return SeriesHelper.GetCircularIndexFromArray((float)(object)value, Values,
                AreValuesIncreasing(),
                Values.Min() - HALF_STEP_SIZE, Values.Max() + HALF_STEP_SIZE,
                out index);
        }

        /// <summary>
        /// Returns the index (float) in the Dimension range for 'GetValue()' method on series.<br />
        /// </summary>
        /// <typeparam name="T">Type of the value</typeparam>
        /// <param name="value">Value</param>
        /// <param name="index">Index</param>
        /// <param name="beginIndex">Begin index (concerns series only)</param>
        /// <param name="endIndex">End index (concerns series only)</param>
        /// <returns>Index mode</returns>
        public override IndexMode GetIndex<T>(T value, int beginIndex, int endIndex, out double index)
        {
            // A full range needs no copy, so it goes to the whole-array overload, which reads
            // Values without taking the lock.
            if ((beginIndex == 0) && (endIndex == Values.Length - 1))
            {
                return GetIndex(value, out index);
            }

            var count = endIndex - beginIndex + 1;
            // The sub-range is copied under the read lock so the lookup can run unlocked without
            // ExtractAllValues swapping Values during it.
            var values = new float[count];

            Lock.EnterReadLock();
            try
            {
                if (!ValidateLimits(beginIndex, endIndex))
                {
                    index = double.NaN;
                    return IndexMode.OutOfRange;
                }

                System.Array.Copy(Values, beginIndex, values, 0, count);
            }
            finally
            {
                Lock.ExitReadLock();
            }

            // Bounds come from the sub-range, so wrapping happens inside that slice and not across
            // the whole rotor.
            var result = SeriesHelper.GetCircularIndexFromArray((float)(object)value, values,
                AreValuesIncreasing(),
                values.Min() - HALF_STEP_SIZE, values.Max() + HALF_STEP_SIZE,
                out index);

            if (result != IndexMode.OutOfRange)
            {
                // The index is local to the copied slice and is moved back to whole-array
                // coordinates. For example, a local 2.4 with beginIndex 5 gives 7.4.
                index += beginIndex;
            }

            return result;
        }

        /// <summary>
        /// Returns the value in the Dimension range for 'GetIndex()' method on series.<br />
        /// </summary>
        /// <typeparam name="T">Type of the resulting value</typeparam>
        /// <param name="index">Index</param>
        /// <param name="value">Value</param>
        public override bool GetValue<T>(double index, out T value)
        {
            if (Values.Length == 0)
            {
                value = (T)(object)float.NaN;
                return false;
            }

            float outValue;
            var state = SeriesHelper.GetValueFromCircularIndex(index, Values,
                AreValuesIncreasing(),
                Values.Min() - HALF_STEP_SIZE, Values.Max() + HALF_STEP_SIZE,
                out outValue);

            value = (T)(object)outValue;

            return state;
        }

        /// <summary>
        /// Returns the value in the Dimension range for 'GetIndex()' method on series.<br />
        /// </summary>
        /// <typeparam name="T">Type of the resulting value</typeparam>
        /// <param name="index">Index</param>
        /// <param name="value">Value</param>
        /// <param name="beginIndex">Begin index (concerns series only)</param>
        /// <param name="endIndex">End index (concerns series only)</param>
        public override bool GetValue<T>(double index, int beginIndex, int endIndex, out T value)
        {
            if ((beginIndex == 0) && (endIndex == Values.Length - 1))
            {
                return GetValue(index, out value);
            }

            var count = endIndex - beginIndex + 1;
            var values = new float[count];

            Lock.EnterReadLock();
            try
            {
                if (!ValidateLimits(beginIndex, endIndex))
                {
                    // On bad limits the value is NaN boxed as float, so T must be float here too.
                    value = (T)(object)float.NaN;
                    return false;
                }

                System.Array.Copy(Values, beginIndex, values, 0, count);
            }
            finally
            {
                Lock.ExitReadLock();
            }

            float outValue;
            // The incoming index is whole-array based, so beginIndex is removed before the lookup
            // in the local slice.
            var state = SeriesHelper.GetValueFromCircularIndex(index - beginIndex, values,
                AreValuesIncreasing(),
                values.Min() - HALF_STEP_SIZE, values.Max() + HALF_STEP_SIZE,
                out outValue);

            value = (T)(object)outValue;

            return state;
        }
        #endregion

        #region DataSeriesDimensionExtractor Members

        protected override SeriesDimensionFloat CreateSeriesDimension(ISeries1Index series,
            IDynamicDataEntity dataEntity)
        {
            return new SeriesDimensionFloat(SeriesDimensionType.Pole, series,
                CommonSystemUnitsProvider.PhysicalQuantities.Pole,
                CommonSystemUnitsProvider.PhysicalQuantities.Pole.DefaultUnit,
                null,
                null,
                null,
                null,
                null,
                STEP_SIZE);
        }

        protected override void ExtractAllValues()
        {
            // A write lock stops readers in the sub-range overloads from copying a half-updated
            // Values array.
            Lock.EnterWriteLock();
            try
            {
                var rotorDataItem = DataItem as ILantariaRotorDataItem;

                // Pole positions have no full-scale or decibel form, so these derived arrays are
                // cleared on each extraction.
                FsdValues = null;
                DecibelValues = null;
                DecibelFsdValues = null;

                if (rotorDataItem?.PoleValues == null)
                {
                    // A missing item or missing pole values gives an empty array, not null.
                    Values = new float[0];
                }
                else
                {
                    Values = ArrayHelpers.GetPoleValues(rotorDataItem);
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
