/*
 * Implements a mirror cursor made of two single-index sub-cursors on one series: B handles
 * positions whose base-dimension value is zero or positive, and A handles negative values. B is
 * the primary cursor, and its index, synchronisation info, stepping and smart-loader checks are
 * delegated to it. When either sub-cursor raises PositionChanged, SynchronizeCursor reads the
 * curve value at its index, negates it, looks up the matching index and moves the other sub-cursor
 * there. When the series is not a full spectrum, A is kept out of range and only B is used.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor;

using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

[Serializable]
public class SingleMirrorDataCursor : MirrorDataCursorBase, IMouseMoveableDataCursor
{
    /// <summary>
    /// Holds the two sub-cursors, keyed A and B; InitDataCursors fills it during the base
    /// constructor, which works because this initialiser runs first. The SingleDataCursorA/B
    /// accessors throw if a key is missing.
    /// </summary>
    private readonly Dictionary<CursorsKey, SingleDataCursor1Index> _dictionarySingleDataCursor1Indices = new (2);

    public SingleDataCursor1Index SingleDataCursorA => this._dictionarySingleDataCursor1Indices[CursorsKey.CursorA];

    public SingleDataCursor1Index SingleDataCursorB => this._dictionarySingleDataCursor1Indices[CursorsKey.CursorB];

    /// <summary>
    /// The position reported for the whole cursor is B's index.
    /// </summary>
    public double Index => this.SingleDataCursorB.Index;


    /// <summary>
    /// By this point the base constructor has created both sub-cursors and attached their
    /// PositionChanged handlers, so the initial moves below run with those handlers in place.
    /// </summary>
    public SingleMirrorDataCursor(IDataCursorOwner1BaseDimension owner, ISeries1Index series)
        : base(owner, series)
    {
        // we set the same parent in order to move the cursor 
        this.SingleDataCursorA.ParentCursor = this;
        this.SingleDataCursorB.ParentCursor = this;

        // try to move the positions
        this.MoveToInitialPositions();
    }

    protected override void InitDataCursors(IDataCursorOwner1BaseDimension owner)
    {
        this._dictionarySingleDataCursor1Indices.Add(CursorsKey.CursorA, new SingleDataCursor1Index(owner, this.Series as ISeries1Index));
        this._dictionarySingleDataCursor1Indices.Add(CursorsKey.CursorB, new SingleDataCursor1Index(owner, this.Series as ISeries1Index));
    }

    /// <summary>
    /// Routes by the value at index in the given dimension: a value of -3.2 goes to A, while 0 or 5
    /// go to B.
    /// </summary>
    public void MoveToIndex(double index, ISeriesDimension dimension, bool updateDataCursorReferenceDimension,
        bool propagateSync, bool useCursorSmartLoader)
    {
        this.Series1Index.GetValue(index, dimension, out float cursorADimensionIndex);

        var cursorsKey = cursorADimensionIndex < 0 ? CursorsKey.CursorA : CursorsKey.CursorB;

        this.MoveToIndex(cursorsKey, index, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
    }

    #region DataCursor stuff

    /// <summary>
    /// Same split as MoveToIndex but on the reference value, which is read as float: negative
    /// values are resolved by A, zero and above by B.
    /// </summary>
    public IndexMode TryGetSeriesIndex(CursorDataPointValues cursorDataPointValues, out double index)
    {
        return !((float)cursorDataPointValues.CursorValueForReferenceDimension < 0)
            ? this.SingleDataCursorB.TryGetSeriesIndex(cursorDataPointValues, out index)
            : this.SingleDataCursorA.TryGetSeriesIndex(cursorDataPointValues, out index);
    }

    /// <summary>
    /// Without a full spectrum, A is parked out of range, and B, if in range but still at index 0,
    /// is sent to the end. With a full spectrum and A in range, the two are spread to beginning and
    /// end only when they sit on the same index, so positions already chosen are kept.
    /// </summary>
    public override void MoveToInitialPositions()
    {

        if (!this.IsSeriesFullSpectrum)
        {
            this.SingleDataCursorA.SetOutOfRange(false);

            if (this.SingleDataCursorB.IndexMode == IndexMode.OutOfRange)
            {
                return;
            }

            if (this.SingleDataCursorB.Index.Equals(0.0))
            {
                this.SingleDataCursorB.MoveToEnd();
            }
        }
        else if (this.SingleDataCursorA.IndexMode != IndexMode.OutOfRange)
        {
            if (this.SingleDataCursorA.Index.CompareTo(this.SingleDataCursorB.Index) != 0)
            {
                return;
            }

            this.SingleDataCursorA.MoveToBeginning();
            this.SingleDataCursorB.MoveToEnd();
        }
    }

    public override double GetIndexForSeries(CursorsKey cursorsKey, ISeries1Index series,
        out IndexMode indexMode)
    {
        switch (cursorsKey)
        {
            case CursorsKey.CursorA:
                return this.SingleDataCursorA.GetIndexForSeries(series, out indexMode);

            case CursorsKey.CursorB:
                return this.SingleDataCursorB.GetIndexForSeries(series, out indexMode);

            default:
                throw new ArgumentOutOfRangeException("cursorsKey");
        }
    }

    public override void MoveToIndex(CursorsKey cursorsKey, double index, bool updateDataCursorReferenceDimension = true,
        bool propagateSync = true, bool useCursorSmartLoader = true)
    {
        switch (cursorsKey)
        {
            case CursorsKey.CursorA:
                this.SingleDataCursorA.MoveToIndex(index, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
                break;

            case CursorsKey.CursorB:
                this.SingleDataCursorB.MoveToIndex(index, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
                break;

            default:
                throw new NotSupportedException("not supported for this kind of cursor");
        }
    }

    /// <summary>
    /// Only B steps here; A is moved only through SynchronizeCursor.
    /// </summary>
    public override void MoveToPreviousIndex()
    {
        if (this.CanMoveToPreviousIndex())
        {
            this.SingleDataCursorB.MoveToPreviousIndex();
        }
    }

    /// <summary>
    /// Stepping back is allowed only while B's value is above 0, and stepping forward only while it
    /// is 0 or above, so B stays on the non-negative side; both checks fail if the base dimension
    /// is missing or the value cannot be read.
    /// </summary>
    protected override bool CanMoveToPreviousIndex()
    {
        var seriesDimension = this.Series1Index[this.Owner.BaseDimensionType];

        return
            this.SingleDataCursorB.CanMoveToPreviousIndex
            && seriesDimension != null
            && this.Series1Index.GetValue(this.SingleDataCursorB.Index, seriesDimension, out float currentPosition)
            && currentPosition > 0;
    }

    protected override bool CanMoveToNextIndex()
    {
        var seriesDimension = this.Series1Index[this.Owner.BaseDimensionType];

        return
            this.SingleDataCursorB.CanMoveToNextIndex
            && seriesDimension != null
            && this.Series1Index.GetValue(this.SingleDataCursorB.Index, seriesDimension, out float currentPosition)
            && currentPosition >= 0;
    }

    public override void MoveToNextIndex()
    {
        if (this.CanMoveToNextIndex())
        {
            this.SingleDataCursorB.MoveToNextIndex();
        }
    }

    /// <summary>
    /// Chooses by where the range lies relative to 0: [-5, -1] gives A, [0, 3] gives B, and [-5, 3]
    /// gives A for the beginning and B for the end. A range matching none of these, such as [0, 0],
    /// yields null.
    /// </summary>
    protected override SingleDataCursor1Index GetSingleDataCursorByLimit(Range<float> valueRange, bool moveToBeginning = true)
    {
        var minimum = valueRange.Min;
        var maximum = valueRange.Max;

        if (minimum < 0f && maximum <= 0f)
        {
            return this.SingleDataCursorA;
        }

        if (minimum >= 0f && maximum > 0f)
        {
            return this.SingleDataCursorB;
        }

        if (!(minimum < 0f) || !(maximum > 0f))
        {
            return null;
        }

        return
            moveToBeginning
                ? this.SingleDataCursorA
                : this.SingleDataCursorB;
    }

    public override void SetSeries(ISeries1Index series, double indexA, double indexB, bool propagateSync,
        bool useCursorSmartLoader)
    {
        if (series == null)
        {
            throw new ArgumentNullException(nameof(series));
        }

        var previousSeries = this.Series1Index;

        // The old series is unsubscribed before the swap so its SeriesModified no longer reaches
        // this cursor.
        this.UnregisterSeriesEvents();

        this.Series1Index = series;

        this.RegisterSeriesEvents();

        this.SingleDataCursorB.SetSeries(this.Series1Index, indexB, propagateSync, useCursorSmartLoader);

        // For a full spectrum, A first takes indexA and is then placed again by SynchronizeCursor
        // as the mirror of B, so indexA survives only when B is out of range or its value cannot
        // be read; otherwise A gets NaN.
        if (this.IsSeriesFullSpectrum)
        {
            this.SingleDataCursorA.SetSeries(this.Series1Index, indexA, propagateSync, useCursorSmartLoader);
            this.SynchronizeCursor(this.SingleDataCursorB, null);
        }
        else
        {
            this.SingleDataCursorA.SetSeries(this.Series1Index, double.NaN, propagateSync, useCursorSmartLoader);
        }

        this.NotifySeriesChanged(previousSeries, propagateSync);
    }

    /// <summary>
    /// A full spectrum needs both halves valid; otherwise one valid sub-cursor is enough, since A
    /// is normally out of range.
    /// </summary>
    public override bool CheckRangeValidity()
    {
        if (this.IsSeriesFullSpectrum)
        {
            return this.SingleDataCursorA.CheckRangeValidity() && this.SingleDataCursorB.CheckRangeValidity();
        }

        return this.SingleDataCursorA.CheckRangeValidity() || this.SingleDataCursorB.CheckRangeValidity();
    }

    #endregion

    #region IDataCursor members

    /// <summary>
    /// The dimension argument is not used; the same index goes to both sub-cursors, though the
    /// other SetSeries replaces A's with NaN or with B's mirror.
    /// </summary>
    public void SetSeries(ISeries series, double index, ISeriesDimension dimension, bool propagateSync, bool useCursorSmartLoader)
    {
        if (series is not ISeries1Index indexSeries)
        {
            throw new ArgumentException(Resources.DA_INVALID_SERIES_TYPE);
        }

        this.SetSeries(indexSeries, index, index, propagateSync, useCursorSmartLoader);
    }

    public override bool IsSeriesSupported(IDataSeries series)
    {
        return series is ISeries1Index;
    }

    #endregion

    #region IDataCursor members

    /// <summary>
    /// Synchronisation with other cursors goes through B only, here and in the next two members.
    /// </summary>
    public override CursorSyncEventArgs GetCursorSyncInfo(bool propagateSync, bool useCursorSmartLoader)
    {
        return this.SingleDataCursorB.GetCursorSyncInfo(propagateSync, useCursorSmartLoader);
    }

    public override bool ShouldUpdateDataCursorSmartLoaderConstraints(CursorSyncEventArgs lastCursorSyncEventArgs, double nbItemsInNoUpdateRange)
    {
        return this.SingleDataCursorB.ShouldUpdateDataCursorSmartLoaderConstraints(lastCursorSyncEventArgs, nbItemsInNoUpdateRange);
    }

    public override void HandleSyncCursorPositionChanged(CursorSyncEventArgs cursorSyncEventArgs, bool isLiveData)
    {
        this.SingleDataCursorB.HandleSyncCursorPositionChanged(cursorSyncEventArgs, isLiveData);
    }

    public override DataCursorType DataCursorType => DataCursorType.SingleDataCursor;

    #endregion //IDataCursor members

    /// <summary>
    /// Base disposal detaches the series and position handlers before the sub-cursors themselves
    /// are disposed.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();

        this.SingleDataCursorA?.Dispose();
        this.SingleDataCursorB?.Dispose();
    }

    #region classes event management

    /// <summary>
    /// Both sub-cursors share one handler, which tells them apart by sender.
    /// </summary>
    protected override void RegisterInternalCursorEvents()
    {
        if (this.SingleDataCursorA != null)
        {
            this.SingleDataCursorA.PositionChanged += this.OnInternalCursorPositionChanged;
        }

        if (this.SingleDataCursorB != null)
        {
            this.SingleDataCursorB.PositionChanged += this.OnInternalCursorPositionChanged;
        }
    }

    protected override void UnregisterInternalCursorEvents()
    {
        if (this.SingleDataCursorA != null)
        {
            this.SingleDataCursorA.PositionChanged -= this.OnInternalCursorPositionChanged;
        }

        if (this.SingleDataCursorB != null)
        {
            this.SingleDataCursorB.PositionChanged -= this.OnInternalCursorPositionChanged;
        }
    }

    private void OnInternalCursorPositionChanged(object sender, CursorSyncEventArgs cursorSyncEventArgs)
    {
        if (sender == this.SingleDataCursorA)
        {
            this.SynchronizeCursor(this.SingleDataCursorA, cursorSyncEventArgs);
        }

        else if (sender == this.SingleDataCursorB)
        {
            this.SynchronizeCursor(this.SingleDataCursorB, cursorSyncEventArgs);
        }
    }

    /// <summary>
    /// Example: B sits where the curve value is 2.5, so A is moved to the index of -2.5; if -2.5
    /// lies outside the series, A is set out of range. Nothing moves and no notification is sent
    /// when the moved cursor is out of range or the other is missing. Null args, as passed by
    /// SetSeries, use the default move and notification flags.
    /// </summary>
    protected override void SynchronizeCursor(DataCursor dataCursor, CursorSyncEventArgs cursorSyncEventArgs)
    {
        if (dataCursor is not SingleDataCursor1Index singleDataCursorMoved)
        {
            return;
        }

        var otherSingleDataCursorToMove =
            singleDataCursorMoved == this.SingleDataCursorA
                ? this.SingleDataCursorB
                : this.SingleDataCursorA;

        if (otherSingleDataCursorToMove == null || singleDataCursorMoved.IndexMode == IndexMode.OutOfRange)
        {
            return;
        }

        var dimension = this.Series1Index[this.Owner.BaseDimensionType];
        if (this.Series1Index.GetValue(singleDataCursorMoved.Index, dimension, out float valueOfCurveAtIndex))
        {
            var indexMode = this.Series1Index.GetIndex(new CursorDataPointValues(dimension, valueOfCurveAtIndex * FactorValueForMirror), out var newIndex);

            if (indexMode != IndexMode.OutOfRange)
            {
                if (cursorSyncEventArgs != null)
                {
                    // The partner's move carries the caller's sync and smart-loader flags and
                    // updates its reference dimension.
                    otherSingleDataCursorToMove.MoveToIndex(newIndex, true, cursorSyncEventArgs.PropagateSync, cursorSyncEventArgs.UseCursorSmartLoader);
                }
                else
                {
                    otherSingleDataCursorToMove.MoveToIndex(newIndex);
                }
            }
            else
            {
                otherSingleDataCursorToMove.SetOutOfRange(false);
            }

        }

        if (cursorSyncEventArgs != null)
        {
            this.NotifyPositionChanged(cursorSyncEventArgs.PropagateSync, cursorSyncEventArgs.UseCursorSmartLoader);
        }
        else
        {
            this.NotifyPositionChanged();
        }
    }

    private const int FactorValueForMirror = -1;

    #endregion


    #region IDataSeries events

    /// <summary>
    /// Places the sub-cursors again after the series data changes. B is resolved again from its
    /// stored data point value when that value and the base dimension are float, so it follows the
    /// same base-dimension value rather than the same index; otherwise its old index is kept. That
    /// move does not update the reference dimension, propagate sync or use the smart loader. An
    /// empty series sends an in-range B out of range, and a B with no usable position goes to the
    /// end.
    /// </summary>
    protected override void OnSeriesModified(object sender, EventArgs args)
    {
        var isSeriesFullSpectrum = this.IsSeriesFullSpectrum;
        double cursorIndex = double.NaN;
        var indexModeB = IndexMode.OutOfRange;
        var indexModeA = IndexMode.OutOfRange;
        var previousSeries = Series1Index;
        #region Find number of points
        
        if (this.Series1Index.PointCount > 0)
        {
        
            if (this.SingleDataCursorB.IndexMode != IndexMode.OutOfRange)
            {
                cursorIndex = this.SingleDataCursorB.Index;
                indexModeB = this.SingleDataCursorB.IndexMode;
            }
        
            if (isSeriesFullSpectrum && this.SingleDataCursorA.IndexMode != IndexMode.OutOfRange)
            {
                indexModeA = this.SingleDataCursorA.IndexMode;
            }
        }

        if (this.SingleDataCursorB.CurrentCursorDataPointValues != null 
            && previousSeries.PointCount > 0)
        {
            var dimension = previousSeries[this.Owner.BaseDimensionType];
            if (dimension != null && dimension.ValuesType == SeriesDimensionValuesType.Float
                                  && this.SingleDataCursorB.CurrentCursorDataPointValues.CursorValueForReferenceDimension is float)
            {
                indexModeB = previousSeries.GetIndex(this.SingleDataCursorB.CurrentCursorDataPointValues, out cursorIndex);
            }
        }

        if (indexModeB == IndexMode.OutOfRange)
        {
            if (this.Series1Index.PointCount > 0)
            {
                this.SingleDataCursorB.MoveToEnd();
            }
            else if (this.SingleDataCursorB.IndexMode != IndexMode.OutOfRange)
            {
                this.SingleDataCursorB.SetOutOfRange(false);
            }
        }
        else if (this.Series1Index.PointCount > 0)
        {
            this.MoveToIndex(CursorsKey.CursorB, (double)cursorIndex,
                updateDataCursorReferenceDimension: false,
                propagateSync: false, useCursorSmartLoader: false);
        }

        // For a full spectrum, A is handled here only when it had no position: it goes to the
        // beginning, or out of range on an empty series.
        if (isSeriesFullSpectrum)
        {
            if (indexModeA == IndexMode.OutOfRange)
            {
                if (this.Series1Index.PointCount > 0)
                {
                    this.SingleDataCursorA.MoveToBeginning();
                }
                else if (this.SingleDataCursorA.IndexMode != IndexMode.OutOfRange)
                {
                    this.SingleDataCursorA.SetOutOfRange(false);
                }
            }
        }

        #endregion
    }


    #endregion
}
