/*
 * Serves one float-valued dimension of a series from arrays that a derived class extracts from the
 * current dynamic data item: plain values, FSD values and their decibel forms. UpdateDataItem
 * stores the item through the DataItem setter. That setter runs the abstract ExtractAllValues
 * while holding the write lock, so readers wait until extraction has finished. All array
 * properties go through one recursive ReaderWriterLockSlim, so a query holding the read lock can
 * reread them. Index lookups, interpolation and reverse lookups are delegated to SeriesHelper;
 * ranged requests copy the slice first.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
	#region Using

	using System;
	using System.Linq;
    using System.Threading;
    using Common.Configuration.DataEntities;
	using Common.Configuration.Items.Data;

    #endregion

    /// <summary>
    /// Derived classes build the dimension and fill the arrays. When an FSD or decibel array is
    /// left null, the matching getters throw InvalidOperationException, while GetValueRangeFsd
    /// returns false instead.
    /// </summary>
    public abstract class DynamicFloatArrayBasedSeriesDimensionExtractor : IDynamicSeriesSeriesDimensionExtractor
    {
        #region Fields

        /// <summary>
        /// Each setter replaces the array reference as a whole, and getters return the stored array
        /// itself.
        /// </summary>
        private float[] _values;

        private ILantariaDynamicDataItem _dataItem;

        private float[] _fsdValues;

        private float[] _decibelValues;

        private float[] _decibelFsdValues;

        #endregion

        #region Constructors

        protected DynamicFloatArrayBasedSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity)
        {
            // The override is called from the base constructor, before the derived constructor
            // body has run, so it can rely only on its arguments and on field initializers.
            this.SeriesDimension = this.CreateSeriesDimension(series, dataEntity);
        }

        #endregion

        #region Protected properties

        protected float[] Values
        {
            get
            {
                // The read lock makes this reference read wait while the DataItem setter is
                // extracting new arrays under the write lock.
                this.Lock.EnterReadLock();
                try {
                    return _values;
                } finally {
                    this.Lock.ExitReadLock();
                }
            }
            set
            {
                this.Lock.EnterWriteLock();
                try {
                    _values = value;
                } finally {
                    this.Lock.ExitWriteLock();
                }
            }
        }

        protected float[] FsdValues
        {
            get
            {
                this.Lock.EnterReadLock();
                try {
                    return this._fsdValues;
                } finally {
                    this.Lock.ExitReadLock();
                }
            }
            set
            {
                this.Lock.EnterWriteLock();
                try {
                    this._fsdValues = value;
                } finally {
                    this.Lock.ExitWriteLock();
                }
            }
        }

        protected float[] DecibelFsdValues
        {
            get
            {
                this.Lock.EnterReadLock();
                try {
                    return this._decibelFsdValues;
                } finally {
                    this.Lock.ExitReadLock();
                }
            }
            set
            {
                this.Lock.EnterWriteLock();
                try {
                    this._decibelFsdValues = value;
                } finally {
                    this.Lock.ExitWriteLock();
                }
            }
        }

        protected float[] DecibelValues
        {
            get
            {
                this.Lock.EnterReadLock();
                try {
                    return this._decibelValues;
                } finally {
                    this.Lock.ExitReadLock();
                }
            }
            set
            {
                this.Lock.EnterWriteLock();
                try {
                    this._decibelValues = value;
                } finally {
                    this.Lock.ExitWriteLock();
                }
            }
        }
        #endregion

        #region Public properties

        public ISeriesDimension SeriesDimension { get; }

        public ILantariaDynamicDataItem DataItem
        {
            get {
                this.Lock.EnterReadLock();
                try {
                    return _dataItem;
                } finally {
                    this.Lock.ExitReadLock();
                }
            }
            private set {
                this.Lock.EnterWriteLock();
                try {
                    _dataItem = value;
                    // Extraction runs inside the write lock, so the item and its derived arrays
                    // change together for readers that take the lock. Array setters called from
                    // the override re-enter the write lock, which the recursion policy allows.
                    this.ExtractAllValues();
                } finally {
                    this.Lock.ExitWriteLock();
                }
            }
        }
        #endregion

        #region Lock

        /// <summary>
        /// SupportsRecursion lets a method that already holds the read lock read Values or
        /// FsdValues, which take the read lock again. It also lets extraction code re-enter the
        /// write lock.
        /// </summary>
        protected readonly ReaderWriterLockSlim Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        #endregion

        #region Protected methods

        protected abstract void ExtractAllValues();

        protected abstract SeriesDimensionFloat CreateSeriesDimension(ISeries1Index series, IDynamicDataEntity dataEntity);
        #endregion

        #region IDynamicSeriesSeriesDimensionExtractor Members

        public void UpdateDataItem(ILantariaDynamicDataItem dataItem, DateTime? requestedTimestamp)
        {
            // Assigning through the private setter is what triggers ExtractAllValues; passing the
            // same item again still re-extracts.
            this.DataItem = dataItem;
        }

        public virtual bool GetValueRange<T>(out T minValue, out T maxValue)
        {
            this.Lock.EnterReadLock();
            try {
                // Example: Values {3, -1, 5} gives min -1 and max 5 and returns true; a null or
                // empty array gives default(T) and false. The boxing casts require T to be float,
                // otherwise InvalidCastException is thrown.
                if (this.Values != null && this.Values.Length > 0) {
                    minValue = (T)(object)this.Values.Min();
                    maxValue = (T)(object)this.Values.Max();
                    return true;
                }

                minValue = default(T);
                maxValue = default(T);

                return false;
            } finally {
                this.Lock.ExitReadLock();
            }
        }

        public virtual bool GetValueRangeFsd(out float minValue, out float maxValue)
        {
            this.Lock.EnterReadLock();
            try {
                if (this.FsdValues != null && this.FsdValues.Length > 0) {
                    minValue = this.FsdValues.Min();
                    maxValue = this.FsdValues.Max();
                    return true;
                }
                // Unlike GetValueRange, a missing range is reported as NaN rather than default.
                minValue = Single.NaN;
                maxValue = Single.NaN;

                return false;
            } finally {
                this.Lock.ExitReadLock();
            }
        }

        public virtual bool GetValue<T>(double index, out T value)
        {
            float singleValue;
            // The index is a fractional position in the full Values array. The float result is
            // boxed into T, so T must be float.
            var isValueAvailable = SeriesHelper.GetValueFromIndex(index, this.Values, out singleValue);
            value = (T)(Object)singleValue;

            return isValueAvailable;
        }

        public virtual bool GetValue<T>(double index, int beginIndex, int endIndex, out T value)
        {
            // A request covering the whole array skips the slice copy and uses the full-array
            // lookup. Otherwise GetValueGeneric copies the slice and makes the index relative to
            // beginIndex.
            if (beginIndex == 0 && endIndex == this.Values.Length - 1) {
                return this.GetValue(index, out value);
            }

            float singleValue;
            var result = GetValueGeneric(index, () => this.Values, beginIndex, endIndex, out singleValue);
            value = (T) (Object) singleValue;
            return result;
        }

        public virtual bool GetFsdValue(double index, int beginIndex, int endIndex, out float fsdValue)
        {
            if (beginIndex == 0 && endIndex == this.Values.Length - 1) {
                return GetFsdValue(index, out fsdValue);
            }
            // The lambda lets GetValueGeneric slice FsdValues with the same bounds check, which is
            // made against the length of Values.
            return GetValueGeneric(index, () => this.FsdValues, beginIndex, endIndex, out fsdValue);
        }

        /// <summary>
        /// Gets the values.
        /// </summary>
        public virtual T[] GetValues<T>()
        {
            // Returns the stored array cast to T[], so callers share it with this instance; T must
            // be float.
            return (T[])(object)this.Values;
        }

        public virtual bool GetFsdValue(double index, out float fsdValue)
        {
            // A missing FSD array is an error here, whereas GetValueRangeFsd reports it with
            // false.
            if (this.FsdValues == null) {
                throw new InvalidOperationException("FSD values are not available for the given dimension: " + this.SeriesDimension.DimensionType.Name);
            }

            return SeriesHelper.GetValueFromIndex(index, this.FsdValues, out fsdValue);
        }

        public virtual float[] GetFsdValues()
        {
            if (this.FsdValues == null) {
                throw new InvalidOperationException("FSD values are not available for the given dimension: " + this.SeriesDimension.DimensionType.Name);
            }

            return this.FsdValues;
        }

        public virtual IndexMode GetIndex<T>(T value, out double index)
        {
            // The value is unboxed to float, so T must be float; the whole Values array is
            // searched for a fractional index.
            return SeriesHelper.GetIndexFromArray((float) (Object) value, this.Values, out index, false);
        }

        public virtual IndexMode GetIndex<T>(T value, int beginIndex, int endIndex, out double index)
        {
            // Holding the read lock keeps Values and its bounds consistent for the whole search.
            this.Lock.EnterReadLock();

            try {
                return SeriesHelper.GetIndexFromArray((float) (Object) value, this.Values, beginIndex, endIndex, out index, false);
            } finally {
                this.Lock.ExitReadLock();
            } 
        }

        public virtual bool GetDecibelValue<T>(double index, out T decibelValue)
        {
            if (this.DecibelValues == null) {
                throw new InvalidOperationException("Values expressed in Decibels are not available for the given dimension: ");
            }

            float singleValue;
            var result = SeriesHelper.GetValueFromIndex(index, this.DecibelValues, out singleValue);
            decibelValue = (T) (object) singleValue;

            return result;
        }

        /// <summary>
        /// Gets the decibels values.
        /// </summary>
        public virtual T[] GetDecibelValues<T>()
        {
            if (this.DecibelValues == null) {
                throw new InvalidOperationException("Values expressed in Decibels are not available for the given dimension: ");
            }

            return (T[]) (Object) this.DecibelValues;
        }

        public virtual bool GetDecibelFsdValue(double index, out float decibelFsdValue)
        {
            if (this.DecibelFsdValues == null) {
                throw new InvalidOperationException("Decibel FSD values are not available for the given dimension: ");
            }

            return SeriesHelper.GetValueFromIndex(index, this.DecibelFsdValues, out decibelFsdValue);

        }

        public virtual float[] GetDecibelFsdValues()
        {
            if (this.DecibelFsdValues == null) {
                throw new InvalidOperationException("Decibel FSD values are not available for the given dimension: ");
            }

            return this.DecibelFsdValues;
        }

        /// <summary>
        /// Forces the recalculation of values.
        /// </summary>
        public void ForceRecalculateValues()
        {
            // Reruns extraction for the current DataItem. No lock is taken here, so any locking
            // comes from the accessors the override uses.
            this.ExtractAllValues();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Validates the limits.
        /// </summary>
        /// <param name="beginIndex">The begin index.</param>
        /// <param name="endIndex">The end index.</param>
        protected bool ValidateLimits(int beginIndex, int endIndex)
        {
            this.Lock.EnterReadLock();
            try {
                // Begin must be strictly below end, so a one-point range fails. Example with 10
                // values: (0, 9) passes, while (3, 3) and (2, 10) fail.
                return beginIndex >= 0 && beginIndex < endIndex && endIndex < this.Values.Length;
            } finally {
                this.Lock.ExitReadLock();
            }
        }

        private bool GetValueGeneric(double index, Func<float[]> getArray, int beginIndex, int endIndex, out float value)
        {
            // Example: beginIndex 2 and endIndex 5 give length 4; values[2..5] are copied, and
            // index 3.5 becomes 1.5 within the copy.
            var length  = endIndex - beginIndex + 1;
            var values  = new float[length];

            this.Lock.EnterReadLock();
            try {
                if (!this.ValidateLimits(beginIndex, endIndex)) {
                    value = Single.NaN;
                    return false;
                }

                // The copy is made under the read lock, so the slice comes from one array version.
                // The lookup below then works on the private copy without the lock.
                Array.Copy(getArray(), beginIndex, values, 0, length);
            } finally {
                this.Lock.ExitReadLock();
            }
            // Phase and Angle dimensions go through GetAngleFromIndex, which also receives the
            // float dimension; other types use the plain index lookup.
            if (this.SeriesDimension.DimensionType.Equals(SeriesDimensionType.Phase) || this.SeriesDimension.DimensionType.Equals(SeriesDimensionType.Angle)) {
                return SeriesHelper.GetAngleFromIndex(index - beginIndex, values, out value, (ISeriesDimensionFloat)this.SeriesDimension);
            }
            return SeriesHelper.GetValueFromIndex(index - beginIndex, values, out value);
        }
        #endregion
    }
}
