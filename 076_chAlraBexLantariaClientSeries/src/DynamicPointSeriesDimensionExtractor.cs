/*
 * Treats a point's own index as the dimension value: index i has value i, and the range is 0 to
 * PointCount - 1 of the series given at construction. No values are stored. The data item is kept
 * only so that queries answer NaN, false, an empty array or OutOfRange while it is null. Slice
 * bounds fall through to the unbounded methods. Every GetFsd and GetDecibel method throws
 * InvalidOperationException.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    #region Using

    using System;
    using System.Linq;
    using System.Threading;
    using Common.Configuration.DataEntities;
    using Common.Configuration.Items.Data;
    using Common.Configuration.Range;

    #endregion

    // DO NOT TOUCH Historical code when we returns the processed point (the index) as value for series with one serie attached
    // consumer must not have direct access to this class even if it is publicly exposed
    public class DynamicPointSeriesDimensionExtractor : IDynamicSeriesSeriesDimensionExtractor
    {
        #region Fields

        private ILantariaDynamicDataItem _dataItem;

        private readonly ISeries1Index _series;
        #endregion

        #region Constructors

        public DynamicPointSeriesDimensionExtractor(ISeries1Index series)
        {
            this._series = series;

            var physicalQuantity = SystemUnitsProvider.PhysicalQuantities.Generic;
            // The dimension is typed Points and uses the Generic physical quantity with its
            // default unit.
            this.SeriesDimension = new SeriesDimensionFloat(SeriesDimensionType.Points, series, physicalQuantity, physicalQuantity.DefaultUnit, null);
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the dimension.
        /// </summary>
        /// <value>The dimension.</value>
        public ISeriesDimension SeriesDimension { get; private set; }

        /// <summary>
        /// Gets the data item.
        /// </summary>
        public ILantariaDynamicDataItem DataItem
        {

            get {
                return this._dataItem;
            }
            private set {
                // The write lock is taken only when the item is replaced; the getter reads the
                // field directly.
                this._lock.EnterWriteLock();
                try {
                    this._dataItem = value;
                } finally {
                    this._lock.ExitWriteLock();
                }
            }
        }
        #endregion

        #region Lock

        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        #endregion
        public void UpdateDataItem(ILantariaDynamicDataItem dataItem, DateTime? requestedTimestamp)
        {
            this.DataItem = dataItem;
        }

        public bool GetValueRange<T>(out T minValue, out T maxValue)
        {
            // The range is 0 to PointCount - 1, matching the 0-based indexes returned by GetValue
            // and GetValues.
            minValue = (T)(object)0f;
            // With PointCount 0 this gives maxValue -1, below minValue 0, and true is still
            // returned.
            maxValue = (T)(object)(float)(this._series.PointCount - 1);
            return true;
        }

        public bool GetValueRangeFsd(out float minValue, out float maxValue)
        {
            // Points have no FSD values. They are reported here as NaN and false rather than with
            // the exception the other FSD methods throw.
            minValue = Single.NaN;
            maxValue = Single.NaN;
            return false;
        }

        /// <summary>
        /// Nothing is cached, so there is nothing to recompute.
        /// </summary>
        public void ForceRecalculateValues()
        {
            
        }

        public bool GetValue<T>(double index, out T value)
        {
            // Only the presence of a data item is checked; the index itself is not range-checked.
            // Example: index 2.5 returns 2.5f and true. T must be float.
            if (this.DataItem == null) {
                value = (T) (Object) Single.NaN;
                return false;
            }

            float val = (float) index;
            value = (T) (Object) val;
            return true;
        }

        public bool GetValue<T>(double index, int beginIndex, int endIndex, out T value)
        {
            // A point's value is its index whatever the slice, so the bounds do not change the
            // result.
            return this.GetValue(index, out value);
        }

        public T[] GetValues<T>()
        {
            if (this.DataItem == null) {
                return new T[0];
            }

            // Example: PointCount 3 gives {0f, 1f, 2f}, each boxed into T, so T must be float.
            return Enumerable.Range(0, this._series.PointCount).Select((v) => (T) (object) (float) v).ToArray();
        }

        public bool GetFsdValue(double index, out float fsdValue)
        {
            // Points carry no FSD or decibel data, so this method and the other FSD and decibel
            // getters throw.
            throw new InvalidOperationException("There is no FSD values for signal type: ");
        }

        public bool GetFsdValue(double index, int beingIndex, int endIndex, out float fsdValue)
        {
            throw new InvalidOperationException("There is no FSD values for signal type: ");
        }

        public float[] GetFsdValues()
        {
            throw new InvalidOperationException("There is no FSD values for signal type: ");
        }

        public IndexMode GetIndex<T>(T value, out double index)
        {
            if (this.DataItem == null) {
                index = double.NaN;
                return IndexMode.OutOfRange;
            }

            var floatValue = (float)(Object)value;

            // Example with PointCount 10: values 9.5 and -0.1 are OutOfRange with a NaN index,
            // while 4 passes and is returned unchanged as the index.
            if (floatValue > this._series.PointCount - 1 || floatValue < 0) {
                index = double.NaN;
                return IndexMode.OutOfRange;
            }

            index = floatValue;
            return floatValue.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
        }

        public IndexMode GetIndex<T>(T value, int beginIndex, int endIndex, out double index)
        {
            // Slice bounds are not applied; the check is against 0 to PointCount - 1.
            return this.GetIndex(value, out index);
        }

        public bool GetDecibelValue<T>(double index, out T decibelValue)
        {
            throw new InvalidOperationException("There is no Decibel values for signal type: ");
        }

        public T[] GetDecibelValues<T>()
        {
            throw new InvalidOperationException("There is no Decibel values for signal type: ");
        }

        public bool GetDecibelFsdValue(double index, out float decibelFsdValue)
        {
            throw new InvalidOperationException("There is no Decibel values for signal type: ");
        }

        public float[] GetDecibelFsdValues()
        {
            throw new InvalidOperationException("There is no Decibel values for signal type: ");
        }
    }
}
