/*
 * Keeps four single data cursors on a one-index series in step as two mirrored pairs. The left
 * pair sits in one dual cursor and the right pair in the other. In full-spectrum mode, a cursor on
 * one side is moved to the index whose base-dimension value is the negation of its partner's
 * value. PositionChanged events from the four cursors are routed to SynchronizeCursor, which does
 * this mirroring and then raises a position notification. OnSeriesModified detaches those handlers
 * while it repositions every cursor, then attaches them again. Outside full-spectrum mode the left
 * pair is set out of range, and only the right pair is stepped and reported; cross-display sync
 * info comes from the right-hand dual cursor.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor {
	/// <summary>
	///     This class manages the DataCursors positions, ranges, etc of 2 <see cref="DualDataCursor1Index" />
	///     A and B are shown on both sides of a line.
	/// <para>
	/// Axis   B1          |          A1
	/// </para>
	/// <para>
	/// Axis   B2          |          A2
	/// </para>
	/// </summary>
	public class DualMirrorDataCursor : MirrorDataCursorBase {
		// Those are defined so that code can later use them instead of using magic string
		private SingleDataCursor1Index SingleDataCursorBLeft => DualDataCursorA.SingleDataCursorB;
		/// <summary>
		/// A left and B left are read from DualDataCursorA, and A right and B right from
		/// DualDataCursorB, so each dual cursor holds one side of the mirror line.
		/// </summary>
		private SingleDataCursor1Index SingleDataCursorALeft => DualDataCursorA.SingleDataCursorA;
		private SingleDataCursor1Index SingleDataCursorARight => DualDataCursorB.SingleDataCursorA;
		private SingleDataCursor1Index SingleDataCursorBRight => DualDataCursorB.SingleDataCursorB;

		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException until InitDataCursors has added both
		/// keys, so these properties, and every member that uses them, work only after that.
		/// </summary>
		public DualDataCursor1Index DualDataCursorA => _dictionaryDualDataCursor1Indices[CursorsKey.CursorA];
		public DualDataCursor1Index DualDataCursorB => _dictionaryDualDataCursor1Indices[CursorsKey.CursorB];

		/// <summary>
		/// Holds exactly the two dual cursors added in InitDataCursors; calling InitDataCursors a
		/// second time throws on the duplicate key.
		/// </summary>
		private readonly Dictionary<CursorsKey, DualMirrorDataCursor1Index> _dictionaryDualDataCursor1Indices = new Dictionary<CursorsKey, DualMirrorDataCursor1Index>(2);

		/// <param name="owner">owner of this data cursor (chart normally).</param>
		/// <param name="series">series to which this data cursor belongs.</param>
		public DualMirrorDataCursor(IDataCursorOwner1BaseDimension owner,
									ISeries1Index series)
			: base(owner, series) {
			// Reads all four cursors through the dictionary, so it depends on both entries being
			// present once the base constructor returns.
			MoveToInitialPositions();
		}

		protected override void InitDataCursors(IDataCursorOwner1BaseDimension owner) {
			// Both dual cursors share the owner and the series; Series is converted with 'as', so
			// a series that is not ISeries1Index is passed on as null.
			_dictionaryDualDataCursor1Indices.Add(CursorsKey.CursorA, new DualMirrorDataCursor1Index(owner, Series as ISeries1Index));
			_dictionaryDualDataCursor1Indices.Add(CursorsKey.CursorB, new DualMirrorDataCursor1Index(owner, Series as ISeries1Index));
		}

		public override void MoveToInitialPositions() {
			// Full-spectrum mode uses all four cursors around the value 0; otherwise only the
			// right pair is positioned and the left pair is hidden.
			if (IsSeriesFullSpectrum) {
				// && binds tighter than ||, so this reads (A left and A right in range at the same
				// index) or (B left and B right in range at the same index); cursors are only
				// repositioned when a pair has collapsed like this.
				if (SingleDataCursorARight.IndexMode != IndexMode.OutOfRange
					&& SingleDataCursorALeft.IndexMode != IndexMode.OutOfRange
					&& SingleDataCursorALeft.Index.CompareTo(SingleDataCursorARight.Index)==0
					|| SingleDataCursorBLeft.IndexMode != IndexMode.OutOfRange
					&& SingleDataCursorBRight.IndexMode != IndexMode.OutOfRange
					&& SingleDataCursorBRight.Index.CompareTo(SingleDataCursorBLeft.Index)==0) {
					//Put the cursors in the middle of the spectrum
					// Moving the A right dataCursor
					var dimensionBaseDimension = Series1Index[Owner.BaseDimensionType];
					// Looks up the index where the base dimension equals 0, which is the mirror
					// line between the negative-value left side and the positive-value right side.
					var result = Series1Index.GetIndex(new CursorDataPointValues(dimensionBaseDimension, 0f),
													   out var middlePositionSeries);
					// The zero index must lie strictly inside the series, because a zero at either
					// end leaves one side empty; otherwise nothing is moved here.
					if (Series1Index.PointCount > 0
						&& result != IndexMode.OutOfRange
						&& middlePositionSeries > 0
						&& middlePositionSeries < Series1Index.PointCount - 1) {
						// Half of the height of one cursor
						var halfCursorHeight = middlePositionSeries / 2;
						// y position where we put the axes
						var middleIndex = middlePositionSeries + halfCursorHeight;
						// The A right DataCursor is moved... B left is synchronized (see event synchronization)
						if (SingleDataCursorARight.CanMoveToIndex(middleIndex)) {
							// middleIndex is 1.5 times the zero index: with 201 points and value 0
							// at index 100, halfCursorHeight is 50 and A right goes to 150.
							SingleDataCursorARight.MoveToIndex(middleIndex);
						}

						// Moving the B right dataCursor
						SingleDataCursorBRight.MoveToEnd();
						// B right is moved to the end first, then B left is placed at the negated
						// value of A right, mirroring it across zero.
						SynchronizeBLeftCursor(dimensionBaseDimension);

						// Moving the A left cursor
						SingleDataCursorALeft.MoveToBeginning();
					}
				}
			} else {
				// Outside full-spectrum mode, an A right at index 0 is re-anchored with
				// MoveToBeginning; an out-of-range A right or one at a non-zero index is left
				// alone.
				if (SingleDataCursorARight.IndexMode != IndexMode.OutOfRange && SingleDataCursorARight.Index == 0) {
					SingleDataCursorARight.MoveToBeginning();
				}

				// Moving the B right dataCursor
				if (SingleDataCursorBRight.IndexMode != IndexMode.OutOfRange) {
					SingleDataCursorBRight.MoveToEnd();
				}

				// In this case, the left dataCursors are not visible
				SingleDataCursorBLeft.SetOutOfRange(false);
				// Both left cursors are hidden because without a full spectrum there is no
				// mirrored side to show.
				SingleDataCursorALeft.SetOutOfRange(false);
			}
		}

		public override void MoveToIndex(CursorsKey cursorsKey,
										 double index,
										 bool updateDataCursorReferenceDimension = true,
										 bool propagateSync = true,
										 bool useCursorSmartLoader = true) {
			// The keys map crosswise: CursorA moves B left and CursorB moves A right; any other
			// key throws.
			switch (cursorsKey) {
				case CursorsKey.CursorA:
					SingleDataCursorBLeft.MoveToIndex(index, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
					break;
				case CursorsKey.CursorB:
					SingleDataCursorARight.MoveToIndex(index, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
					break;
				default:
					// We should never reach this line
					throw new NotSupportedException("DualMirrorDataCursor doesn't  create a new cursor based on a cursorKey");
			}
		}

		// This method is only called on Display1D. The data is always from the right side.
		public override void SetSeries(ISeries1Index series,
									   double indexA,
									   double indexB,
									   bool propagateSync,
									   bool useCursorSmartLoader) {
			if (series == null) {
				throw new ArgumentNullException(nameof(series));
			}

			// Setting the same series again is a no-op, so no events are re-registered and no
			// change is notified.
			if (series.Equals(Series1Index)) {
				return;
			}

			var previousSeries = Series1Index;
			// Series events are detached before the reference is replaced and attached afterwards;
			// in the other order the handlers would stay on the old series.
			UnregisterSeriesEvents();
			Series1Index = series;
			RegisterSeriesEvents();

			//Also set indexA and indexB on the single data cursors B and A.
			//if they are < 0 we put it at the beginning 
			//if they are > 0 we put it at the end

			DualDataCursorB.SetSeries(Series1Index, indexA, indexB, propagateSync, useCursorSmartLoader);
			// The right pair receives the caller's indices, while the left pair starts at 0 in
			// full-spectrum mode and at NaN otherwise.
			var indexInitialValue = IsSeriesFullSpectrum ? 0 : double.NaN;
			DualDataCursorA.SetSeries(Series1Index, indexInitialValue, indexInitialValue, propagateSync, useCursorSmartLoader);

			// On Display 1D, only show data cursors B1 and B2.
			SynchronizeCursor(SingleDataCursorARight, null);
			// Null event args make SynchronizeCursor mirror each right cursor and notify with
			// propagation and smart loader both on.
			SynchronizeCursor(SingleDataCursorBRight, null);
			// previousSeries was captured before the swap so that both the old and the new series
			// reach NotifySeriesChanged.
			NotifySeriesChanged(previousSeries, propagateSync);
		}

		public override DataCursorType DataCursorType => DataCursorType.DualDataCursor;

		/// <summary>
		/// Both dual cursors must be valid; &amp;&amp; stops at A, so B is not checked when A
		/// already fails.
		/// </summary>
		public override bool CheckRangeValidity() {
			// the same dual data cursor is used to check the ranges in both directions.
			return DualDataCursorA.CheckRangeValidity() && DualDataCursorB.CheckRangeValidity();
		}

		/// <inheritdoc />
		public override bool IsSeriesSupported(IDataSeries series) {
			return series is ISeries1Index;
		}

		/// <inheritdoc />
		public override CursorSyncEventArgs GetCursorSyncInfo(bool propagateSync, bool useCursorSmartLoader) {
			// For DualDataCursor, positive data cursors are used.
			return DualDataCursorB.GetCursorSyncInfo(propagateSync, useCursorSmartLoader);
		}

		/// <inheritdoc />
		public override bool ShouldUpdateDataCursorSmartLoaderConstraints(CursorSyncEventArgs lastCursorSyncEventArgs, double nbItemsInNoUpdateRange) {
			// For DualDataCursor, positive data cursors are used.
			return DualDataCursorB.ShouldUpdateDataCursorSmartLoaderConstraints(lastCursorSyncEventArgs, nbItemsInNoUpdateRange);
		}

		/// <inheritdoc />
		public override void HandleSyncCursorPositionChanged(CursorSyncEventArgs cursorSyncEventArgs, bool isLiveData) {
			// Incoming sync from other displays is applied only to the right-hand dual cursor.
			DualDataCursorB.HandleSyncCursorPositionChanged(cursorSyncEventArgs, isLiveData);
		}

		/// <inheritdoc />
		public override double GetIndexForSeries(CursorsKey cursorsKey, ISeries1Index series, out IndexMode indexMode) {
			// Both keys read from the right-hand dual cursor: CursorA returns its main cursor and
			// CursorB its delta cursor, chosen by current cursor order; other keys throw.
			switch (cursorsKey) {
				case CursorsKey.CursorA:
					return GetSingleDataCursorMainRight(series).GetIndexForSeries(series, out indexMode);
				case CursorsKey.CursorB:
					return GetSingleDataCursorDeltaRight(series).GetIndexForSeries(series, out indexMode);
				default:
					throw new ArgumentOutOfRangeException(nameof(cursorsKey));
			}
		}

		public override void Dispose() {
			base.Dispose();

			DualDataCursorA?.Dispose();
			DualDataCursorB?.Dispose();
		}

		/// <summary>
		/// These four accessors expose the main and delta role on each side; which single cursor
		/// holds a role depends on the current cursor order, see the selectors at the end.
		/// </summary>
		public double GetDeltaLeftIndexForSeries(ISeries1Index series, out IndexMode indexMode) {
			return GetSingleDataCursorDeltaLeft(series).GetIndexForSeries(series, out indexMode);
		}

		public double GetMainLeftIndexForSeries(ISeries1Index series, out IndexMode indexMode) {
			return GetSingleDataCursorMainLeft(series).GetIndexForSeries(series, out indexMode);
		}

		public double GetMainRightIndexForSeries(ISeries1Index series, out IndexMode indexMode) {
			return GetSingleDataCursorMainRight(series).GetIndexForSeries(series, out indexMode);
		}

		public double GetDeltaRightIndexForSeries(ISeries1Index series, out IndexMode indexMode) {
			return GetSingleDataCursorDeltaRight(series).GetIndexForSeries(series, out indexMode);
		}

		/// <summary>
		/// Steps both right cursors together, and only when both can step, so their index spacing
		/// stays the same.
		/// </summary>
		public override void MoveToNextIndex() {
			if (CanMoveToNextIndex()) {
				SingleDataCursorARight.MoveToNextIndex();
				SingleDataCursorBRight.MoveToNextIndex();
			}
		}

		/// <summary>
		/// Each right cursor must have a readable base-dimension value of at least 0 and be able to
		/// step. A missing base dimension or an unreadable value returns false.
		/// </summary>
		protected override bool CanMoveToNextIndex() {
			var dimension = Series1Index[Owner.BaseDimensionType];
			if (dimension != null) {
				var canMoveToNextInA = false;
				if (Series1Index.GetValue(SingleDataCursorARight.Index, dimension, out float value)) {
					canMoveToNextInA = SingleDataCursorARight.CanMoveToNextIndex && value >= 0;
				}

				var canMoveToNextInB = false;
				if (Series1Index.GetValue(SingleDataCursorBRight.Index, dimension, out value)) {
					canMoveToNextInB = SingleDataCursorBRight.CanMoveToNextIndex && value >= 0;
				}

				return canMoveToNextInA && canMoveToNextInB;
			}

			return false;
		}

		public override void MoveToPreviousIndex() {
			if (CanMoveToPreviousIndex()) {
				SingleDataCursorARight.MoveToPreviousIndex();
				SingleDataCursorBRight.MoveToPreviousIndex();
			}
		}

		protected override bool CanMoveToPreviousIndex() {
			var dimension = Series1Index[Owner.BaseDimensionType];
			if (dimension != null) {
				var canMoveToPreviousInA = false;
				if (Series1Index.GetValue(SingleDataCursorARight.Index, dimension, out float value)) {
					// A right needs a value strictly above 0 to step back, while B right accepts
					// 0. With A right at 0 and B right at 5 the step is refused, which keeps A
					// right from stepping back from value 0.
					canMoveToPreviousInA = SingleDataCursorARight.CanMoveToPreviousIndex && value > 0;
				}

				var canMoveToPreviousInB = false;
				if (Series1Index.GetValue(SingleDataCursorBRight.Index, dimension, out value)) {
					canMoveToPreviousInB = SingleDataCursorBRight.CanMoveToPreviousIndex && value >= 0;
				}

				return canMoveToPreviousInA && canMoveToPreviousInB;
			}

			return false;
		}

		/// <summary>
		/// The value range is ignored; the whole action is a single step of the right pair,
		/// backward here and forward below.
		/// </summary>
		public override void MoveToBeginingOfRange(Range<float> valueRange) {
			MoveToPreviousIndex();
		}

		public override void MoveToEndOfRange(Range<float> valueRange) {
			MoveToNextIndex();
		}

		#region Internal Event Management

		/// <summary>
		/// The same handler is attached to all four cursors. Calls must pair with
		/// UnregisterInternalCursorEvents, because attaching twice without detaching makes the
		/// handler run twice per event.
		/// </summary>
		protected override void RegisterInternalCursorEvents() {
			if (DualDataCursorA != null
				&& SingleDataCursorBLeft != null
				&& SingleDataCursorALeft != null) {
				SingleDataCursorBLeft.PositionChanged += OnInternalCursorPositionChanged;
				SingleDataCursorALeft.PositionChanged += OnInternalCursorPositionChanged;
			}

			if (DualDataCursorB != null
				&& SingleDataCursorARight != null
				&& SingleDataCursorBRight != null) {
				SingleDataCursorARight.PositionChanged += OnInternalCursorPositionChanged;
				SingleDataCursorBRight.PositionChanged += OnInternalCursorPositionChanged;
			}
		}

		protected override void UnregisterInternalCursorEvents() {
			if (DualDataCursorA != null
				&& SingleDataCursorBLeft != null
				&& SingleDataCursorALeft != null) {
				SingleDataCursorBLeft.PositionChanged -= OnInternalCursorPositionChanged;
				SingleDataCursorALeft.PositionChanged -= OnInternalCursorPositionChanged;
			}

			if (DualDataCursorB != null
				&& SingleDataCursorARight != null
				&& SingleDataCursorBRight != null) {
				SingleDataCursorARight.PositionChanged -= OnInternalCursorPositionChanged;
				SingleDataCursorBRight.PositionChanged -= OnInternalCursorPositionChanged;
			}
		}

		private void OnInternalCursorPositionChanged(object sender, CursorSyncEventArgs cursorSyncEventArgs) {
			// Events from any cursor other than the four managed ones are ignored.
			if (sender == SingleDataCursorBLeft || sender == SingleDataCursorALeft || sender == SingleDataCursorARight || sender == SingleDataCursorBRight) {
				SynchronizeCursor(sender as SingleDataCursor1Index, cursorSyncEventArgs);
			}
		}

		protected override void SynchronizeCursor(DataCursor dataCursor, CursorSyncEventArgs cursorSyncEventArgs) {
			// A null cursor or one of another type returns here without notifying.
			if (!(dataCursor is SingleDataCursor1Index)) {
				return;
			}

			SingleDataCursor1Index singleDataCursorDestination = null;
			var singleDataCursor1Index = dataCursor as SingleDataCursor1Index;
			var isFullSpectrum = IsSeriesFullSpectrum;
			// Full-spectrum pairs cross both side and letter: B left with A right, and A left with
			// B right. Otherwise A right and B right point at each other.
			if (isFullSpectrum) {
				if (singleDataCursor1Index == SingleDataCursorBLeft) {
					singleDataCursorDestination = SingleDataCursorARight;
				} else if (singleDataCursor1Index == SingleDataCursorALeft) {
                    singleDataCursorDestination = SingleDataCursorBRight;
                } else if (singleDataCursor1Index == SingleDataCursorARight) {
                    singleDataCursorDestination = SingleDataCursorBLeft;
                } else if (singleDataCursor1Index == SingleDataCursorBRight) {
                    singleDataCursorDestination = SingleDataCursorALeft;
                }
			} else {
				if (singleDataCursor1Index == SingleDataCursorARight) {
					singleDataCursorDestination = SingleDataCursorBRight;
				} else if (singleDataCursor1Index == SingleDataCursorBRight) {
					singleDataCursorDestination = SingleDataCursorARight;
				}
			}

			// The order is important: this avoids loop synchronizing for the 2 "Right cursors". The "LeftCursors" are not registered in this scenario.
			if (singleDataCursorDestination != null
				&& singleDataCursorDestination.IndexMode != IndexMode.OutOfRange
				&& singleDataCursor1Index.IndexMode != IndexMode.OutOfRange) {
				var dimension = Series1Index[Owner.BaseDimensionType];
				if (Series1Index.GetValue(singleDataCursor1Index.Index, dimension, out float cursorValue)) {
					// The move only runs in full-spectrum mode, so outside it a destination is
					// chosen but only the notification follows. A source value of 3.5 sends the
					// destination to the index of -3.5; nothing moves if the value can't be read
					// or -3.5 isn't found.
					if (isFullSpectrum
						&& Series1Index.GetIndex(new CursorDataPointValues(dimension, cursorValue * -1), out double cursorIndex) != IndexMode.OutOfRange) {
						// Comparing rounded indices stops an echo: when the destination's move
						// reports back, the source already sits at the same rounded index and is
						// not moved again. Math.Round rounds halves to even, so 41.6 and 42.4 both
						// count as 42.
						if (Math.Round(singleDataCursorDestination.Index).CompareTo(Math.Round(cursorIndex)) != 0) {
							// With event args the caller's propagation flags are reused; without
							// them the MoveToIndex defaults apply.
							if (cursorSyncEventArgs != null) {
								singleDataCursorDestination.MoveToIndex(cursorIndex, true, cursorSyncEventArgs.PropagateSync, cursorSyncEventArgs.UseCursorSmartLoader);
							} else {
								singleDataCursorDestination.MoveToIndex(cursorIndex);
							}
						}
					}
				}
			}

			// A notification is raised even when no cursor moved; null args notify with both flags
			// on.
			if (cursorSyncEventArgs != null) {
				NotifyPositionChanged(cursorSyncEventArgs.PropagateSync, cursorSyncEventArgs.UseCursorSmartLoader);
			} else {
				NotifyPositionChanged(true,true);
			}
		}

		/// <summary>
		/// A range at or below zero with min below 0 gives A left. A range at or above zero with
		/// max above 0 gives B right. A range crossing zero gives B left or A right, depending on
		/// moveToBeginning. Anything else, such as min = max = 0, returns null.
		/// </summary>
		protected override SingleDataCursor1Index GetSingleDataCursorByLimit(Range<float> valueRange, bool moveToBeginning=true) {
			var min = valueRange.Min;
			var max = valueRange.Max;

			if (min < 0 && max <= 0) {
				return SingleDataCursorALeft;
			}

			if (min >= 0 && max > 0) {
				return SingleDataCursorBRight;
			}

			if (min < 0 && max > 0) {
				return moveToBeginning ? SingleDataCursorBLeft : SingleDataCursorARight;
			}

			return null;
		}

		protected override void OnSeriesModified(object sender, EventArgs args) {
			var isSeriesFullSpectrum = IsSeriesFullSpectrum;

			// Find the place that make sense for right Cursors
			var rightCursorBOldIndex = double.NaN;
			var rightCursorAOldindex = double.NaN;
			// Every mode starts as OutOfRange, so on an empty series every cursor falls into the
			// hiding branches below.
			var rightCursorBOldIndexMode = IndexMode.OutOfRange;
			var rightCursorAOldIndexMode = IndexMode.OutOfRange;

			var leftCursorBOldIndexMode = IndexMode.OutOfRange;
			var leftCursorAOldIndexMode = IndexMode.OutOfRange;

			// Right cursors keep their old index and mode only if they were in range. Left cursors
			// only record whether they were in range, and only in full-spectrum mode.
			if (Series1Index.PointCount > 0) {
				// Right cursor are displayed on the right side and counts on the receiver of the data transfer.
				if (SingleDataCursorBRight.IndexMode != IndexMode.OutOfRange) {
					rightCursorBOldIndex = SingleDataCursorBRight.Index;
					rightCursorBOldIndexMode = SingleDataCursorBRight.IndexMode;
				}
				if (SingleDataCursorARight.IndexMode != IndexMode.OutOfRange) {
					rightCursorAOldindex = SingleDataCursorARight.Index;
					rightCursorAOldIndexMode = SingleDataCursorARight.IndexMode;
				}

				if (isSeriesFullSpectrum) {
					// Left cursor are displayed on the left side and only count for subsequent data transfer, not for the receiver.
					if (SingleDataCursorALeft.IndexMode != IndexMode.OutOfRange) {
						leftCursorAOldIndexMode = SingleDataCursorALeft.IndexMode;
					}
					if (SingleDataCursorBLeft.IndexMode != IndexMode.OutOfRange) {
						leftCursorBOldIndexMode = SingleDataCursorBLeft.IndexMode;
					}
				}
			}
			
			// When both right cursors hold float data values, their indices are looked up again by
			// value, so after points shift they follow the data instead of keeping a stale index.
			if ((SingleDataCursorBRight.CurrentCursorDataPointValues != null) && (SingleDataCursorARight.CurrentCursorDataPointValues != null) && (Series1Index.PointCount > 0)) {
				var baseSeriesDimension = Series1Index[Owner.BaseDimensionType];
				if (( baseSeriesDimension != null ) && (baseSeriesDimension.ValuesType == SeriesDimensionValuesType.Float) && (SingleDataCursorBRight.CurrentCursorDataPointValues.CursorValueForReferenceDimension is float bRightCurrentCursorPositionFloat) && (SingleDataCursorARight.CurrentCursorDataPointValues.CursorValueForReferenceDimension is float aRightCurrentCursorPositionFloat)) {
					rightCursorBOldIndexMode = Series1Index.GetIndex(SingleDataCursorBRight.CurrentCursorDataPointValues, out rightCursorBOldIndex);
					rightCursorAOldIndexMode = Series1Index.GetIndex(SingleDataCursorARight.CurrentCursorDataPointValues, out rightCursorAOldindex);
					// If only B right still finds its value, A right goes to the middle-right
					// index (full spectrum) or the last point. B right then keeps the old
					// A-minus-B gap: with A at 12.0 and B at 4.0, a new A value of 20.0 puts B at
					// value 12.0.
					if ((rightCursorBOldIndexMode != IndexMode.OutOfRange) && (rightCursorAOldIndexMode == IndexMode.OutOfRange)) {
						if (isSeriesFullSpectrum) {
							if (GetMiddleRightIndex(Series1Index, out double middleRightIndex)) {
								rightCursorAOldindex = middleRightIndex;
							}
						} else {
							rightCursorAOldindex = Series1Index.PointCount - 1;
						}
						rightCursorAOldIndexMode = IndexMode.BetweenTwoPoints;
						var delta = aRightCurrentCursorPositionFloat - bRightCurrentCursorPositionFloat;
						if (Series1Index.GetValue<float>(rightCursorAOldindex, baseSeriesDimension, out float rightCursorAOldindexValue)) {
							rightCursorBOldIndexMode = Series1Index.GetIndex(new CursorDataPointValues(baseSeriesDimension, rightCursorAOldindexValue - delta), out rightCursorBOldIndex);
						} else {
							rightCursorBOldIndexMode = IndexMode.OutOfRange;
						}
						// When that value is not in the series, B right's index falls back to the
						// last point in full-spectrum mode or to 0 otherwise.
						if (rightCursorBOldIndexMode == IndexMode.OutOfRange) {
							rightCursorBOldIndex = isSeriesFullSpectrum ? Series1Index.PointCount - 1 : 0;
							rightCursorAOldIndexMode = IndexMode.BetweenTwoPoints;
						}
					} else if ((rightCursorBOldIndexMode == IndexMode.OutOfRange) && (rightCursorAOldIndexMode != IndexMode.OutOfRange)) {
						// If only A right still finds its value, B right goes to the last point or
						// index 0, and A right is set at B's value plus the old gap, falling back
						// to the last point.
						rightCursorBOldIndex = isSeriesFullSpectrum ? Series1Index.PointCount - 1 : 0;
						rightCursorBOldIndexMode = IndexMode.BetweenTwoPoints;
						var delta = aRightCurrentCursorPositionFloat - bRightCurrentCursorPositionFloat;
						if (Series1Index.GetValue<float>(rightCursorBOldIndex, baseSeriesDimension, out float rightCursorBOldIndexValue)) {
							rightCursorAOldIndexMode = Series1Index.GetIndex(new CursorDataPointValues(baseSeriesDimension, rightCursorBOldIndexValue + delta), out rightCursorAOldindex);
						} else {
							rightCursorAOldIndexMode = IndexMode.OutOfRange;
						}
						if (rightCursorAOldIndexMode == IndexMode.OutOfRange) {
							rightCursorAOldindex = Series1Index.PointCount - 1;
							rightCursorAOldIndexMode = IndexMode.BetweenTwoPoints;
						}
					}
				}
			}

			// Handlers are detached so that these moves don't trigger mirror synchronisation one
			// cursor at a time; the moves also pass false for every flag.
			UnregisterInternalCursorEvents();

			// A lost B right goes to the end of a non-empty series; on an empty series it is
			// hidden if it was visible.
			if (rightCursorBOldIndexMode == IndexMode.OutOfRange) {
				if (Series1Index.PointCount > 0) {
					SingleDataCursorBRight.MoveToEnd();
				} else if (SingleDataCursorBRight.IndexMode != IndexMode.OutOfRange) {
					SingleDataCursorBRight.SetOutOfRange(false);
				}
			} else {
				SingleDataCursorBRight.MoveToIndex(rightCursorBOldIndex, false, false, false);
			}
			if (rightCursorAOldIndexMode == IndexMode.OutOfRange) {
				if (Series1Index.PointCount > 0) {
					// In full-spectrum mode, a lost A right goes to the middle-right index only
					// when that index exists and is reachable; otherwise it stays where it is.
					if (isSeriesFullSpectrum) {
						if (GetMiddleRightIndex(Series1Index, out double middleRightIndex)) {
							// Moving the A right dataCursor at the middle of the spectrum.
							if (SingleDataCursorARight.CanMoveToIndex(middleRightIndex)) {
								SingleDataCursorARight.MoveToIndex(middleRightIndex, false, false, false);
							}
						}
					} else {
						// In this case, the right cursor is hidden. So moving to beginning is the most correct hiding method.
						SingleDataCursorARight.MoveToBeginning();
					}
				} else if (SingleDataCursorARight.IndexMode != IndexMode.OutOfRange) {
					SingleDataCursorARight.SetOutOfRange(false);
				}
			} else {
				SingleDataCursorARight.MoveToIndex(rightCursorAOldindex, false, false, false);
			}

			// Left cursors that were in range keep their index. Only those that were out of range
			// are reset: A left to the beginning, and B left mirrored from the new A right.
			if (isSeriesFullSpectrum) {
				// Find the place that make sense for left Cursors.
				if (leftCursorAOldIndexMode == IndexMode.OutOfRange) {
					if (Series1Index.PointCount > 0) {
						// In this case, the left cursors are not visible. So moving to beginning is the most correct hiding method.
						SingleDataCursorALeft.MoveToBeginning();
					} else if (SingleDataCursorALeft.IndexMode != IndexMode.OutOfRange) {
						SingleDataCursorALeft.SetOutOfRange(false);
					}
				}

				if (leftCursorBOldIndexMode == IndexMode.OutOfRange) {
					if (Series1Index.PointCount > 0) {
						SynchronizeBLeftCursor(Series1Index[Owner.BaseDimensionType], false, false, false);
					} else if (SingleDataCursorBLeft.IndexMode != IndexMode.OutOfRange) {
						SingleDataCursorBLeft.SetOutOfRange(false);
					}
				}
			}

			// Handlers are attached again, then one notification, without propagation or smart
			// loader, reports the new positions.
			RegisterInternalCursorEvents();
			NotifyPositionChanged(false, false);
		}

		/// <summary>
		/// Same placement as in MoveToInitialPositions: 1.5 times the index of value 0, valid only
		/// strictly inside the series. Otherwise it returns false with 0, so a zero at index 0
		/// gives false. The lookup uses Series1Index while the dimension and count come from
		/// series; all callers pass Series1Index.
		/// </summary>
		private bool GetMiddleRightIndex(ISeries1Index series, out double middleRightIndex) {
			var re = false;
			middleRightIndex = 0;
			var dimensionBaseDimension = series[Owner.BaseDimensionType];
			var result = Series1Index.GetIndex(new CursorDataPointValues(dimensionBaseDimension, 0f), out var middlePositionSeries);
			if (result != IndexMode.OutOfRange && middlePositionSeries > 0 && middlePositionSeries < series.PointCount - 1) {
				// Half of the height of one cursor
				var halfCursorHeight = middlePositionSeries / 2;
				// y position where we put the axes
				middleRightIndex = middlePositionSeries + halfCursorHeight;
				re = true;
			}

			return re;
		}

		/// <summary>
		/// Updates the "B Left" cursor according to the position of the "A Right" cursor.
		/// </summary>
		/// <param name="dimension">Base dimension</param>
		/// <param name="propagateSync">propagate the cursor's position to the remote display</param>
		/// <param name="useCursorSmartLoader">settings flag for the remote display on how to handle the cursor's position</param>
		private void SynchronizeBLeftCursor(ISeriesDimension dimension, bool updateDataCursorReferenceDimension = true, bool propagateSync = true, bool useCursorSmartLoader = true) {
			// Positions Left increases with the negative Values (the left represent the positive time).
			if (Series1Index.GetValue(SingleDataCursorARight.Index, dimension, out float cursorValue)) {
				// B left's index comes from the negated value of A right, so A right at 2.0 puts B
				// left at the index of -2.0. If either lookup fails, B left stays where it was.
				if (Series1Index.GetIndex(new CursorDataPointValues(dimension, cursorValue * -1), out double cursorIndex) != IndexMode.OutOfRange) {
					SingleDataCursorBLeft.MoveToIndex(cursorIndex, updateDataCursorReferenceDimension, propagateSync,useCursorSmartLoader);
				}
			}
		}

		/// <summary>
		/// On the left side the main role goes to the cursor that comes second by
		/// DataCursorAIsBeforeDataCursorB and the delta role to the first; on the right side it is
		/// the other way round.
		/// </summary>
		private SingleDataCursor1Index GetSingleDataCursorMainLeft(ISeries1Index series) {
			return DualDataCursorA.DataCursorAIsBeforeDataCursorB(series) ? DualDataCursorA.SingleDataCursorB : DualDataCursorA.SingleDataCursorA;
		}

		private SingleDataCursor1Index GetSingleDataCursorDeltaLeft(ISeries1Index series) {
			return DualDataCursorA.DataCursorAIsBeforeDataCursorB(series) ? DualDataCursorA.SingleDataCursorA : DualDataCursorA.SingleDataCursorB;
		}

		private SingleDataCursor1Index GetSingleDataCursorMainRight(ISeries1Index series) {
			return DualDataCursorB.DataCursorAIsBeforeDataCursorB(series) ? DualDataCursorB.SingleDataCursorA : DualDataCursorB.SingleDataCursorB;
		}

		private SingleDataCursor1Index GetSingleDataCursorDeltaRight(ISeries1Index series) {
			return DualDataCursorB.DataCursorAIsBeforeDataCursorB(series) ? DualDataCursorB.SingleDataCursorB : DualDataCursorB.SingleDataCursorA;
		}

		#endregion
	}
}
