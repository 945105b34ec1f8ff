/*
 * Keeps a data cursor on one index-addressed series. Its position is a possibly fractional index
 * plus a mode (on a point, between two points, or out of range), bounded by the owner's optional
 * per-series MinIndex/MaxIndex limitation. Most moves go through private *WithoutNotification
 * helpers. These change _index, _indexMode and the cached reference values under the lock, and
 * position and series notifications are raised only after the lock is released. The cached
 * reference values let the cursor be found again by value when the series is swapped or modified,
 * and _boundToEnd makes it follow the last point as data arrives. The constructor needs a series,
 * positions the cursor at the end of the owner's range, and only then subscribes to the series'
 * modification event.
 */
using System;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor;

public class SingleDataCursor1Index : SingleDataCursor
{
    #region Fields

    /// <summary>
    /// The recursive policy is needed because helpers nest. MoveToIndexWithoutNotification holds
    /// the upgradeable lock and calls CanMoveToIndex, which takes a read lock.
    /// SetSeriesAttachedToCursor holds the write lock while calling MoveToEndWithoutNotification,
    /// which takes the upgradeable lock again.
    /// </summary>
    protected readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

    /// <summary>
    /// MoveToEndWithoutNotification sets this to true, and every position notification recomputes
    /// it from IsAtEnd. While it is true, a series modification or a series swap sends the cursor
    /// to the end index instead of searching by value.
    /// </summary>
    private bool _boundToEnd;
    /// <summary>
    /// Not null after construction: the constructor and SetSeriesAttachedToCursor reject null, and
    /// the other assignments only pass existing series.
    /// </summary>
    protected ISeries1Index _series;

    #endregion Fields

    #region Properties and indexers

    /// <summary>
    /// The cast relies on the constructor having handed the base an owner of this interface type.
    /// </summary>
    public new IDataCursorOwner1BaseDimension Owner => (IDataCursorOwner1BaseDimension)base.Owner;

    /// <summary>
    /// This is the same object as _series, so comparisons against Series and _series are
    /// interchangeable.
    /// </summary>
    public override IDataSeries Series => _series;

