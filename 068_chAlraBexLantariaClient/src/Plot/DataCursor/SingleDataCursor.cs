using System;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
    /// <summary>
    /// Represents a data cursor pointing to a specific <see cref="ISeries"/> at a specific index.
    /// </summary>
    public abstract class SingleDataCursor : DataCursor, IMouseMoveableDataCursor
    {
        #region Members

        /// <summary>
        /// The <see cref="IndexMode"/> defines in what range the <see cref="_index"/> is valid.
        /// </summary>
        protected IndexMode _indexMode;

        /// <summary>
        /// Index in the data this cursor is bound to.
        /// </summary>
        protected double _index;

        /// <summary>
        /// The synchronized <see cref="SingleDataCursor"/> to whom this cursor is bound to.
        /// This member is initialized when a derived instance is instantiated.
        /// It should not be used externally to the instance.
        /// </summary>
        protected DataCursor _parentCursor;

        /// <summary>
        /// Holds the cursor's current values for each dimension and is exposed read-only through
        /// CurrentCursorDataPointValues.
        /// </summary>
        protected CursorDataPointValues _cursorDataPointValues;

        protected bool _useCursorSyncDimensionType;

        #endregion

        #region Abstract methods

        /// <summary>
        /// Returns <c>true</c> if <see cref="MoveToPreviousIndex()"/> can be called;
        /// <c>false</c> otherwise.
        /// </summary>
        public abstract bool CanMoveToPreviousIndex { get; }

        /// <summary>
        /// Returns <c>true</c> if <see cref="MoveToNextIndex()"/> can be called;
        /// <c>false</c> otherwise.
        /// </summary>
        public abstract bool CanMoveToNextIndex { get; }

        /// <summary>
        /// Moves to a particular index mode. This function makes sure that the indexes are attributed to the expected dimension.
        /// </summary>
        /// <param name="index1">
        /// Index to move to for <paramref name="dimension1"/>.
        /// <see cref="Double.NaN"/> can be passed to move to the end of the data.
        /// </param>
        /// <param name="index2">
        /// Index to move to for <paramref name="dimension2"/>.
        /// <see cref="Double.NaN"/> can be passed to move to the end of the data.
        /// </param>
        /// <param name="dimension1">Dimension on which the index is relative to (can be null).</param>
        /// <param name="dimension2">Dimension on which the index is relative to (can be null).</param>
        /// <param name="updateDataCursorReferenceDimension">If true, update the data cursor"s reference dimension.</param>
        /// <param name="propagateSync">If true, sends new data to external synchronizer.</param>
        /// <param name="useCursorSmartLoader"></param>
        public abstract void MoveToIndexes(double index1, double index2, ISeriesDimension dimension1, ISeriesDimension dimension2, bool updateDataCursorReferenceDimension, bool propagateSync, bool useCursorSmartLoader);

        /// <summary>
        /// Moves to a particular index mode.
        /// </summary>
        /// <param name="index">
        /// Index to move to.
        /// <see cref="Double.NaN"/> can be passed to move to the end of the data.
        /// </param>
        /// <param name="dimension">Dimension on which the index is relative to (can be null).</param>
        /// <param name="updateDataCursorReferenceDimension">If true, update the data cursor"s reference dimension.</param>
        /// <param name="propagateSync">If true, sends new data to external synchronizer.</param>
        /// <param name="useCursorSmartLoader"></param>
        public abstract void MoveToIndex(double index, ISeriesDimension dimension, bool updateDataCursorReferenceDimension, bool propagateSync, bool useCursorSmartLoader);

        /// <summary>
        /// Returns the current <see cref="IndexMode"/> and gets the current index.
        /// </summary>
        /// <param name="cursorDataPointValues">The <see cref="CursorDataPointValues"/> to evaluate.</param>
        /// <param name="index">Current data index; -1 if not defined.</param>
        /// <returns>The current <see cref="IndexMode"/>.</returns>
        public abstract IndexMode TryGetSeriesIndex(CursorDataPointValues cursorDataPointValues, out double index);

        /// <summary>
        /// Returns <c>true</c> if the given date belongs to the no update area.
        /// </summary>
        /// <param name="cursorValue">Value of the cursor tested if belongs to update area.</param>
        /// <param name="nbItemsInNoUpdateRange">Number of <see cref="ISeriesItem"/> below cursor giving the no update area.</param>
        /// <returns><c>true</c> if the date is in the no update range.</returns>
        public abstract bool IsCursorInUpdateArea(DateTime cursorValue, double nbItemsInNoUpdateRange);

        /// <summary>
        /// Sets the data the data cursor refers to, with the corresponding zoom and index.
        /// </summary>
        /// <param name="series">Data represented by the cursor.</param>
        /// <param name="index">The index to point to.</param>
        /// <param name="dimension">Dimension on which the index is relative to.</param>
        /// <param name="propagateSync">If true, sends new data to external synchronizer.</param>
        /// <param name="useCursorSmartLoader"></param>
        public abstract void SetSeries(ISeries series, double index, ISeriesDimension dimension, bool propagateSync, bool useCursorSmartLoader);

        #endregion


        #region Protected methods

        /// <summary>
        /// Moves to the end caring of isInRangeMode whether is live or not set AND
        /// does not send notification about move...
        /// </summary>
        /// <param name="updateDataCursorReferenceDimension">If true, update the data cursor"s reference dimension.</param>
        /// <param name="propagateSync">If true, sends new data to external synchronizer.</param>
        /// <returns><c>true</c> if index was updated; <c>false</c> otherwise.</returns>
        protected abstract bool MoveToEndWithoutNotification(bool updateDataCursorReferenceDimension, bool? propagateSync = null);

        /// <summary>
        /// Update the current index based on current dimension value and navigation dimension.
        /// </summary>
        /// <param name="updateDataCursorReferenceDimension">If true, update the data cursor"s reference dimension.</param>
        /// <param name="propagateSync">If true, sends new data to external synchronizer.</param>
        protected abstract void UpdateIndexValue(bool updateDataCursorReferenceDimension, bool? propagateSync = null);

        /// <summary>
        /// Returns the current CursorDataPointValues for given dimensionType.
        /// </summary>
        /// <param name="seriesDimensionType">The dimension type to get data for.</param>
        /// <returns>the current CursorDataPointValues.</returns>
        internal abstract CursorDataPointValues GetCurrentCursorDataPointValuesForDimensionType(SeriesDimensionType seriesDimensionType);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the parentCursor to which this cursor is linked.
        /// </summary>
        internal DataCursor ParentCursor
        {
            get => _parentCursor;
            set => _parentCursor = value;
        }

        /// <summary>
        /// Gets the current cursor datapoint values.
        /// </summary>
        public CursorDataPointValues CurrentCursorDataPointValues
        {
            get { return _cursorDataPointValues; }
        }

        #endregion

        #region IDataCursor implementation

        /// <summary>
        /// Returns the type of the data cursor.
        /// </summary>
        public override DataCursorType DataCursorType
        {
            get { return DataCursorType.SingleDataCursor; }
        }

        /// <summary>
        /// Returns the current index in the series.
        /// </summary>
        /// <exception cref="InvalidOperationException">If the index mode is <see cref="IndexMode.OutOfRange"/></exception>
        public double Index
        {
            get
            {
                // Reading Index on a cursor with no position is treated as a caller error.
                // TryGetIndex is the form that does not throw.
                if (_indexMode == IndexMode.OutOfRange)
                {
                    throw new InvalidOperationException(global::StringTable.Get(8139));
                }

                return _index;
            }
        }

        /// <summary>
        /// Returns the current <see cref="IndexMode"/> of this cursor.
        /// </summary>
        public IndexMode IndexMode
        {
            get { return _indexMode; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructors a new instance of the cursor.
        /// </summary>
        /// <param name="owner">The owner of the data cursor.</param>
        protected SingleDataCursor(IDataCursorOwner owner)
            : base(owner)
        {
            // A new cursor starts with no position. The 0 stored here is hidden by the NotSet mode
            // until a move sets a real index.
            _indexMode = IndexMode.OutOfRange;
            _index = 0;

            // The subscription made here is removed in Dispose, so the owner does not keep a
            // disposed cursor alive through its event.
            RegisterOwnerEvents();
        }

        #endregion

        #region Synchronisation

        /// <summary>
        /// Sets `SingleDataCursor` position according to the given `SyncEventArg`-instance.
        /// </summary>
        public override void HandleSyncCursorPositionChanged(CursorSyncEventArgs cursorSyncEventArgs, bool isLiveData)
        {
            /*** Create CursorDataPointValue objects that will be filled with current CursorSyncEventArgs values. ***/
            CursorDataPointValues cursorDataPointValuesFistDimension = null;
            CursorDataPointValues cursorDataPointValuesSecondDimension = null;

            /*** Get ISeriesDimension that will be later updated. ***/
            var dimension1 = Series[cursorSyncEventArgs.SeriesDimensionType];
            // With live data and a sync bound to the end, the cursor jumps to the end of its own
            // series, and the values carried by the event are ignored. The end check runs before
            // any dimension values are built, so this path returns early.
            if (cursorSyncEventArgs.BoundToEnd && isLiveData && dimension1 != null)
            {
                // Sync propagation is switched off here so that a position received from a linked
                // chart is not sent back out again.
                bool indexUpdated = MoveToEndWithoutNotification(true, false);

                if (indexUpdated)
                {
                    // A notification is raised only if the index really changed, so idle live
                    // updates stay quiet.
                    NotifyPositionChanged(false, true);
                }

                return;
            }

            /*** Initialize CursorDataPointValue for FirstDimension. ***/
            if (dimension1 != null)
            {
                cursorDataPointValuesFistDimension = new CursorDataPointValues(dimension1);
            }

            /*** Initialize CursorDataPointValue for Optional SecondDimension. ***/
            var synch2IndexArgs = cursorSyncEventArgs as ISingleCursorSync2IndexesEventArgs;
            ISeriesDimension dimension2 = null;
            if (synch2IndexArgs != null)
            {
                dimension2 = Series[synch2IndexArgs.SeriesDimensionType2];
                if (dimension2 != null)
                {
                    cursorDataPointValuesSecondDimension = new CursorDataPointValues(dimension2);
                }
            }

            /*** Update the values in FirstDimensionDataPoint according to Generic type defined in cursorSyncEventArg. ***/
            if (Equals(cursorSyncEventArgs.SeriesDimensionType, SeriesDimensionType.Time))
            {
                var cursorSyncEventArgsTime = cursorSyncEventArgs as CursorSyncEventArgs<DateTime>;

                if (cursorSyncEventArgsTime == null)
                {
                    throw new NotSupportedException(global::StringTable.Get(7989));
                }

                // A series without the first dimension type leaves this value null. The event is
                // still parsed, and only the second dimension may move the cursor.
                if (cursorDataPointValuesFistDimension != null)
                {
                    cursorDataPointValuesFistDimension.CursorValueForReferenceDimension = cursorSyncEventArgsTime.CursorValue;
                }

                if (cursorDataPointValuesSecondDimension != null)
                {
                    if (Equals(synch2IndexArgs.SeriesDimensionType2, SeriesDimensionType.Time))
                    {
                        var singleCursorSync2IndexesEventArgs = cursorSyncEventArgs as SingleCursorSync2IndexesEventArgs<DateTime, DateTime>;

                        if (singleCursorSync2IndexesEventArgs == null)
                        {
                            throw new NotSupportedException(global::StringTable.Get(7989));
                        }

                        cursorDataPointValuesSecondDimension.CursorValueForReferenceDimension = singleCursorSync2IndexesEventArgs.CursorValue2;
                    }
                    else
                    {
                        var singleCursorSync2IndexesEventArgs = cursorSyncEventArgs as SingleCursorSync2IndexesEventArgs<DateTime, float>;

                        if (singleCursorSync2IndexesEventArgs == null)
                        {
                            throw new NotSupportedException(global::StringTable.Get(7989));
                        }

                        cursorDataPointValuesSecondDimension.CursorValueForReferenceDimension = singleCursorSync2IndexesEventArgs.CursorValue2;
                    }

                }
            }
            else
            {
                var cursorSyncEventArgsFloat = cursorSyncEventArgs as CursorSyncEventArgs<float>;

                if (cursorSyncEventArgsFloat == null)
                {
                    throw new NotSupportedException(global::StringTable.Get(7989));
                }

                if (cursorDataPointValuesFistDimension != null)
                {
                    cursorDataPointValuesFistDimension.CursorValueForReferenceDimension = cursorSyncEventArgsFloat.CursorValue;
                }

                if (cursorDataPointValuesSecondDimension != null)
                {

                    if (Equals(synch2IndexArgs.SeriesDimensionType2, SeriesDimensionType.Time))
                    {
                        var singleCursorSync2IndexesEventArgs = cursorSyncEventArgs as SingleCursorSync2IndexesEventArgs<float, DateTime>;

                        if (singleCursorSync2IndexesEventArgs == null)
                        {
                            throw new NotSupportedException(global::StringTable.Get(7989));
                        }

                        cursorDataPointValuesSecondDimension.CursorValueForReferenceDimension = singleCursorSync2IndexesEventArgs.CursorValue2;
                    }
                    else
                    {
                        var singleCursorSync2IndexesEventArgs = cursorSyncEventArgs as SingleCursorSync2IndexesEventArgs<float, float>;

                        if (singleCursorSync2IndexesEventArgs == null)
                        {
                            throw new NotSupportedException(global::StringTable.Get(7989));
                        }

                        cursorDataPointValuesSecondDimension.CursorValueForReferenceDimension = singleCursorSync2IndexesEventArgs.CursorValue2;
                    }
                }
            }

            // NotSet is the default for a dimension that is absent or cannot be resolved, and that
            // dimension is then skipped.
            double index = 0;
            IndexMode indexMode = IndexMode.OutOfRange;
            if (cursorDataPointValuesFistDimension != null)
            {
                indexMode = TryGetSeriesIndex(cursorDataPointValuesFistDimension, out index);
            }

            double indexSecondDimension = 0;
            IndexMode indexModeSecondDimension = IndexMode.OutOfRange;
            if (cursorDataPointValuesSecondDimension != null)
            {
                indexModeSecondDimension = TryGetSeriesIndex(cursorDataPointValuesSecondDimension, out indexSecondDimension);
            }

            // Both dimensions resolved gives a two-dimensional move; otherwise the cursor moves on
            // whichever single dimension resolved. If neither resolved, the cursor stays where it
            // is and no move happens.
            if ((indexMode != IndexMode.OutOfRange) && (indexModeSecondDimension != IndexMode.OutOfRange))
            {
                // propagateSync is false on every move in this handler, so incoming sync positions
                // are never re-broadcast, which keeps linked charts from looping. The smart loader
                // is also off here, and any refresh is requested separately below.
                MoveToIndexes(index, indexSecondDimension, dimension1, dimension2, true, false, false);
            }
            else if (indexMode != IndexMode.OutOfRange)
            {
                MoveToIndex(index, dimension1, true, false, false);
            }
            else if (indexModeSecondDimension != IndexMode.OutOfRange)
            {
                MoveToIndex(indexSecondDimension, dimension2, true, false, false);
            }
            // The smart loader constraints are refreshed even when no index could be resolved, as
            // long as the sender asked for it.
            if (cursorSyncEventArgs.UseCursorSmartLoader)
            {
                // update the data cursor smart loader constraints
                NotifyCursorSmartLoaderConstraintsChanged(false);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Tries to get the index of the data cursor, if an index is defined.
        /// </summary>
        /// <param name="index">The index of the series.</param>
        /// <returns><c>true</c> if an index is defined, <c>false</c> otherwise.</returns>
        public bool TryGetIndex(out double index)
        {
            // The -1 is reported while the mode is NotSet, whatever the stored index, including
            // NaN left by SetOutOfRange.
            index = -1;

            if (_indexMode == IndexMode.OutOfRange)
            {
                return false;
            }

            index = _index;
            return true;
        }

        /// <summary>
        /// Moves the cursor to the previous index in data.
        /// </summary>
        /// <exception cref="InvalidOperationException">Is thrown if <see cref="CanMoveToPreviousIndex"/>is False</exception>
        public virtual int MoveToPreviousIndex()
        {
            if (!CanMoveToPreviousIndex)
            {
                throw new InvalidOperationException(global::StringTable.Get(137));
            }

            switch (_indexMode)
            {
                case IndexMode.OnDataPoint:
                    // Stepping back from a fractional position truncates first, so an index of 4.7
                    // becomes 3, one whole sample to the left of 4.
                    _index = (int)_index - 1;
                    break;
                case IndexMode.OutOfRange:
                    // Out of range on the left, the stored index is not decremented; truncating
                    // alone re-enters the data at that sample, and the mode flips to Value so
                    // later steps decrement normally.
                    _index = (int)_index;
                    _indexMode = IndexMode.OnDataPoint;
                    break;
            }

            // The derived class recomputes its position from the new index and propagates it to
            // synchronised cursors before listeners hear of the move.
            UpdateIndexValue(true, true);

            NotifyPositionChanged(true, true);

            // The returned value is the truncated index after UpdateIndexValue, which a derived
            // class may have changed.
            return (int)_index;
        }

        /// <summary>
        /// Moves the cursor to the next index in data
        /// </summary>
        /// <exception cref="InvalidOperationException">Is thrown if <see cref="CanMoveToNextIndex"/> is False</exception>
        public virtual int MoveToNextIndex()
        {
            if (!CanMoveToNextIndex)
            {
                throw new InvalidOperationException(global::StringTable.Get(210));
            }

            // Stepping forward truncates before adding one, so 4.7 becomes 5. Whatever mode held
            // before, including NotSet or out of range on the right, the cursor ends in Value
            // mode.
            _index = (int)_index + 1;
            _indexMode = IndexMode.OnDataPoint;

            UpdateIndexValue(true, true);

            NotifyPositionChanged(true, true);

            return (int)_index;
        }

        /// <summary>
        /// Determine if the data cursor smart loader constraints need to be updated according to the last cursor synchronization event args.
        /// </summary>
        /// <param name="lastCursorSyncEventArgs">the last cursor synchronization event args.</param>
        /// <param name="nbItemsInNoUpdateRange">the number of items below current cursor in smartloader range.</param>
        /// <returns></returns>
        public override bool ShouldUpdateDataCursorSmartLoaderConstraints(CursorSyncEventArgs lastCursorSyncEventArgs, double nbItemsInNoUpdateRange)
        {
            // Every timestamp in the last sync event must fall inside the update area. The first
            // one outside it gives false, and an empty list gives true.
            foreach (DateTime sampleDateTime in lastCursorSyncEventArgs.Timestamps)
            {
                if (!IsCursorInUpdateArea(sampleDateTime, nbItemsInNoUpdateRange))
                {
                    // stop when first out of smart loader update area
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sets the current cursor to be out of the series range.
        /// </summary>
        public void SetOutOfRange(bool forceNotifyPositionChanged = false)
        {
            bool forceNotify = forceNotifyPositionChanged;
            // The cursor is reset and notified only if it held a position. Calling this again on a
            // cursor that is already out of range does nothing unless forceNotifyPositionChanged
            // is passed.
            if (_indexMode != IndexMode.OutOfRange)
            {
                _indexMode = IndexMode.OutOfRange;
                // NaN marks the cleared position. Index and TryGetIndex never return it, because
                // they check NotSet first.
                _index = Double.NaN;
                UpdateIndexValue(true, true);
                forceNotify = true;
            }

            if (forceNotify)
            {
                NotifyPositionChanged(true, true);
            }
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        public override void Dispose()
        {
            // The subscription is removed before base disposal, while Owner is still reachable.
            UnregisterOwnerEvents();

            base.Dispose();
        }

        #endregion

        #region Event handling

        private void RegisterOwnerEvents()
        {
            Owner.BaseDimensionTypeChanging += OnOwnerBaseDimensionTypeChanging;
        }

        private void UnregisterOwnerEvents()
        {
            Owner.BaseDimensionTypeChanging -= OnOwnerBaseDimensionTypeChanging;
        }

        private void OnOwnerBaseDimensionTypeChanging(object sender,
                                                      EventArgs eventArgs)
        {
            // When the owner's base dimension type changes, the index is recomputed without
            // updating the reference dimension, and the propagation default is left to the derived
            // class.
            UpdateIndexValue(false);
        }

        #endregion

    }
}
