namespace ch.AlraBex.Lantaria.Client.Series
{
    #region Using

    using System;
    using System.Threading;

    #endregion

    /// <summary>
    /// Dynamic indexes provider, which computes the minimum and maximum indexes,
    /// based on a minimum and maximum value.
    /// </summary>
    /// <typeparam name="TMin">Minimum value type</typeparam>
    /// <typeparam name="TMax">Maximum value type</typeparam>
    public class Series1IndexDataLimitation<TMin, TMax> : ISeries1IndexDataLimitation, IDisposable
    {
        #region Fields

        private readonly ISeries1Index m_series;

        private readonly TMin m_minValue;

        private readonly TMax m_maxValue;

        private readonly DataLimitationType m_limitationType;

        private readonly bool m_includeMin;

        private readonly bool m_includeMax;

        private readonly int m_minIndex;

        private readonly int m_maxIndex;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when any property has changed.
        /// </summary>
        public event EventHandler<ISeries1IndexDataLimitation, EventArgs> DataLimitationChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Series1IndexDataLimitation" /> class.
        /// </summary>
        /// <param name="minSeriesDimension">The minimum series dimension.</param>
        /// <param name="maxSeriesDimension">The maximum series dimension.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="includeMin">if set to <c>true</c> includes the minimum value.</param>
        /// <param name="includeMax">if set to <c>true</c> includes the maximum value.</param>
        /// <exception cref="System.NotSupportedException">
        /// The dimension does not belong to a <c>ISeries1Index</c> series
        /// or the given dimensions do not belong to the same serie.
        /// </exception>
        public Series1IndexDataLimitation(ISeriesDimension minSeriesDimension, ISeriesDimension maxSeriesDimension, TMin minValue, TMax maxValue, bool includeMin = true, bool includeMax = true)
        {
            // The series is taken from the minimum dimension; the maximum dimension must belong to
            // that same series, which is checked by equality rather than by type.
            this.m_series = minSeriesDimension.Series as ISeries1Index;
            
            if (this.m_series == null ) {
                throw new NotSupportedException("The dimension does not belong to a ISeries1Index series.");
            }

            // Object.Equals allows the two dimensions to come from one series instance even though
            // only the first one is cast to ISeries1Index.
            if (!Object.Equals(maxSeriesDimension.Series, this.m_series)) {
                throw new NotSupportedException("The given dimensions do not belong to the same serie.");
            }

            this.m_includeMin       = includeMin;
            this.m_includeMax       = includeMax;
            // The limitation type decides which ComputeIndexes overload Refresh calls later, so it
            // must match the constructor that was used.
            this.m_limitationType   = DataLimitationType.MinMax;

            this.MinSeriesDimension = minSeriesDimension;
            this.MaxSeriesDimension = maxSeriesDimension;
            
            this.m_minValue         = minValue;
            this.m_maxValue         = maxValue;

            // Indexes are computed before the SeriesModified subscription, so the first values
            // exist even if the series never changes.
            this.ComputeIndexes(this.m_minValue, this.m_maxValue, includeMin, includeMax);

            // The handler keeps this instance reachable from the series until Dispose removes it.
            this.m_series.SeriesModified += this.OnSeriesModified;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Series1IndexDataLimitation" /> class.
        /// </summary>
        /// <param name="minSeriesDimension">The minimum series dimension.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxIndex">The maximum index.</param>
        /// <param name="includeMin">if set to <c>true</c> includes the minimum value.</param>
        /// <param name="includeMax">if set to <c>true</c> includes the maximum value.</param>
        /// <exception cref="System.NotSupportedException">The dimension does not belong to a ISeries1Index series.</exception>
        public Series1IndexDataLimitation(ISeriesDimension minSeriesDimension, TMin minValue, int maxIndex, bool includeMin = true, bool includeMax = true)
        {
            this.m_series = minSeriesDimension.Series as ISeries1Index;

            if (this.m_series == null) {
                throw new NotSupportedException("The dimension does not belong to a ISeries1Index series.");
            }

            this.m_includeMin       = includeMin;
            this.m_includeMax       = includeMax;
            this.m_limitationType   = DataLimitationType.Min;

            this.MinSeriesDimension = minSeriesDimension;
            this.MaxSeriesDimension = null;
            
            this.m_minValue         = minValue;
            // No maximum value exists in this mode; the fixed maxIndex passed in is kept and
            // reused by Refresh.
            this.m_maxValue         = default (TMax);
            this.m_maxIndex         = maxIndex;

            // When includeMax is false MaxIndex is lowered by one here; Refresh starts again from
            // the kept maxIndex, so it is lowered only once.
            this.ComputeIndexes(minValue, maxIndex, this.m_includeMin, this.m_includeMax);

            this.m_series.SeriesModified += this.OnSeriesModified;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Series1IndexDataLimitation" /> class.
        /// </summary>
        /// <param name="minIndex">The minimum index.</param>
        /// <param name="maxSeriesDimension">The maximum series dimension.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="includeMin">if set to <c>true</c> includes the minimum value.</param>
        /// <param name="includeMax">if set to <c>true</c> includes the maximum value.</param>
        /// <exception cref="System.NotSupportedException">The dimension does not belong to a ISeries1Index series.</exception>
        public Series1IndexDataLimitation(int minIndex, ISeriesDimension maxSeriesDimension, TMax maxValue, bool includeMin = true, bool includeMax = true)
        {
            this.m_series = maxSeriesDimension.Series as ISeries1Index;

            if (this.m_series == null) {
                throw new NotSupportedException("The dimension does not belong to a ISeries1Index series.");
            }

            this.m_includeMin       = includeMin;
            this.m_includeMax       = includeMax;
            this.m_limitationType   = DataLimitationType.Max;

            this.MaxSeriesDimension = maxSeriesDimension;
            this.MinSeriesDimension = null;
            
            // No minimum value exists in this mode; the fixed minIndex is kept and reused by
            // Refresh.
            this.m_minValue         = default (TMin);
            this.m_maxValue         = maxValue;
            this.m_minIndex         = minIndex;

            // When includeMin is false MinIndex is raised by one here; Refresh starts again from
            // the kept minIndex, so it is raised only once.
            this.ComputeIndexes(minIndex, maxValue, this.m_includeMin, this.m_includeMax);

            this.m_series.SeriesModified += this.OnSeriesModified;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the minimum series dimension.
        /// </summary>
        public ISeriesDimension MinSeriesDimension { get; private set; }

        /// <summary>
        /// Gets the maximum series dimension.
        /// </summary>
        public ISeriesDimension MaxSeriesDimension { get; private set; }

        /// <summary>
        /// Gets the index, which correspond to the <see cref="Series1IndexDataLimitation&lt;TMin, TMax&gt;.MinSeriesDimension"/> minimum value.
        /// </summary>
        public int MinIndex { get; private set; }

        /// <summary>
        /// Gets the index, which correspond to the <see cref="Series1IndexDataLimitation&lt;TMin, TMax&gt;.MaxSeriesDimension"/> maximum value.
        /// </summary>
        public int MaxIndex { get; private set; }

        /// <summary>
        /// Gets the number of points between <see cref="Series1IndexDataLimitation&lt;TMin, TMax&gt;.MinIndex"/> and <see cref="Series1IndexDataLimitation&lt;TMin, TMax&gt;.MaxIndex"/>, bounds are included.
        /// </summary>
        public int PointCount { get; private set; }

        #endregion

        #region Lock

        private readonly ReaderWriterLockSlim m_lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        #endregion

        #region Public methods

        /// <summary>
        /// Checks if the limits of this instance are the same as the given one.
        /// </summary>
        /// <param name="minSeriesDimension">The minimum series dimension.</param>
        /// <param name="maxSeriesDimension">The maximum series dimension.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="includeMin">if set to <c>true</c> includes the minimum value.</param>
        /// <param name="includeMax">if set to <c>true</c> includes the maximum value.</param>
        public bool Compare(ISeriesDimension minSeriesDimension, ISeriesDimension maxSeriesDimension, TMin minValue, TMax maxValue, bool includeMin = true, bool includeMax = true)
        {
            // Only a MinMax limitation can match this overload, even when the values and
            // dimensions are equal.
            return  Object.Equals(this.MinSeriesDimension,   minSeriesDimension) &&
                    Object.Equals(this.MaxSeriesDimension,   maxSeriesDimension) &&
                    Object.Equals(this.m_minValue            , minValue) &&
                    Object.Equals(this.m_maxValue            , maxValue) &&
                    Object.Equals(this.m_limitationType      , DataLimitationType.MinMax) &&
                    Object.Equals(this.m_includeMin          , includeMin) &&
                    Object.Equals(this.m_includeMax          , includeMax);
        }

        /// <summary>
        /// Checks if the limits of this instance are the same as the given one.
        /// </summary>
        /// <param name="minSeriesDimension">The minimum series dimension.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxIndex">The maximum index.</param>
        /// <param name="includeMin">if set to <c>true</c> includes the minimum value.</param>
        /// <param name="includeMax">if set to <c>true</c> includes the maximum value.</param>
        public bool Compare(ISeriesDimension minSeriesDimension, TMin minValue, int maxIndex, bool includeMin = true, bool includeMax = true)
        {
            // The index given at construction is compared, not MaxIndex, which the includeMax
            // adjustment or a fallback may have moved.
            return  Object.Equals(this.MinSeriesDimension,   minSeriesDimension) &&
                    Object.Equals(this.m_minValue            , minValue) &&
                    Object.Equals(this.m_maxIndex            , maxIndex) &&
                    Object.Equals(this.m_limitationType      , DataLimitationType.Min) &&
                    Object.Equals(this.m_includeMin          , includeMin) &&
                    Object.Equals(this.m_includeMax          , includeMax);
        }

        /// <summary>
        /// Checks if the limits of this instance are the same as the given one.
        /// </summary>
        /// <param name="minIndex">The minimum index.</param>
        /// <param name="maxSeriesDimension">The maximum series dimension.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="includeMin">if set to <c>true</c> includes the minimum value.</param>
        /// <param name="includeMax">if set to <c>true</c> includes the maximum value.</param>
        public bool Compare(int minIndex, ISeriesDimension maxSeriesDimension, TMax maxValue, bool includeMin = true, bool includeMax = true)
        {
            // The index given at construction is compared, not MinIndex, which the includeMin
            // adjustment or a fallback may have moved.
            return  Object.Equals(this.MaxSeriesDimension,   maxSeriesDimension) &&
                    Object.Equals(this.m_maxValue            , maxValue) &&
                    Object.Equals(this.m_minIndex            , minIndex) &&
                    Object.Equals(this.m_limitationType      , DataLimitationType.Max) &&
                    Object.Equals(this.m_includeMin          , includeMin) &&
                    Object.Equals(this.m_includeMax          , includeMax);
        }


        /// <summary>
        /// Forces the indexes evaluation.
        /// </summary>
        public void Refresh()
        {
            var originalMinIndex = this.MinIndex;
            var originalMaxIndex = this.MaxIndex;
            
            switch (this.m_limitationType) {
                case DataLimitationType.Min:
                    // The fixed maximum index given at construction is used again.
                    this.ComputeIndexes(this.m_minValue, this.m_maxIndex, this.m_includeMin, this.m_includeMax);
                    break;
                case DataLimitationType.Max:
                    // The fixed minimum index given at construction is used again.
                    this.ComputeIndexes(this.m_minIndex, this.m_maxValue, this.m_includeMin, this.m_includeMax);
                    break;
                case DataLimitationType.MinMax:
                    this.ComputeIndexes(this.m_minValue, this.m_maxValue, this.m_includeMin, this.m_includeMax);
                    break;

                default:
                    throw new NotSupportedException(String.Format("Case {0} not supported", this.m_limitationType));
            }
            
            // Listeners are notified only when an index moved; a change of PointCount alone cannot
            // happen without one of them moving.
            if (originalMinIndex != this.MinIndex || originalMaxIndex != this.MaxIndex ) {
                this.NotifyDataLimitationChanged();
            }
        }

        public void Dispose()
        {
            this.m_series.SeriesModified -= this.OnSeriesModified;
        }
        #endregion
        #region Private methods
        #region ComputeIndexes
        /// <summary>
        /// Computes the indexes for both limits.
        /// </summary>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="includeMin">if set to <c>true</c> the minimum value is accepted.</param>
        /// <param name="includeMax">if set to <c>true</c> the maximum value is accepted.</param>
        private void ComputeIndexes(TMin minValue, TMax maxValue, bool includeMin, bool includeMax)
        {
            this.m_lock.EnterWriteLock();
            try {
                // Without data all three values are zero, so an empty series reports PointCount 0
                // instead of a negative count.
                if (!this.m_series.HasData) {
                    this.MinIndex   = 0;
                    this.MaxIndex   = 0;
                    this.PointCount = 0;
                    return;
                }

                this.MinIndex = this.GetMinIndex(minValue);
                this.MaxIndex = this.GetMaxIndex(maxValue);

                // Exclusive bounds shift the window inward by one point, for example 3..8 becomes
                // 4..7 with both bounds excluded.
                if (!includeMin) {
                    ++this.MinIndex;
                }

                if (!includeMax) {
                    --this.MaxIndex;
                }

                // An empty or inverted window falls back to the whole series, for example 10
                // points give 0..9 and PointCount 10.
                if (this.MaxIndex < this.MinIndex) {
                    this.MinIndex = 0;
                    this.MaxIndex = this.m_series.PointCount - 1;
                }

                // Bounds are inclusive, so indexes 4..7 give PointCount 4.
                this.PointCount = this.MaxIndex - this.MinIndex + 1;

            } finally {
                this.m_lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Computes the indexes for the minimum limit and with a fixed maximum.
        /// </summary>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxIndex">The maximum index.</param>
        /// <param name="includeMin">if set to <c>true</c> the minimum value is accepted.</param>
        /// <param name="includeMax">if set to <c>true</c> the maximum value is accepted.</param>
        private void ComputeIndexes(TMin minValue, int maxIndex, bool includeMin, bool includeMax)
        {
            this.m_lock.EnterWriteLock();
            try {
                if (!this.m_series.HasData) {
                    this.MinIndex       = 0;
                    this.MaxIndex       = 0;
                    this.PointCount     = 0;
                    return;
                }

                this.MinIndex = this.GetMinIndex    (minValue);
                this.MaxIndex = maxIndex;

                if (!includeMin) {
                    ++this.MinIndex;
                }

                if (!includeMax) {
                    --this.MaxIndex;
                }

                // First only the maximum is widened to the last point; the minimum is reset to 0
                // only if it still lies beyond that last point.
                if (this.MaxIndex < this.MinIndex) {
                    this.MaxIndex = this.m_series.PointCount - 1;
                    if (this.MaxIndex < this.MinIndex) {
                        this.MinIndex = 0;
                    }
                }

                this.PointCount = this.MaxIndex - this.MinIndex + 1;

            } finally {
                this.m_lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Computes the indexes for maximum limit and with a fixed minimum.
        /// </summary>
        /// <param name="minIndex">The minimum index.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="includeMin">if set to <c>true</c> the minimum value is accepted.</param>
        /// <param name="includeMax">if set to <c>true</c> the maximum value is accepted.</param>
        private void ComputeIndexes(int minIndex, TMax maxValue, bool includeMin, bool includeMax)
        {
            this.m_lock.EnterWriteLock();
            try {
                if (!this.m_series.HasData) {
                    this.MinIndex       = 0;
                    this.MaxIndex       = 0;
                    this.PointCount     = 0;
                    return;
                }

                this.MinIndex = minIndex;
                this.MaxIndex = this.GetMaxIndex(maxValue);

                if (!includeMin) {
                    ++this.MinIndex;
                }

                if (!includeMax) {
                    --this.MaxIndex;
                }

                // An inverted window falls back to the whole series, as in the MinMax case.
                if (this.MaxIndex < this.MinIndex) {
                    this.MinIndex = 0;
                    this.MaxIndex = this.m_series.PointCount - 1;
                }
                // Bounds are inclusive, so indexes 2..5 give PointCount 4.
                this.PointCount = this.MaxIndex - this.MinIndex + 1;

            } finally {
                this.m_lock.ExitWriteLock();
            }
        }
        #endregion

        /// <summary>
        /// Computes the minimum index, which correspond to the given value
        /// on the <see cref="Series1IndexDataLimitation&lt;TMin, TMax&gt;.MinSeriesDimension"/> dimension.
        /// </summary>
        private int GetMinIndex(TMin minValue)
        {
            double index;
            // The value is looked up on the minimum dimension only; GetIndex may return a
            // fractional index between two points.
            IndexMode indexMode = this.m_series.GetIndex(new CursorDataPointValues(this.MinSeriesDimension, minValue), out index);
            switch (indexMode) {
                // A value out of range starts the window at the first point.
                case IndexMode.OutOfRange:
                    return 0;
                case IndexMode.OnDataPoint:
                    return (int) index;
                default:
                    // Between two points the fractional index is truncated and moved up by one, so
                    // 3.4 gives 4, the first point at or after the value.
                    return (int) index + 1;
            }
        }

        /// <summary>
        /// Computes the maximum index, which correspond to the given value
        /// on the <see cref="Series1IndexDataLimitation&lt;TMin, TMax&gt;.MaxSeriesDimension"/> dimension.
        /// </summary>
        private int GetMaxIndex(TMax maxValue)
        {
            double index;
            var dataPointValue = new CursorDataPointValues(this.MaxSeriesDimension, maxValue);
            var indexMode = this.m_series.GetIndex(dataPointValue , out index);
            // Between two points the fractional index is truncated, so 3.4 gives 3, the last point
            // at or before the value; out of range ends at the last point.
            return indexMode != IndexMode.OutOfRange
                ? (int)index
                : this.m_series.PointCount - 1;
        }

        #endregion

        #region Notify

        private void NotifyDataLimitationChanged()
        {
            // The handler is copied by the null-conditional call, so a concurrent unsubscribe
            // cannot cause a null reference here.
            this.DataLimitationChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Events managment

        /// <summary>
        /// Called when the series is modified.
        /// </summary>
        /// <param name="sender">The sender series.</param>
        /// <param name="args">The arguments.</param>
        private void OnSeriesModified(IDataSeries sender, EventArgs args)
        {
            // Every series change recomputes the window, and listeners hear of it only if an index
            // moved.
            this.Refresh();
        }
        #endregion

        #region Nested types

        /// <summary>
        /// Kind of limitation applied to the series.
        /// </summary>
        private enum DataLimitationType
        {
            Min     = 0,
            Max     = 1,
            MinMax  = 2
        }

        #endregion
    }
}