    public override bool CanMoveToPreviousIndex
    {
        get
        {
            _lock.EnterReadLock();
            try
            {
                // An out-of-range cursor never steps. Otherwise the series is asked for a previous
                // index from the current one, within the owner's limitation when there is one, and
                // the found index is discarded; only success counts.
                switch (_indexMode)
                {
                    case IndexMode.OutOfRange:
                        return false;
                    case IndexMode.OnDataPoint:
                    case IndexMode.BetweenTwoPoints:
                        ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);
                        double result;
                        bool canMoveToPreviousIndex = dataLimitation != null
                            ? _series.TryGetPreviousIndex(Owner.BaseDimensionType, _index, dataLimitation.MinIndex, dataLimitation.MaxIndex, out result)
                            : _series.TryGetPreviousIndex(Owner.BaseDimensionType, _index, out result);
                        return canMoveToPreviousIndex;
                    default:
                        throw new NotSupportedException("Data cursor index mode " + _indexMode + " not supported");
                }
            }
            finally { _lock.ExitReadLock(); }
        }
    }

    public override bool CanMoveToNextIndex
    {
        get
        {
            _lock.EnterReadLock();
            try
            {
                // Same rule as CanMoveToPreviousIndex, asking the series for the next index
                // instead.
                switch (_indexMode)
                {
                    case IndexMode.OutOfRange:
                        return false;
                    case IndexMode.OnDataPoint:
                    case IndexMode.BetweenTwoPoints:
                        ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);
                        double result;
                        bool canMoveToNextIndex = dataLimitation != null
                            ? _series.TryGetNextIndex(Owner.BaseDimensionType, _index, dataLimitation.MinIndex, dataLimitation.MaxIndex, out result)
                            : _series.TryGetNextIndex(Owner.BaseDimensionType, _index, out result);
                        return canMoveToNextIndex;
                    default:
                        throw new NotSupportedException("Data cursor index mode " + _indexMode + " not supported");
                }
            }
            finally { _lock.ExitReadLock(); }
        }
    }

    public bool IsAtBeginning
    {
        get
        {
            _lock.EnterReadLock();
            try
            {
                // Only an exact data point counts. A cursor between two points or out of range, or
                // an empty series, gives false.
                if (_series == null || _series.PointCount == 0 || _indexMode != IndexMode.OnDataPoint)
                {
                    return false;
                }

                ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);
                // Without a limitation the whole series is the range; for example, 50 points give
                // the bounds 0..49.
                bool isAtBeginning = dataLimitation == null
                    ? _series.IsIndexAtBeginning(Owner.BaseDimensionType, _index, 0, _series.PointCount - 1)
                    : _series.IsIndexAtBeginning(Owner.BaseDimensionType, _index, dataLimitation.MinIndex, dataLimitation.MaxIndex);
                return isAtBeginning;
            }
            finally { _lock.ExitReadLock(); }
        }
    }

    public bool IsAtEnd
    {
        get
        {
            _lock.EnterReadLock();
            try
            {
                // This result feeds _boundToEnd on every position notification. Leaving the last
                // point, or sitting between two points, therefore releases the end binding.
                if (_series == null || _series.PointCount == 0 || _indexMode != IndexMode.OnDataPoint)
                {
                    return false;
                }

                ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);
                bool isAtEnd = dataLimitation == null
                    ? _series.IsIndexAtEnd(Owner.BaseDimensionType, _index, 0, _series.PointCount - 1)
                    : _series.IsIndexAtEnd(Owner.BaseDimensionType, _index, dataLimitation.MinIndex, dataLimitation.MaxIndex);
                return isAtEnd;
            }
            finally { _lock.ExitReadLock(); }
        }
    }

    #endregion Properties and indexers

    #region Instance Management

    public SingleDataCursor1Index(IDataCursorOwner1BaseDimension owner, ISeries1Index series)
        : base(owner)
    {
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }

        // The series must be set before MoveToEndOfRange because every move reads _series. The
        // subscription comes last, once the cursor already has a position.
        _series = series;

        MoveToEndOfRange();

        RegisterSeriesEvents();
    }

    #endregion Instance Management

    #region Methods

    /// <summary>
    /// Builds a window of nbItemsInNoUpdateRange points on each side of Index, clipped to
    /// 0..PointCount-1, and returns true when cursorValue falls outside the window's time span.
    /// Example: Index 10, range 3 and 12 points give indexes 7..11. A failed time lookup at either
    /// edge also returns true.
    /// </summary>
    public override bool IsCursorInUpdateArea(DateTime cursorValue, double nbItemsInNoUpdateRange)
    {
        ISeriesDimension timeDimension = Series[SeriesDimensionType.Time];
        double iStart = Math.Max(Index - nbItemsInNoUpdateRange, 0);
        double iEnd = Math.Min(Index + nbItemsInNoUpdateRange, _series.PointCount - 1);

        bool retrieved1 = _series.GetValue(iStart, timeDimension, out DateTime firstTime);
        bool retrieved2 = _series.GetValue(iEnd, timeDimension, out DateTime lastTime);
        if (!retrieved1 || !retrieved2)
        {
            return true;
        }

        return cursorValue < firstTime || cursorValue > lastTime;
    }

    public override void MoveToIndexes(double index1, double index2, ISeriesDimension dimension1, ISeriesDimension dimension2, bool updateDataCursorReferenceDimension, bool propagateSync, bool useCursorSmartLoader)
    {
        // The index whose dimension type equals the owner's sync dimension type is used.
        // dimension1 is checked first, so it wins when both match; if neither matches, the call
        // throws.
        if (Owner.CursorSyncSeriesDimensionType.Equals(dimension1.DimensionType))
        {
            MoveToIndex(index1, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
        }
        else if (Owner.CursorSyncSeriesDimensionType.Equals(dimension2.DimensionType))
        {
            MoveToIndex(index2, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
        }
        else
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// CanMoveToNextIndex is checked first, then the next index is looked up again under the same
    /// limitation rule. The cursor always ends on a data point, even if it started between two
    /// points. The returned value is the new index truncated to int.
    /// </summary>
    public override int MoveToNextIndex()
    {
        if (!CanMoveToNextIndex)
        {
            throw new InvalidOperationException("Function updowncurror to next index not supported");
        }

        ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);

        bool retrieved = dataLimitation == null
            ? _series.TryGetNextIndex(Owner.BaseDimensionType, _index, out double nextIndex)
            : _series.TryGetNextIndex(Owner.BaseDimensionType, _index, dataLimitation.MinIndex, dataLimitation.MaxIndex, out nextIndex);
        if (retrieved)
        {
            _index = nextIndex;
        }
        else
        {
            throw new InvalidOperationException("Function updowncurror to next index not supported");
        }

        _indexMode = IndexMode.OnDataPoint;

        // Passing propagateSync true makes the base dimension the reference for the cached values
        // (see UpdateIndexValue). The notification follows.
        UpdateIndexValue(true, true);

        NotifyPositionChanged();

        return (int)_index;
    }

    public override int MoveToPreviousIndex()
    {
        if (!CanMoveToPreviousIndex)
        {
            throw new InvalidOperationException("Function move to previous index not supported");
        }

        // On a data point the series supplies the previous index. Between two points, the lower
        // neighbour is the previous point.
        switch (_indexMode)
        {
            case IndexMode.OnDataPoint:
                ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);
                bool retrieved = dataLimitation == null
                    ? _series.TryGetPreviousIndex(Owner.BaseDimensionType, _index, out double previousIndex)
                    : _series.TryGetPreviousIndex(Owner.BaseDimensionType, _index, dataLimitation.MinIndex, dataLimitation.MaxIndex, out previousIndex);
                if (retrieved)
                {
                    _index = previousIndex;
                }
                else
                {
                    throw new InvalidOperationException("Function move to previous index not supported");
                }
                break;
            case IndexMode.BetweenTwoPoints:
                // Truncation reaches the lower neighbour without asking the series; for example,
                // 3.6 becomes 3.
                _index = (int)_index;
                _indexMode = IndexMode.OnDataPoint;
                break;
        }

        UpdateIndexValue(true, true);

        NotifyPositionChanged();

        return (int)_index;
    }

    /// <summary>
    /// Moves to the index of the largest amplitude inside the owner's current dimension ranges, all
    /// inside a series read operation. The search depends on the owner: deviation from baseline
    /// when the owner supports it and is in Deviation mode; otherwise slow-roll compensated values
    /// when that compensation is on; otherwise raw amplitudes. If the chosen search fails, the
    /// cursor stays where it is.
    /// </summary>
    public void MoveToUpperPosition()
    {
        _series.BeginReadOperation();
        try
        {
            int iMin, iMax;
            var dimensionRanges = Owner.GetDimensionRanges(false);
            var baselinePlotModel = Owner as IBaselinePlotModel;
            ISeriesDimension amplitudeDimension = _series[Owner.BaseDimensionType];
            // The branches exclude each other. When the baseline branch applies but the series is
            // not a baseline series, the slow-roll and plain searches are not tried.
            if (baselinePlotModel != null && baselinePlotModel.BaselineMode == BaselineMode.Deviation && baselinePlotModel.SupportsBaseline)
            {
                if (_series is IBaselineSeries series && amplitudeDimension != null && series.TryGetIndexOfMinMaxDeviationAmplitudeInRange(dimensionRanges, amplitudeDimension, out iMin, out iMax))
                {
                    MoveToIndex(iMax);
                    return;
                }
            }
            else
            {
                if (Owner is ISlowRollPlotModel plotModel && plotModel.ApplySlowRollCompensation)
                {
                    if (_series is ISlowRollSeries series && amplitudeDimension != null && series.TryGetIndexOfMinMaxSlowRollCompensatedAmplitudeValueInRange(dimensionRanges, amplitudeDimension, ChartSeriesBaselineMode.Deviation, out iMin, out iMax))
                    {
                        MoveToIndex(iMax);
                        return;
                    }
                }
                else
                {
                    if (_series.TryGetIndexOfMinMaxAmplitudeInRange(dimensionRanges, out iMin, out iMax))
                    {
                        MoveToIndex(iMax);
                        return;
                    }
                }
            }
        }
        finally
        {
            // Runs on the early returns after MoveToIndex as well, so each BeginReadOperation is
            // paired.
            _series.EndReadOperation();
        }
    }

    /// <summary>
    /// Resolves cursor values to an index on this cursor's series, honouring the limitation. The
    /// returned mode says whether the index lands on a point, between points or outside.
    /// </summary>
    public override IndexMode TryGetSeriesIndex(CursorDataPointValues cursorDataPointValues, out double index)
    {
        ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);
        return dataLimitation == null
            ? _series.GetIndex(cursorDataPointValues, out index)
            : _series.GetIndex(cursorDataPointValues, dataLimitation.MinIndex, dataLimitation.MaxIndex, out index);
    }

    /// <summary>
    /// Mirror of MoveToUpperPosition that moves to the index of the smallest amplitude (iMin) found
    /// by the same owner-dependent search.
    /// </summary>
    public void MoveToLowerPosition()
    {
        _series.BeginReadOperation();
        try
        {
            int iMin, iMax;
            var dimensionRanges = Owner.GetDimensionRanges(false);
            var baselinePlotModel = Owner as IBaselinePlotModel;
            ISeriesDimension amplitudeDimension = _series[Owner.BaseDimensionType];
            if (baselinePlotModel != null && baselinePlotModel.SupportsBaseline && baselinePlotModel.BaselineMode == BaselineMode.Deviation)
            {
                if (_series is IBaselineSeries series && amplitudeDimension != null && series.TryGetIndexOfMinMaxDeviationAmplitudeInRange(dimensionRanges, amplitudeDimension, out iMin, out iMax))
                {
                    MoveToIndex(iMin);
                    return;
                }
            }
            else
            {
                if (Owner is ISlowRollPlotModel plotModel && plotModel.ApplySlowRollCompensation)
                {
                    if (_series is ISlowRollSeries series && amplitudeDimension != null && series.TryGetIndexOfMinMaxSlowRollCompensatedAmplitudeValueInRange(dimensionRanges, amplitudeDimension, ChartSeriesBaselineMode.Deviation, out iMin, out iMax))
                    {
                        MoveToIndex(iMin);
                        return;
                    }
                }
                else
                {
                    if (_series.TryGetIndexOfMinMaxAmplitudeInRange(dimensionRanges, out iMin, out iMax))
                    {
                        MoveToIndex(iMin);
                        return;
                    }
                }
            }
        }
        finally
        {
            _series.EndReadOperation();
        }
    }

    /// <summary>
    /// Reads the owner's range for the base dimension, in the value type the dimension stores, and
    /// moves to the first index inside it. A missing dimension does nothing. An unfound range does
    /// not move the cursor either. A range whose min is not below its max marks the cursor out of
    /// range and does not move it.
    /// </summary>
    public void MoveToBeginningOfRange()
    {
        SeriesDimensionType seriesDimensionType = Owner.BaseDimensionType;
        ISeriesDimension dimension = _series[seriesDimensionType];
        if (dimension == null) { return; }

        switch (dimension.ValuesType)
        {
            case SeriesDimensionValuesType.Float:
                if (Owner.TryGetRange(_series, seriesDimensionType, out float minValueFloat, out float maxValueFloat)
                    && EnsureRangeValidity(minValueFloat, maxValueFloat))
                {
                    MoveToBeginingOfRange(minValueFloat, maxValueFloat, seriesDimensionType);
                }
                break;
            case SeriesDimensionValuesType.DateTime:
                if (Owner.TryGetRange(_series, seriesDimensionType, out DateTime minDateTime, out DateTime maxDateTime)
                    && EnsureRangeValidity(minDateTime, maxDateTime))
                {
                    MoveToBeginingOfRange(minDateTime, maxDateTime, seriesDimensionType);
                }
                break;
            default:
                throw new NotSupportedException(string.Format(Properties.Resources.Chart_Exception_DimensionValueTypeNotSupported, dimension.ValuesType));
        }
    }

    /// <summary>
    /// Like MoveToBeginningOfRange, but for the last index. Every path that does not move within
    /// the range, including a missing dimension or an invalid range, ends in MoveToEnd.
    /// </summary>
    public void MoveToEndOfRange()
    {
        SeriesDimensionType seriesDimensionType = Owner.BaseDimensionType;
        ISeriesDimension dimension = _series[seriesDimensionType];
        bool updated = false;
        if (dimension != null)
        {
            switch (dimension.ValuesType)
            {
                case SeriesDimensionValuesType.Float:
                    if (Owner.TryGetRange(_series, seriesDimensionType, out float minValueFloat, out float maxValueFloat)
                        && EnsureRangeValidity(minValueFloat, maxValueFloat))
                    {
                        MoveToEndOfRange(minValueFloat, maxValueFloat, seriesDimensionType);
                        updated = true;
                    }
                    break;
                case SeriesDimensionValuesType.DateTime:
                    if (Owner.TryGetRange(_series, seriesDimensionType, out DateTime minDateTime, out DateTime maxDateTime)
                        && EnsureRangeValidity(minDateTime, maxDateTime))
                    {
                        MoveToEndOfRange(minDateTime, maxDateTime, seriesDimensionType);
                        updated = true;
                    }
                    break;
                default:
                    throw new NotSupportedException(string.Format(Properties.Resources.Chart_Exception_DimensionValueTypeNotSupported, dimension.ValuesType));
            }
        }

        if (!updated)
        {
            MoveToEnd();
        }
    }

    /// <summary>
    /// With a limitation, the limitation's own PointCount and its MinIndex..MaxIndex decide.
    /// Otherwise the series must be non-empty and the index must pass IsIndexInRange over
    /// 0..PointCount-1. Fractional indexes are passed through as they are.
    /// </summary>
    public bool CanMoveToIndex(double index)
    {
        _lock.EnterReadLock();
        try
        {
            ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);
            bool canMoveToIndex = dataLimitation != null
                ? (dataLimitation.PointCount > 0 && _series.IsIndexInRange(index, dataLimitation.MinIndex, dataLimitation.MaxIndex))
                : (_series.PointCount > 0 && _series.IsIndexInRange(index, 0, _series.PointCount - 1));
            return canMoveToIndex;
        }
        finally { _lock.ExitReadLock(); }
    }

    /// <summary>
    /// Attaches the series and index. Position is notified only when SetSeriesAttachedToCursor
    /// reports a change. The series-changed notification is raised every time, also when the same
    /// series is passed again, and both run after the lock is released.
    /// </summary>
    public void SetSeries(ISeries1Index series, double index, bool propagateSync, bool useCursorSmartLoader)
    {
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }

        ISeries1Index oldSeries = _series;
        if (SetSeriesAttachedToCursor(series, index, propagateSync, useCursorSmartLoader))
        {
            NotifyPositionChanged(propagateSync, useCursorSmartLoader);
        }
        NotifySeriesChanged(oldSeries, propagateSync);
    }

    public override void SetSeries(ISeries series, double index, ISeriesDimension dimension, bool propagateSync, bool useCursorSmartLoader)
    {
        // The dimension argument is not used; anything other than a one-index series is an
        // ArgumentException.
        if (series is not ISeries1Index series1Index)
        {
            throw new ArgumentException("Series is not a 1 Index Series");
        }
        SetSeries(series1Index, index, propagateSync, useCursorSmartLoader);
    }

    /// <summary>
    /// Integral positions take the int path to the OnDataPoint state. A notification is raised only
    /// if the private move reports an update.
    /// </summary>
    public void MoveToIndex(int index, bool updateDataCursorReferenceDimension = true, bool propagateSync = true, bool useCursorSmartLoader = true)
    {
        if (MoveToIndexWithoutNotification(index, updateDataCursorReferenceDimension, propagateSync))
        {
            NotifyPositionChanged(propagateSync, useCursorSmartLoader);
        }
    }

    /// <summary>
    /// The dimension is ignored: a one-index series has a single index to set.
    /// </summary>
    public override void MoveToIndex(double index, ISeriesDimension dimension, bool updateDataCursorReferenceDimension, bool propagateSync, bool useCursorSmartLoader)
    {
        MoveToIndex(index, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
    }

    /// <summary>
    /// A fractional index such as 2.5 puts the cursor between points 2 and 3. An integral double
    /// such as 4.0 is routed to the int path inside the helper.
    /// </summary>
    public void MoveToIndex(double index, bool updateDataCursorReferenceDimension = true, bool propagateSync = true, bool useCursorSmartLoader = true)
    {
        if (MoveToIndexWithoutNotification(index, updateDataCursorReferenceDimension, propagateSync))
        {
            NotifyPositionChanged(propagateSync, useCursorSmartLoader);
        }
    }

    /// <summary>
    /// Moves to the series' beginning index, within the limitation if any, and notifies only when a
    /// move happened.
    /// </summary>
    public void MoveToBeginning()
    {
        if (MoveToBeginningWithoutNotification())
        {
            NotifyPositionChanged();
        }
    }

    /// <summary>
    /// Requests an end move that also updates the reference dimension with propagateSync true. The
    /// notification follows only when a move happened, but _boundToEnd is set either way.
    /// </summary>
    public void MoveToEnd()
    {
        if (MoveToEndWithoutNotification(true, true))
        {
            NotifyPositionChanged();
        }
    }

    /// <summary>
    /// Searches the series for the indexes of the values lying in begin..end in the given
    /// dimension, within the limitation when there is one, and keeps only the first (min) index. If
    /// none is found or that index cannot be reached, it falls back to the series beginning.
    /// </summary>
    public void MoveToBeginingOfRange(float begin, float end, SeriesDimensionType seriesDimensionType)
    {
        int iBegin;
        ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);
        bool retrieved = dataLimitation != null
            ? _series.TryGetIndexOfMinMaxInRange(begin, end, dataLimitation.MinIndex, dataLimitation.MaxIndex, seriesDimensionType, out iBegin, out _)
            : _series.TryGetIndexOfMinMaxInRange(begin, end, seriesDimensionType, out iBegin, out _);
        if (retrieved && CanMoveToIndex(iBegin))
        {
            MoveToIndex(iBegin);
        }
        else
        {
            MoveToBeginning();
        }
    }

    /// <summary>
    /// Like the float beginning search, but keeps the max index. When that index is the series'
    /// last point, MoveToEnd is used instead of a plain index move, so the end-binding path runs.
    /// </summary>
    public void MoveToEndOfRange(float begin, float end, SeriesDimensionType seriesDimensionType)
    {
        int iEnd;
        ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);
        bool retrieved = dataLimitation != null
            ? _series.TryGetIndexOfMinMaxInRange(begin, end, dataLimitation.MinIndex, dataLimitation.MaxIndex, seriesDimensionType, out _, out iEnd)
            : _series.TryGetIndexOfMinMaxInRange(begin, end, seriesDimensionType, out _, out iEnd);
        if (retrieved && CanMoveToIndex(iEnd))
        {
            // Example: with 100 points, iEnd 99 goes through MoveToEnd while iEnd 98 is a plain
            // index move.
            if (iEnd == (_series.PointCount - 1))
            {
                MoveToEnd();
            }
            else
            {
                MoveToIndex(iEnd);
            }
        }
        else
        {
            MoveToEnd();
        }
    }

    /// <summary>
    /// This DateTime search passes no limitation bounds to the series, though CanMoveToIndex still
    /// applies the limitation before moving.
    /// </summary>
    public void MoveToBeginingOfRange(DateTime begin, DateTime end, SeriesDimensionType seriesDimensionType)
    {
        if (_series.TryGetIndexOfMinMaxInRange(begin, end, seriesDimensionType, out int iBegin, out _)
            && CanMoveToIndex(iBegin))
        {
            MoveToIndex(iBegin);
        }
        else
        {
            MoveToBeginning();
        }
    }

    public void MoveToEndOfRange(DateTime begin, DateTime end, SeriesDimensionType seriesDimensionType)
    {
        // Both bounds come from one search. The reachability check is made on iBegin, and reaching
        // the last point again goes through MoveToEnd.
        if (_series.TryGetIndexOfMinMaxInRange(begin, end, seriesDimensionType, out int iBegin, out int iEnd)
            && CanMoveToIndex(iBegin))
        {
            if (iEnd == (_series.PointCount - 1))
            {
                MoveToEnd();
            }
            else
            {
                MoveToIndex(iEnd);
            }
        }
        else
        {
            MoveToEnd();
        }
    }

    /// <summary>
    /// Converts a value on a plot dimension to an index on the current series. A null dimension
    /// throws. When the series lacks the matching dimension or is not a one-index series, the
    /// result is NaN with OutOfRange.
    /// </summary>
    public IndexMode GetIndexForValue<T>(IDimension dimension, T value, out double index)
    {
        if (dimension == null)
        {
            throw new ArgumentNullException("dimension");
        }

        ISeriesDimension seriesDimension = Series[dimension.SeriesDimensionType];
        if (Series is ISeries1Index series1Index && seriesDimension != null)
        {
            return series1Index.GetIndex(new CursorDataPointValues(seriesDimension, value), out index);
        }
        index = double.NaN;
        return IndexMode.OutOfRange;
    }

    /// <summary>
    /// Maps the current cursor position onto a given series. For the current series, the current
    /// index is returned while it is still reachable. For another series, it must be in the owner's
    /// DataSeries and the cursor must hold reference values; the stored value is then searched in
    /// that series.
    /// </summary>
    public double GetIndexForSeries(ISeries1Index series, out IndexMode indexMode)
    {
        _lock.EnterReadLock();
        try
        {
            // An out-of-range cursor has no position to carry over.
            if (_indexMode == IndexMode.OutOfRange)
            {
                indexMode = IndexMode.OutOfRange;
                return double.NaN;
            }

            if (series.Equals(Series))
            {
                if (CanMoveToIndex(_index))
                {
                    indexMode = _indexMode;
                    return _index;
                }

                indexMode = IndexMode.OutOfRange;
                return double.NaN;
            }

            if (!Owner.DataSeries.Contains(series))
            {
                indexMode = IndexMode.OutOfRange;
                return double.NaN;
            }

            if (_cursorDataPointValues == null)
            {
                indexMode = IndexMode.OutOfRange;
                return double.NaN;
            }

            switch (_cursorDataPointValues.ReferenceDimension.ValuesType)
            {
                case SeriesDimensionValuesType.Float:
                    ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(series);
                    // Stored float values have the owner's offset subtracted (see
                    // GetCurrentCursorDataPointValuesForDimensionType), so the offset is added
                    // back on a clone before searching. For example, a stored 10 with offset 2.5
                    // searches for 12.5. Using the clone leaves _cursorDataPointValues unchanged.
                    float offset = Owner.GetValueOffset((ISeriesDimensionFloat)_cursorDataPointValues.ReferenceDimension);
                    CursorDataPointValues offsetedCursorDataPointValue = _cursorDataPointValues.Clone();
                    offsetedCursorDataPointValue.CursorValueForReferenceDimension = (float)offsetedCursorDataPointValue.CursorValueForReferenceDimension + offset;
                    indexMode = dataLimitation == null
                        ? series.GetIndex(offsetedCursorDataPointValue, out double index)
                        : series.GetIndex(offsetedCursorDataPointValue, dataLimitation.MinIndex, dataLimitation.MaxIndex, out index);
                    return index;
                case SeriesDimensionValuesType.DateTime:
                    // DateTime references are searched as stored, with no offset and no limitation
                    // bounds.
                    indexMode = series.GetIndex(_cursorDataPointValues, out double index1);
                    return index1;
                default:
                    throw new NotSupportedException(string.Format(Properties.Resources.Chart_Exception_DimensionValueTypeNotSupported, _cursorDataPointValues.ReferenceDimension.ValuesType));

            }
        }
        finally { _lock.ExitReadLock(); }
    }

    /// <summary>
    /// Checks the attached series against the owner's cursor series list. If the current series is
    /// no longer listed, it takes the first showable one, or else the first listed. If it is listed
    /// but cannot be shown, it cycles forward, wrapping around, to the next showable one. The
    /// position moves over through GetIndexForSeries.
    /// </summary>
    public override void CheckSeries(bool propagateSync, bool useCursorSmartLoader)
    {
        bool positionChanged = false;
        ISeries1Index oldSeries = null;

        // The choice is made under the upgradeable lock, and SetSeriesAttachedToCursor upgrades
        // inside it. The notifications wait until the lock is released.
        _lock.EnterUpgradeableReadLock();
        try
        {
            var series = Owner.DataCursorSeries.OfType<ISeries1Index>().ToList();
            int seriesIndex = series.IndexOf(_series);

            ISeries1Index seriesToSet = null;
            if (seriesIndex == -1)
            {
                seriesToSet = series.FirstOrDefault(Owner.CanShowDataCursorForSeries);
                if (seriesToSet == null && series.Any())
                {
                    seriesToSet = series[0];
                }
            }
            else if (!Owner.CanShowDataCursorForSeries(_series))
            {
                if (series.Any(Owner.CanShowDataCursorForSeries))
                {
                    // Example: four series, the current one at 2, and only series 0 showable; the
                    // loop visits 3 and then wraps to 0. The loop relies on the Any check above
                    // having found a showable series.
                    do
                    {
                        seriesIndex = (seriesIndex == series.Count - 1) ? 0 : seriesIndex + 1;
                    }
                    while (!Owner.CanShowDataCursorForSeries(series[seriesIndex]));
                    seriesToSet = series[seriesIndex];
                }
            }

            if (seriesToSet != null)
            {
                oldSeries = _series;
                double index = GetIndexForSeries(seriesToSet, out var indexMode);
                // A position that cannot be mapped becomes index 0 rather than NaN.
                positionChanged = SetSeriesAttachedToCursor(seriesToSet, indexMode == IndexMode.OutOfRange ? 0 : index, propagateSync, useCursorSmartLoader);
            }
        }
        finally
        {
            _lock.ExitUpgradeableReadLock();
        }

        if (positionChanged)
        {
            NotifyPositionChanged(propagateSync, useCursorSmartLoader);
        }
        // oldSeries is assigned only when a new series was chosen, so the series notification is
        // raised only then.
        if (oldSeries != null)
        {
            NotifySeriesChanged(oldSeries, propagateSync);
        }
    }

    public override bool CheckRangeValidity()
    {
        return IndexMode != IndexMode.OutOfRange;
    }

    public override bool IsSeriesSupported(IDataSeries series)
    {
        return series is ISeries1Index;
    }

    public override void Dispose()
    {
        // Base disposal runs first, then the handler is detached from the current series.
        base.Dispose();
        UnregisterSeriesEvents();
    }

    /// <summary>
    /// Reads the current point's value in the requested dimension. It returns null when the cursor
    /// is out of range, when the series lacks the dimension, or when the lookup fails. Float values
    /// are read within the limitation and stored minus the owner's offset, together with the
    /// point's time when a time dimension exists. DateTime values are read without limitation
    /// bounds and stored as read.
    /// </summary>
    internal override CursorDataPointValues GetCurrentCursorDataPointValuesForDimensionType(SeriesDimensionType seriesDimensionType)
    {
        _lock.EnterReadLock();
        try
        {
            if (_series == null || _indexMode == IndexMode.OutOfRange)
            {
                return null;
            }

            ISeriesDimension dimension = _series[seriesDimensionType];
            if (dimension == null) { return null; }

            CursorDataPointValues values = new CursorDataPointValues(dimension);
            switch (dimension.ValuesType)
            {
                case SeriesDimensionValuesType.Float:
                    ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);
                    bool retrievedFloat = dataLimitation == null
                        ? _series.GetValue(_index, dimension, out float value)
                        : _series.GetValue(_index, dimension, dataLimitation.MinIndex, dataLimitation.MaxIndex, out value);
                    if (retrievedFloat)
                    {
                        // Example: a series value of 12.5 with offset 2.5 is stored as 10.
                        // GetIndexForSeries and OnSeriesModified add an offset back before
                        // searching.
                        values.CursorValueForReferenceDimension = value - Owner.GetValueOffset((ISeriesDimensionFloat)dimension);
                        ISeriesDimension timeDimension = _series[SeriesDimensionType.Time];
                        if (timeDimension != null && _series.GetValue(_index, timeDimension, out DateTime time))
                        {
                            values.AssociatedTimeValue = time;
                        }
                        return values;
                    }
                    return null;
                case SeriesDimensionValuesType.DateTime:
                    if (_series.GetValue(_index, dimension, out DateTime dateTime))
                    {
                        values.CursorValueForReferenceDimension = dateTime;
                        return values;
                    }
                    return null;
                default:
                    throw new NotSupportedException(string.Format(Properties.Resources.Chart_Exception_DimensionValueTypeNotSupported, dimension.ValuesType));
            }

        }
        finally { _lock.ExitReadLock(); }
    }

    /// <summary>
    /// Builds the sync payload from the current values in the owner's sync dimension: a DateTime
    /// payload for the time dimension and a float one otherwise, both carrying _boundToEnd. If
    /// there are no current values, the result is null.
    /// </summary>
    public override CursorSyncEventArgs GetCursorSyncInfo(bool propagateSync, bool useCursorSmartLoader)
    {
        CursorDataPointValues values = GetCurrentCursorDataPointValuesForDimensionType(Owner.CursorSyncSeriesDimensionType);
        if (values == null)
        {
            return null;
        }
        if (Owner.CursorSyncSeriesDimensionType.Equals(SeriesDimensionType.Time))
        {
            return new SingleCursorSync1IndexEventArgs<DateTime>(
                    propagateSync,
                    useCursorSmartLoader,
                    Owner.CursorSyncSeriesDimensionType,
                    (DateTime)values.CursorValueForReferenceDimension,
                    _boundToEnd);
        }
        else
        {
            return new SingleCursorSync1IndexEventArgs<float>(
                    propagateSync,
                    useCursorSmartLoader,
                    Owner.CursorSyncSeriesDimensionType,
                    (float)values.CursorValueForReferenceDimension,
                    _boundToEnd);
        }
    }

    protected override void NotifyPositionChanged(bool propagateSync = true, bool useCursorSmartLoader = true)
    {
        // Recomputed before every notification, so a move that leaves the last point drops the end
        // binding and a move onto it sets the binding.
        _boundToEnd = IsAtEnd;
        base.NotifyPositionChanged(propagateSync, useCursorSmartLoader);
    }

    /// <summary>
    /// When the reference dimension is to be updated, propagateSync must be given. True selects the
    /// owner's base dimension as reference and false selects the sync dimension; without an update
    /// the previous choice is kept. The cached values are then read again at the current index.
    /// </summary>
    protected override void UpdateIndexValue(bool updateDataCursorReferenceDimension, bool? propagateSync = null)
    {
        if (updateDataCursorReferenceDimension && !propagateSync.HasValue)
        {
            throw new ArgumentException("Trying to update datacursor reference dimension but propagatesync is not set");
        }

        if (updateDataCursorReferenceDimension)
        {
            _useCursorSyncDimensionType = !propagateSync.Value;
        }
        _cursorDataPointValues = GetCurrentCursorDataPointValues();
    }

    /// <summary>
    /// Moves to the series' end index, limited when a limitation exists, without notifying.
    /// _boundToEnd is set even when the series is empty or no end index is found, so
    /// OnSeriesModified can move the cursor to the end once points exist.
    /// </summary>
    protected override bool MoveToEndWithoutNotification(bool updateDataCursorReferenceDimension, bool? propagateSync = null)
    {
        bool retrieved = false;
        _lock.EnterUpgradeableReadLock();
        try
        {
            if (_series != null && _series.PointCount > 0)
            {
                ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);
                if (dataLimitation != null
                    ? _series.TryGetEndIndex(Owner.BaseDimensionType, dataLimitation.MinIndex, dataLimitation.MaxIndex, out double endIndex)
                    : _series.TryGetEndIndex(Owner.BaseDimensionType, 0, (_series.PointCount - 1), out endIndex))
                {
                    retrieved = MoveToIndexWithoutNotification((int)endIndex, updateDataCursorReferenceDimension, propagateSync);
                }
            }

            _lock.EnterWriteLock();
            try
            {
                _boundToEnd = true;
            }
            finally { _lock.ExitWriteLock(); }
        }
        finally { _lock.ExitUpgradeableReadLock(); }

        return retrieved;
    }

    #region Private Methods

    private CursorDataPointValues GetCurrentCursorDataPointValues()
    {
        // The flag set by UpdateIndexValue chooses between the sync dimension and the base
        // dimension.
        SeriesDimensionType seriesDimensionType = _useCursorSyncDimensionType ? Owner.CursorSyncSeriesDimensionType : Owner.BaseDimensionType;
        return GetCurrentCursorDataPointValuesForDimensionType(seriesDimensionType);
    }

    /// <summary>
    /// Only a min strictly below the max is valid. Equal bounds such as 5..5 are rejected, and the
    /// cursor is passed to SetOutOfRange(false).
    /// </summary>
    private bool EnsureRangeValidity<T>(T minValue, T maxValue) where T : IComparable
    {
        bool valid = minValue.CompareTo(maxValue) < 0;
        if (!valid)
        {
            SetOutOfRange(false);
        }
        return valid;
    }

    /// <summary>
    /// Subscription and unsubscription wrap each series swap, so only the current series drives
    /// OnSeriesModified.
    /// </summary>
    private void RegisterSeriesEvents()
    {
        if (_series != null)
        {
            _series.SeriesModified += OnSeriesModified;
        }
    }

    private void UnregisterSeriesEvents()
    {
        if (_series != null)
        {
            _series.SeriesModified -= OnSeriesModified;
        }
    }

    /// <summary>
    /// Swaps the series and sets the index without raising any notification. It returns true when
    /// the index moved on the same series, or when the cursor was bound to the end and the move to
    /// the end succeeded. The caller raises the notifications once the lock is released.
    /// </summary>
    private bool SetSeriesAttachedToCursor(ISeries1Index series, double index, bool propagateSync, bool useCursorSmartLoader)
    {
        if (series == null)
        {
            throw new ArgumentNullException("series");
        }

        bool positionChanged = false;
        _lock.EnterUpgradeableReadLock();
        try
        {
            // For the same series only the index is moved. This path does not notify; it returns
            // whether the position changed, so the caller notifies once the lock is released.
            if (series.Equals(_series))
            {
                if (_index != index)
                {
                    positionChanged = MoveToIndexWithoutNotification(index, true, propagateSync);
                }
                return positionChanged;
            }

            // For a new series, the handler moves to it under the write lock. A bound cursor then
            // follows the new series' end instead of taking the given index.
            _lock.EnterWriteLock();
            try
            {
                UnregisterSeriesEvents();
                _series = series;
                RegisterSeriesEvents();
                if (_boundToEnd)
                {
                    positionChanged = MoveToEndWithoutNotification(true, propagateSync);
                    return positionChanged;
                }
                // Otherwise the given index is taken as it is and the mode is derived from it: out
                // of range if unreachable, BetweenTwoPoints if fractional (for example 3.25),
                // OnDataPoint if whole. positionChanged stays false on this path.
                _index = index;
                if (!CanMoveToIndex(index))
                {
                    _indexMode = IndexMode.OutOfRange;
                }
                else
                {
                    _indexMode = index.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
                }
                UpdateIndexValue(true, propagateSync);
            }
            finally { _lock.ExitWriteLock(); }
        }
        finally { _lock.ExitUpgradeableReadLock(); }

        return positionChanged;
    }

    /// <summary>
    /// Returns whether state was updated, and an unreachable index changes nothing. The same index
    /// only revives an out-of-range cursor. A whole index that differs from the current one goes
    /// through the int overload, and a fractional one puts the cursor between two points.
    /// </summary>
    private bool MoveToIndexWithoutNotification(double index, bool updateDataCursorReferenceDimension, bool? propagateSync = null)
    {
        bool indexesUpdated = false;
        _lock.EnterUpgradeableReadLock();
        try
        {
            if (!CanMoveToIndex(index))
            {
                return false;
            }

            // This is exact equality on doubles. With _index 3 and mode OnDataPoint, a request for
            // 3.0 returns false, and no notification follows.
            if (index == _index)
            {
                if (_indexMode == IndexMode.OutOfRange)
                {
                    _lock.EnterWriteLock();
                    try
                    {
                        _indexMode = index.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
                        UpdateIndexValue(updateDataCursorReferenceDimension, propagateSync);
                    }
                    finally { _lock.ExitWriteLock(); }
                    indexesUpdated = true;
                }
            }
            else if (!index.HasDecimals())
            {
                // The int cast drops nothing here, because HasDecimals found no decimals.
                indexesUpdated = MoveToIndexWithoutNotification((int)index, updateDataCursorReferenceDimension, propagateSync);
            }
            else
            {
                _lock.EnterWriteLock();
                try
                {
                    _index = index;
                    _indexMode = IndexMode.BetweenTwoPoints;
                    UpdateIndexValue(updateDataCursorReferenceDimension, propagateSync);
                }
                finally { _lock.ExitWriteLock(); }

                indexesUpdated = true;
            }
        }
        finally { _lock.ExitUpgradeableReadLock(); }

        return indexesUpdated;
    }

    /// <summary>
    /// Unlike the double overload, requesting the current data point again is not a no-op here: it
    /// refreshes the cached values and returns true, so callers notify again. Any other reachable
    /// index places the cursor on that point in OnDataPoint mode.
    /// </summary>
    private bool MoveToIndexWithoutNotification(int index, bool updateDataCursorReferenceDimension, bool? propagateSync = null)
    {
        _lock.EnterUpgradeableReadLock();
        try
        {
            if (!CanMoveToIndex(index))
            {
                return false;
            }

            if (_indexMode == IndexMode.OnDataPoint && ((int)_index) == index)
            {
                UpdateIndexValue(updateDataCursorReferenceDimension, propagateSync);
                return true;
            }

            _lock.EnterWriteLock();
            try
            {
                _index = index;
                _indexMode = IndexMode.OnDataPoint;
                UpdateIndexValue(updateDataCursorReferenceDimension, propagateSync);
            }
            finally { _lock.ExitWriteLock(); }
        }
        finally { _lock.ExitUpgradeableReadLock(); }

        return true;
    }

    /// <summary>
    /// Counterpart of MoveToEndWithoutNotification that uses the series' beginning index. It passes
    /// true for both the reference update and propagateSync.
    /// </summary>
    private bool MoveToBeginningWithoutNotification()
    {
        bool retrieved = false;
        _lock.EnterUpgradeableReadLock();
        try
        {
            if (_series != null && _series.PointCount > 0)
            {
                ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(_series);

                if (dataLimitation != null
                    ? _series.TryGetBeginningIndex(Owner.BaseDimensionType, dataLimitation.MinIndex, dataLimitation.MaxIndex, out double beginIndex)
                    : _series.TryGetBeginningIndex(Owner.BaseDimensionType, 0, _series.PointCount - 1, out beginIndex))
                {
                    retrieved = MoveToIndexWithoutNotification((int)beginIndex, true, true);
                }
            }

            _lock.EnterWriteLock();
            try
            {
                _boundToEnd = true;
            }
            finally { _lock.ExitWriteLock(); }
        }
        finally { _lock.ExitUpgradeableReadLock(); }

        return retrieved;
    }

    /// <summary>
    /// Repositions the cursor after the series' data changed, and a cursor with a parent cursor is
    /// left alone. A bound cursor on a non-empty series jumps to the end. Otherwise the stored
    /// reference value is searched again, in another non-empty cursor series when the current one
    /// is empty. Notifications use propagateSync false and run after the lock is released.
    /// </summary>
    private void OnSeriesModified(IDataSeries series, EventArgs args)
    {
        if (_parentCursor != null)
        {
            return;
        }

        bool positionChanged = false;
        ISeries1Index oldSeries = null;
        _lock.EnterUpgradeableReadLock();
        try
        {
            if (_boundToEnd
                && _series.PointCount > 0)
            {
                positionChanged = MoveToEndWithoutNotification(false);
                // The search below is skipped, and the positionChanged check after the lock
                // notifies the move to the end.
            }
            else
            {
                double index = double.NaN;
                IndexMode indexMode = IndexMode.OutOfRange;
                ISeries1Index seriesWhereToSearch = _series;
                if (_series.PointCount == 0)
                {
                    // The first other series in the owner's list that has points is taken. If
                    // there is none, the search stays on the empty current series and finds
                    // nothing.
                    ISeries1Index seriesToSet = Owner.DataCursorSeries.OfType<ISeries1Index>().FirstOrDefault(s => s.Equals(_series) == false && s.PointCount > 0);
                    if (seriesToSet != null)
                    {
                        seriesWhereToSearch = seriesToSet;
                    }
                }
                else
                {
                    // The current index and mode are kept as defaults in case no reference value
                    // can be searched.
                    index = _index;
                    indexMode = _indexMode;
                }

                if (_cursorDataPointValues != null
                    && seriesWhereToSearch.PointCount > 0)
                {
                    switch (_cursorDataPointValues.ReferenceDimension.ValuesType)
                    {
                        case SeriesDimensionValuesType.Float:
                            // The type check skips the search when the stored value's type does
                            // not match the dimension's value type, which leaves the defaults
                            // above in place.
                            if (_cursorDataPointValues.CursorValueForReferenceDimension is float)
                            {
                                ISeries1IndexDataLimitation dataLimitation = Owner.GetDataLimitationForSeries(seriesWhereToSearch);
                                // Here the offset comes from the series being searched, whereas
                                // GetIndexForSeries asks the owner for it.
                                float offset = seriesWhereToSearch.GetValueOffset((ISeriesDimensionFloat)_cursorDataPointValues.ReferenceDimension);
                                CursorDataPointValues cursorDataPointValues = _cursorDataPointValues.Clone();
                                cursorDataPointValues.CursorValueForReferenceDimension = (float)cursorDataPointValues.CursorValueForReferenceDimension + offset;
                                indexMode = dataLimitation == null
                                    ? seriesWhereToSearch.GetIndex(cursorDataPointValues, out index)
                                    : seriesWhereToSearch.GetIndex(cursorDataPointValues, dataLimitation.MinIndex, dataLimitation.MaxIndex, out index);
                            }
                            break;
                        case SeriesDimensionValuesType.DateTime:
                            if (_cursorDataPointValues.CursorValueForReferenceDimension is DateTime)
                            {
                                indexMode = seriesWhereToSearch.GetIndex(_cursorDataPointValues, out index);
                            }
                            break;
                        default:
                            throw new NotSupportedException(string.Format(Properties.Resources.Chart_Exception_DimensionValueTypeNotSupported, _cursorDataPointValues.ReferenceDimension.ValuesType));
                    }
                }

                if (seriesWhereToSearch != _series)
                {
                    oldSeries = _series;
                    // Switching series goes through SetSeriesAttachedToCursor, with index 0 when
                    // nothing matched.
                    positionChanged = SetSeriesAttachedToCursor(seriesWhereToSearch, indexMode == IndexMode.OutOfRange ? 0 : index, false, false);
                }
                else
                {
                    if (indexMode != IndexMode.OutOfRange)
                    {
                        // The cursor moves to the found index, or to the kept old position. Moving
                        // to an unchanged index reports no change.
                        positionChanged = MoveToIndexWithoutNotification(index, false);
                    }
                    else
                    {
                        // When nothing was found on a non-empty series, the cursor falls back to
                        // the first point.
                        if (_series.PointCount > 0)
                        {
                            positionChanged = MoveToIndexWithoutNotification(0, false);
                        }
                        else
                        {
                            // On an empty series the cursor becomes out of range with a NaN index
                            // and no cached values, since the read returns null when out of range.
                            // This is reported once, only if the cursor was not already out of
                            // range.
                            if (_indexMode != IndexMode.OutOfRange)
                            {
                                _lock.EnterWriteLock();
                                try
                                {
                                    _indexMode = IndexMode.OutOfRange;
                                    _index = double.NaN;
                                    UpdateIndexValue(false);
                                }
                                finally { _lock.ExitWriteLock(); }

                                positionChanged = true;
                            }
                        }
                    }
                }
            }
        }
        finally { _lock.ExitUpgradeableReadLock(); }

        if (positionChanged)
        {
            NotifyPositionChanged(false, false);
        }
        // The previous series was captured before the swap, and it is passed on so listeners can
        // detach from it.
        if (oldSeries != null)
        {
            NotifySeriesChanged(oldSeries, false);
        }
    }

    #endregion Private Methods

    #endregion Methods
}
