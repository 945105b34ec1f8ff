/*
 * A data cursor made of two single cursors, A and B. Their own position and smart-loader events
 * are passed on as this cursor's PositionChanged. Incoming sync is split by dimension type into a
 * DateTime or float form; dual arguments drive A with the primary value and B with the secondary,
 * while single arguments move only A. Outgoing sync pairs A's and B's values in the owner's sync
 * dimension. The constructor subscribes to both sub-cursors, and Dispose removes those
 * subscriptions.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
    public abstract class DualDataCursor : DataCursor
    {
        /// <summary>
        /// Both sub-cursors are non-null after construction and have this cursor as their
        /// ParentCursor.
        /// </summary>
        protected SingleDataCursor m_singleDataCursorA;
        protected SingleDataCursor m_singleDataCursorB;

        public override DataCursorType DataCursorType
        {
            get
            {
                return Plot.DataCursor.DataCursorType.DualDataCursor;
            }
        }
        public SingleDataCursor SingleDataCursorA { get { return m_singleDataCursorA; } }
        public SingleDataCursor SingleDataCursorB { get { return m_singleDataCursorB; } }
        public bool CanMoveToPreviousIndexA { get { return m_singleDataCursorA.CanMoveToPreviousIndex; } }
        public bool CanMoveToPreviousIndexB { get { return m_singleDataCursorB.CanMoveToPreviousIndex; } }
        public bool CanMoveToNextIndexA { get { return m_singleDataCursorA.CanMoveToNextIndex; } }
        public bool CanMoveToNextIndexB { get { return m_singleDataCursorB.CanMoveToNextIndex; } }
        public double IndexA
        {
            get
            {
                // Only OutOfRange is rejected; any other mode returns the sub-cursor's index.
                if (m_singleDataCursorA.IndexMode == IndexMode.OutOfRange)
                {
                    throw new InvalidOperationException("IndexMode must be either Index or IndexMiddle. You should call HasIndex property check before accessing this property.");
                }
                return m_singleDataCursorA.Index;
            }
        }

        public double IndexB
        {
            get
            {
                // Same rule as IndexA, applied to cursor B.
                if (m_singleDataCursorB.IndexMode == IndexMode.OutOfRange)
                {
                    throw new InvalidOperationException("IndexMode must be either Index or IndexMiddle. You should call HasIndex property check before accessing this property.");
                }
                return m_singleDataCursorB.Index;
            }
        }
        public IndexMode IndexModeA { get { return m_singleDataCursorA.IndexMode; } }
        public IndexMode IndexModeB { get { return m_singleDataCursorB.IndexMode; } }

        protected DualDataCursor(IDataCursorOwner owner, SingleDataCursor singleDataCursorA, SingleDataCursor singleDataCursorB)
            : base(owner)
        {
            if (singleDataCursorA == null) { throw new ArgumentNullException("singleDataCursorA"); }
            if (singleDataCursorB == null) { throw new ArgumentNullException("singleDataCursorB"); }

            m_singleDataCursorA = singleDataCursorA;
            m_singleDataCursorB = singleDataCursorB;

            // Each sub-cursor is linked back to this dual cursor before its events are wired.
            m_singleDataCursorA.ParentCursor = this;
            m_singleDataCursorB.ParentCursor = this;

            // The sub-cursors hold references to this instance through these handlers until
            // Dispose removes them.
            RegisterInternalCursorEvents();
        }

        public override void HandleSyncCursorPositionChanged(CursorSyncEventArgs cursorSyncEventArgs, bool isLiveData)
        {
            // The dimension type decides the generic form expected: Time needs DateTime arguments
            // and every other type needs float. A mismatch throws NotSupportedException.
            if (cursorSyncEventArgs.SeriesDimensionType.Equals(SeriesDimensionType.Time))
            {
                var cursorSyncEventArgsOfTypeTime = cursorSyncEventArgs as CursorSyncEventArgs<DateTime>;
                if (cursorSyncEventArgsOfTypeTime == null)
                {
                    throw new NotSupportedException("SeriesDimensionType is different from cursorSyncEventArgs time type");
                }
                HandleSyncSingleCursorPositionChanged(cursorSyncEventArgsOfTypeTime, isLiveData);
            }
            else
            {
                var cursorSyncEventArgsOfTypeFloat = cursorSyncEventArgs as CursorSyncEventArgs<float>;
                if (cursorSyncEventArgsOfTypeFloat == null)
                {
                    throw new NotSupportedException("SeriesDimensionType is different from cursorSyncEventArgs time type");
                }
                HandleSyncSingleCursorPositionChanged(cursorSyncEventArgsOfTypeFloat, isLiveData);
            }
        }

        public int MoveToPreviousIndexA()
        {
            if (!m_singleDataCursorA.CanMoveToPreviousIndex)
            {
                throw new InvalidOperationException("CanSwitchToPreviousPointOfInterest is not true");
            }

            var previousIndex = m_singleDataCursorA.MoveToPreviousIndex();

            // The default flags are used here, so sync is propagated and the smart loader is
            // requested.
            NotifyPositionChanged();

            return previousIndex;
        }

        public int MoveToPreviousIndexB()
        {
            if (!m_singleDataCursorB.CanMoveToPreviousIndex)
            {
                throw new InvalidOperationException("CanSwitchToPreviousPointOfInterest is not true");
            }

            var previousIndex = m_singleDataCursorB.MoveToPreviousIndex();

            NotifyPositionChanged();

            return previousIndex;
        }

        public int MoveToNextIndexA()
        {
            if (!m_singleDataCursorA.CanMoveToNextIndex)
            {
                throw new InvalidOperationException("CanSwitchToNextPointOfInterest is not true");
            }

            var newIndex = m_singleDataCursorA.MoveToNextIndex();

            NotifyPositionChanged();

            return newIndex;
        }

        public int MoveToNextIndexB()
        {
            if (!m_singleDataCursorB.CanMoveToNextIndex)
            {
                throw new InvalidOperationException("CanSwitchToNextPointOfInterest is not true");
            }

            var newIndex = m_singleDataCursorB.MoveToNextIndex();

            NotifyPositionChanged();

            return newIndex;
        }

        public override void Dispose()
        {
            base.Dispose();

            // The base Dispose is empty, so the order does not matter; unsubscribing stops events
            // from the sub-cursors from being passed on.
            UnregisterInternalCursorEvents();
        }

        public override CursorSyncEventArgs GetCursorSyncInfo(bool propagateSync, bool useCursorSmartLoader)
        {
            // Both sub-cursors report values in the owner's sync dimension. If either has none,
            // null is returned and no dual arguments are built.
            var cursorDataPointValuesA = SingleDataCursorA.GetCurrentCursorDataPointValuesForDimensionType(Owner.CursorSyncSeriesDimensionType);
            var cursorDataPointValuesB = SingleDataCursorB.GetCurrentCursorDataPointValuesForDimensionType(Owner.CursorSyncSeriesDimensionType);
            if (cursorDataPointValuesA == null || cursorDataPointValuesB == null)
            {
                return null;
            }
            else
            {
                // Values are cast to DateTime for Time and to float otherwise, so each
                // sub-cursor's reference value must be of that type or the cast throws. A's value
                // is passed before B's.
                if (Owner.CursorSyncSeriesDimensionType.Equals(SeriesDimensionType.Time))
                {
                    return new DualCursorSyncEventArgs<DateTime>(propagateSync, useCursorSmartLoader, Owner.CursorSyncSeriesDimensionType, (DateTime)cursorDataPointValuesA.CursorValueForReferenceDimension, (DateTime)cursorDataPointValuesB.CursorValueForReferenceDimension);
                }
                return new DualCursorSyncEventArgs<float>(propagateSync, useCursorSmartLoader, Owner.CursorSyncSeriesDimensionType, (float)cursorDataPointValuesA.CursorValueForReferenceDimension, (float)cursorDataPointValuesB.CursorValueForReferenceDimension);
            }
        }

        public override bool ShouldUpdateDataCursorSmartLoaderConstraints(CursorSyncEventArgs lastCursorSyncEventArgs, double nbItemsInNoUpdateRange)
        {
            // Fewer than two timestamps always asks for an update, and more than two throws.
            var cursorTimestamps = lastCursorSyncEventArgs.Timestamps.ToArray();
            if (cursorTimestamps.Length < 2)
            {
                return true;
            }
            if(cursorTimestamps.Length > 2)
            {
                throw new NotSupportedException("Dual data cursor sync args should contains two time stamps");
            }

            // The first timestamp is tested against A and the second against B, then the other way
            // round. An update is needed only if at least one direct test and at least one crossed
            // test succeed. Example: A is in its area for t0 but A fails for t1 and B fails for
            // t0, so the result is false.
            var cursorInUpdateAreaA = SingleDataCursorA.IsCursorInUpdateArea(cursorTimestamps[0], nbItemsInNoUpdateRange);
            var cursorInUpdateAreaB = SingleDataCursorB.IsCursorInUpdateArea(cursorTimestamps[1], nbItemsInNoUpdateRange);
            var cursorAForBAndViceVersaInUpdateAreaA = SingleDataCursorA.IsCursorInUpdateArea(cursorTimestamps[1], nbItemsInNoUpdateRange);
            var cursorAForBAndViceVersaInUpdateAreaB = SingleDataCursorB.IsCursorInUpdateArea(cursorTimestamps[0], nbItemsInNoUpdateRange);

            return (cursorInUpdateAreaA || cursorInUpdateAreaB)
                && (cursorAForBAndViceVersaInUpdateAreaA || cursorAForBAndViceVersaInUpdateAreaB);
        }

        protected void RegisterInternalCursorEvents()
        {
            if (m_singleDataCursorA != null)
            {
                m_singleDataCursorA.PositionChanged += OnInternalCursorPositionChanged;
                // Constraint changes use the same handler, so listeners of this cursor receive
                // them as PositionChanged and not as CursorSmartLoaderConstraintsChanged.
                m_singleDataCursorA.CursorSmartLoaderConstraintsChanged += OnInternalCursorPositionChanged;
            }

            if (m_singleDataCursorB != null)
            {
                m_singleDataCursorB.PositionChanged += OnInternalCursorPositionChanged;
                m_singleDataCursorB.CursorSmartLoaderConstraintsChanged += OnInternalCursorPositionChanged;
            }
        }

        protected void UnregisterInternalCursorEvents()
        {
            // This must remove exactly the four subscriptions that RegisterInternalCursorEvents
            // adds.
            if (m_singleDataCursorA != null)
            {
                m_singleDataCursorA.PositionChanged -= OnInternalCursorPositionChanged;
                m_singleDataCursorA.CursorSmartLoaderConstraintsChanged -= OnInternalCursorPositionChanged;
            }

            if (m_singleDataCursorB != null)
            {
                m_singleDataCursorB.PositionChanged -= OnInternalCursorPositionChanged;
                m_singleDataCursorB.CursorSmartLoaderConstraintsChanged -= OnInternalCursorPositionChanged;
            }
        }

        private void HandleSyncSingleCursorPositionChanged<T>(CursorSyncEventArgs<T> cursorSyncEventArgs, bool isLiveData) where T : struct
        {
            // Dual arguments become two single-index arguments that keep the propagate and
            // smart-loader flags: CursorValue goes to A and SecondaryCursorValue to B.
            if (cursorSyncEventArgs is DualCursorSyncEventArgs<T>)
            {
                var dualCursorSyncEventArgs = (DualCursorSyncEventArgs<T>)cursorSyncEventArgs;
                var cursorSyncValue = dualCursorSyncEventArgs.CursorValue;
                var secondaryCursorSyncValue = dualCursorSyncEventArgs.SecondaryCursorValue;

                var cursorSyncEventArgsA = new SingleCursorSync1IndexEventArgs<T>(dualCursorSyncEventArgs.PropagateSync, dualCursorSyncEventArgs.UseCursorSmartLoader, cursorSyncEventArgs.SeriesDimensionType, cursorSyncValue, false);
                var cursorSyncEventArgsB = new SingleCursorSync1IndexEventArgs<T>(dualCursorSyncEventArgs.PropagateSync, dualCursorSyncEventArgs.UseCursorSmartLoader, cursorSyncEventArgs.SeriesDimensionType, secondaryCursorSyncValue, false);
                SingleDataCursorA.HandleSyncCursorPositionChanged(cursorSyncEventArgsA, isLiveData);
                SingleDataCursorB.HandleSyncCursorPositionChanged(cursorSyncEventArgsB, isLiveData);
            }
            else if(cursorSyncEventArgs != null) //CursorSyncEventArgs
            {
                // Plain single arguments move only A, and B keeps its position.
                SingleDataCursorA.HandleSyncCursorPositionChanged(cursorSyncEventArgs, isLiveData);
            }
            else
            {
                throw new NotSupportedException("Should not be in that case");
            }
        }

        private void OnInternalCursorPositionChanged(object sender, CursorSyncEventArgs cursorSyncEventArgs)
        {
            // Events from any other sender are ignored.
            if (sender == m_singleDataCursorA || sender == m_singleDataCursorB)
            {
                if (cursorSyncEventArgs != null)
                {
                    NotifyPositionChanged(cursorSyncEventArgs.PropagateSync, cursorSyncEventArgs.UseCursorSmartLoader);
                }
                else
                {
                    // Null arguments from a sub-cursor fall back to the default flags, both true.
                    NotifyPositionChanged();
                }
            }
        }
    }
}
