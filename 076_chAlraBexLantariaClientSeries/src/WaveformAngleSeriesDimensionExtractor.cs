/*
 * Maps between angle values and fractional positions in a waveform's angle array, treating the
 * axis as a circle of one full turn starting at 0. ExtractAllValues fills Values from the waveform
 * data item under the write lock. The GetIndex and GetValue overloads then search that array
 * through SeriesHelper, either whole or as a slice copied under the read lock. The search
 * direction follows the rotation direction of the closest parent machine component, which is
 * looked up on each call.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class WaveformAngleSeriesDimensionExtractor : DynamicFloatArrayBasedSeriesDimensionExtractor
    {
        /// <summary>
        /// Kept for the machinery lookup behind AreValuesIncreasing.
        /// </summary>
        private readonly IDynamicDataEntity _dataEntity;

        #region Properties

        /// <summary>
        /// Values count as decreasing only for clockwise rotation; unknown rotation, including when
        /// no parent machine component is found, is treated as increasing.
        /// </summary>
        protected virtual bool AreValuesIncreasing => GetRotationDirection() != RotationDirection.Clockwise;

        #endregion

        #region Constructor

        public WaveformAngleSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity)
            : base(series, dataEntity) => _dataEntity = dataEntity;

        #endregion

        #region ISeriesDimesionExtractor overrides

        /// <summary>
        /// The value must be a float, because any other T fails at the cast. The full circle is 2π
        /// radians converted to the dimension's unit, so the circular search wraps at that span.
        /// </summary>
        public override IndexMode GetIndex<T>(T value, out double index)
        {
            var dimension = (SeriesDimensionFloat)SeriesDimension;
            var fullScaleCircleValue = new AngleValue(Constants.TwoPi, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention).ConvertValueTo(dimension.Unit);
            return SeriesHelper.GetCircularIndexFromArray((float)(object)value, Values, AreValuesIncreasing, 0, fullScaleCircleValue, out index);
        }

        public override IndexMode GetIndex<T>(T value, int beginIndex, int endIndex, out double index)
        {
            // A range covering the whole array goes straight to the unsliced overload and skips
            // the copy.
            if (beginIndex == 0 && endIndex == Values.Length - 1) return GetIndex(value, out index);

            var dimension = (SeriesDimensionFloat)SeriesDimension;
            var fullScaleCircleValue = new AngleValue(Constants.TwoPi, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention).ConvertValueTo(dimension.Unit);

            // Bounds are inclusive, so beginIndex 10 and endIndex 19 give a 10-element slice.
            var length = endIndex - beginIndex + 1;
            float[] subValues;

            // The slice is copied under the read lock, so the search below runs on a snapshot even
            // if a concurrent extraction replaces Values.
            Lock.EnterReadLock();
            try
            {
                // Invalid limits give NaN with IndexMode.OutOfRange.
                if (!ValidateLimits(beginIndex, endIndex))
                {
                    index = double.NaN;
                    return IndexMode.OutOfRange;
                }

                subValues = new float[length];
                Array.Copy(Values, beginIndex, subValues, 0, length);
            }
            finally
            {
                Lock.ExitReadLock();
            }

            var result = SeriesHelper.GetCircularIndexFromArray((float)(object)value, subValues, AreValuesIncreasing, 0, fullScaleCircleValue, out index);
            // Offsets from the slice are shifted back to whole-array positions, for example slice
            // index 2.5 with beginIndex 10 gives 12.5; an out-of-range result keeps NaN.
            if (result != IndexMode.OutOfRange) index += beginIndex;
            return result;
        }

        public override bool GetValue<T>(double index, out T value)
        {
            var dimension = (SeriesDimensionFloat)SeriesDimension;
            var fullScaleCircleValue = new AngleValue(Constants.TwoPi, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention).ConvertValueTo(dimension.Unit);

            // The interpolated float is returned boxed into T, so T must be float.
            var result = SeriesHelper.GetValueFromCircularIndex(index, Values, AreValuesIncreasing, 0, fullScaleCircleValue, out var outValue);
            value = (T)(object)outValue;
            return result;
        }

        public override bool GetValue<T>(double index, int beginIndex, int endIndex, out T value)
        {
            if (beginIndex == 0 && endIndex == Values.Length - 1) return GetValue(index, out value);

            var dimension = (SeriesDimensionFloat)SeriesDimension;
            var fullScaleCircleValue = new AngleValue(Constants.TwoPi, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention).ConvertValueTo(dimension.Unit);

            var length = endIndex - beginIndex + 1;
            float[] subValues;

            Lock.EnterReadLock();
            try
            {
                if (!ValidateLimits(beginIndex, endIndex))
                {
                    // Invalid limits return false with a NaN value.
                    value = (T)(object)float.NaN;
                    return false;
                }

                subValues = new float[length];
                Array.Copy(Values, beginIndex, subValues, 0, length);
            }
            finally
            {
                Lock.ExitReadLock();
            }

            // The whole-array index is shifted into the slice; for example, 12.5 with beginIndex
            // 10 becomes 2.5.
            var result = SeriesHelper.GetValueFromCircularIndex(index - beginIndex, subValues, AreValuesIncreasing, 0, fullScaleCircleValue, out var outValue);
            value = (T)(object)outValue;
            return result;
        }

        #endregion
        #region DynamicFloatArrayBasedSeriesDimensionExtractor overrides

        /// <summary>
        /// Only waveform entities are accepted. The dimension uses the angle quantity in its
        /// default unit with the polar waveform convention and no fixed range.
        /// </summary>
        protected override SeriesDimensionFloat CreateSeriesDimension(ISeries1Index series, IDynamicDataEntity dataEntity)
        {
            if (dataEntity is not IWaveformDataEntity)
            {
                throw new NotSupportedException("The data entity must be a waveform or bdv data entity in order to have an angle dimension.");
            }

            return new SeriesDimensionFloat(
                SeriesDimensionType.Angle,
                series,
                SystemUnitsProvider.PhysicalQuantities.Angle,
                SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit,
                null,
                null,
                null,
                null,
                SystemUnitsProvider.AngleConventions.PolarWaveform);
        }

        protected override void ExtractAllValues()
        {
            Lock.EnterWriteLock();
            try
            {
                var dataItem = DataItem as Common.Configuration.Items.Data.ILantariaWaveformDataItem;
                var dimension = (SeriesDimensionFloat)SeriesDimension;

                // Only Values is filled for angles, while the full-scale and decibel arrays stay
                // null. Missing angle data gives an empty array.
                FsdValues = null;
                DecibelValues = null;
                DecibelFsdValues = null;
                var angleValues = dataItem?.AngleValues;

                if (angleValues == null)
                {
                    Values = Array.Empty<float>();
                    return;
                }

                Values = WaveformSeriesHelper.GetAngleValues(dataItem, dimension);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        private RotationDirection GetRotationDirection()
        {
            // Returns Unknown when no machine component is found above the entity in the machinery
            // view.
            var machineComponent = _dataEntity.FindClosestParentOfType<MachineComponent>(ConfigurationView.Machinery);
            return machineComponent?.GetMachineryRotationDirection() ?? RotationDirection.Unknown;
        }
        #endregion
    }
}
