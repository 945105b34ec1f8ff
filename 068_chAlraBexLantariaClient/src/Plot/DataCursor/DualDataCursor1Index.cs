/*
 * Keeps two cursors, A and B, on one index-addressed series and keeps them usable when the series
 * or the owner's list of series changes. The constructor places A at the beginning and B at the
 * end of the range and subscribes to the series' SeriesModified event. SetSeries moves that
 * subscription before it repositions both cursors. CheckSeries switches to another series from the
 * owner when the current one is gone, hidden or empty, and OnSeriesModified relocates A and B by
 * their reference-dimension values while trying to keep their span. Ordering questions, such as
 * which cursor is the main one, are settled by DataCursorAIsBeforeDataCursorB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
    public class DualDataCursor1Index : DualDataCursor
    {
        public override IDataSeries Series => m_series;

        /// <summary>
        /// The cast succeeds because the constructor hands SingleDataCursor1Index instances to the
        /// base class for both cursors.
        /// </summary>
        public SingleDataCursor1Index SingleDataCursorA
        {
            get
            {
                return (SingleDataCursor1Index) m_singleDataCursorA;
            }
        }

        public SingleDataCursor1Index SingleDataCursorB
        {
            get
            {
                return (SingleDataCursor1Index) m_singleDataCursorB;
            }
        }

        /// <summary>
        /// A and B are built on the same owner and series, so both start on one series.
        /// </summary>
        public DualDataCursor1Index(IDataCursorOwner1BaseDimension owner, ISeries1Index series) : base(owner, new SingleDataCursor1Index(owner, series), new SingleDataCursor1Index(owner, series))
        {
            if (series == null)
            {
                throw new ArgumentNullException("series");
            }
            m_series = series;
            m_owner = owner;
            // A starts at the beginning of the range and B at the end, so a new dual cursor spans
            // from one end to the other.
            SingleDataCursorA.MoveToBeginningOfRange();
            SingleDataCursorB.MoveToEndOfRange();
            // Subscribes only after m_series is set, since RegisterSeriesEvents does nothing while
            // it is null.
            RegisterSeriesEvents();
        }

        /// <summary>
        /// Accepts 0 through PointCount - 1 inclusive. With 10 points, 9.0 passes and 9.5 fails,
        /// and with no points the upper bound is -1, so every index fails. The Move methods below
        /// use the single cursors' own check instead of this one.
        /// </summary>
        public bool CanMoveToIndex(double index)
        {
            return index >= 0.0 && index <= m_series.PointCount - 1.0;
        }

        public void SetSeries(ISeries1Index series, double indexA, double indexB, bool propagateSync, bool useCursorSmartLoader)
        {
            if (series == null)
            {
                throw new ArgumentNullException("series");
            }
            // Selecting the current series again is a no-op: no cursor moves and no notification
            // is raised.
            if (series.Equals(m_series))
            {
                return;
            }
            // The old series is kept so that NotifySeriesChanged can report it after both cursors
            // have moved.
            ISeries1Index series2 = m_series;
            // The handler moves to the new series before the cursors are set, so later
            // SeriesModified events from the old series no longer reach OnSeriesModified.
            UnregisterSeriesEvents();
            m_series = series;
            RegisterSeriesEvents();
            SingleDataCursorA.SetSeries(m_series, indexA, propagateSync, useCursorSmartLoader);
            SingleDataCursorB.SetSeries(m_series, indexB, propagateSync, useCursorSmartLoader);
            NotifySeriesChanged(series2, propagateSync);
        }

        /// <summary>
        /// Integer overload with no defaults; OnSeriesModified calls it with literal and computed
        /// int indices. When cursor A rejects the index, it throws InvalidOperationException and
        /// leaves A unmoved.
        /// </summary>
        public void MoveAToIndex(int index, bool updateDataCursorReferenceDimension, bool propagateSync, bool useCursorSmartLoader)
        {
            if (!SingleDataCursorA.CanMoveToIndex(index))
            {
                throw new InvalidOperationException("Impossibile spostare il punto A dell'oggetto DualDataCursor in quanto non valido!");
            }
            SingleDataCursorA.MoveToIndex(index, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
        }

        /// <summary>
        /// Same as the A overload, checked against and applied to cursor B.
        /// </summary>
        public void MoveBToIndex(int index, bool updateDataCursorReferenceDimension, bool propagateSync, bool useCursorSmartLoader)
        {
            if (!SingleDataCursorB.CanMoveToIndex(index))
            {
                throw new InvalidOperationException("Impossibile spostare il punto B dell'oggetto DualDataCursor in quanto non valido!");
            }
            SingleDataCursorB.MoveToIndex(index, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
        }

        /// <summary>
        /// Fractional overload, so a cursor can sit between two points. The defaults request a
        /// reference-dimension update, sync propagation and the smart loader. Validity is judged by
        /// cursor A's own CanMoveToIndex.
        /// </summary>
        public virtual void MoveAToIndex(double index, bool updateDataCursorReferenceDimension = true, bool propagateSync = true, bool useCursorSmartLoader = true)
        {
            if (!SingleDataCursorA.CanMoveToIndex(index))
            {
                throw new InvalidOperationException("Impossibile spostare il punto A dell'oggetto DualDataCursor in quanto non valido!");
            }
            SingleDataCursorA.MoveToIndex(index, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
        }

        public virtual void MoveBToIndex(double index, bool updateDataCursorReferenceDimension = true, bool propagateSync = true, bool useCursorSmartLoader = true)
        {
            if (!SingleDataCursorB.CanMoveToIndex(index))
            {
                throw new InvalidOperationException("Impossibile spostare il punto B dell'oggetto DualDataCursor in quanto non valido!");
            }
            SingleDataCursorB.MoveToIndex(index, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
        }

        public double GetIndexAForSeries(ISeries1Index series, out IndexMode indexMode)
        {
            return SingleDataCursorA.GetIndexForSeries(series, out indexMode);
        }

        public double GetIndexBForSeries(ISeries1Index series, out IndexMode indexMode)
        {
            return SingleDataCursorB.GetIndexForSeries(series, out indexMode);
        }

        /// <summary>
        /// Main is whichever cursor lies earlier in the series' base dimension. When A is not
        /// strictly before B, which includes equal positions and a series without that dimension, B
        /// is taken.
        /// </summary>
        public double GetIndexMainForSeries(ISeries1Index series, out IndexMode indexMode)
        {
            SingleDataCursor1Index single = DataCursorAIsBeforeDataCursorB(series) ? SingleDataCursorA : SingleDataCursorB;
            return single.GetIndexForSeries(series, out indexMode);
        }

        /// <summary>
        /// Delta is the opposite choice to GetIndexMainForSeries, so for the same cursor positions
        /// the two name different cursors.
        /// </summary>
        public double GetIndexDeltaForSeries(ISeries1Index series, out IndexMode indexMode)
        {
            SingleDataCursor1Index single = DataCursorAIsBeforeDataCursorB(series) ? SingleDataCursorB : SingleDataCursorA;
            return single.GetIndexForSeries(series, out indexMode);
        }

        public override void CheckSeries(bool propagateSync, bool useCursorSmartLoader)
        {
            // Only the owner's series that are ISeries1Index are candidates, and their list order
            // decides which one replaces the current series.
            List<ISeries1Index> list = Owner.DataCursorSeries.OfType<ISeries1Index>().ToList<ISeries1Index>();
            int num = list.IndexOf(m_series);
            ISeries1Index series;
            IndexMode indexMode;
            if (num == -1)
            {
                // The current series is no longer offered by the owner, so the first visible
                // series with data is taken. If there is none, the first entry is taken; an empty
                // list leaves the cursors where they are.
                if (list.Count == 0)
                {
                    return;
                }
                series = (list.FirstOrDefault((ISeries1Index s) => s.HasData && s.Visible) ?? list[0]);
            }
            else
            {
                // A current series that is still listed, visible and has data is kept unchanged.
                if (m_series.Visible && m_series.HasData)
                {
                    return;
                }
                // Without this guard the search below would never end, since it stops only on a
                // visible series with data.
                if (!list.Any((ISeries1Index s) => s.Visible && s.HasData))
                {
                    return;
                }
                // Walks forward from the current position and wraps from the last entry to 0. With
                // 3 entries and the current one at 2, entry 0 is checked first.
                do
                {
                    num = ((num == list.Count - 1) ? 0 : (num + 1));
                }
                while (!list[num].Visible || !list[num].HasData);
                series = list[num];
            }
            IndexMode indexMode2;
            // Both positions are converted into the new series before the switch. A cursor whose
            // mode comes back as OnDataPoint is put at index 0 instead of at the computed value.
            double indexAForSeries = GetIndexAForSeries(series, out indexMode2);
            double indexBForSeries = GetIndexBForSeries(series, out indexMode);
            SetSeries(series, (indexMode2 == IndexMode.OnDataPoint) ? 0.0 : indexAForSeries, (indexMode == IndexMode.OnDataPoint) ? 0.0 : indexBForSeries, propagateSync, useCursorSmartLoader);
        }

        public override bool CheckRangeValidity()
        {
            // The range counts as valid only when neither cursor's mode is OnDataPoint.
            return IndexModeA != IndexMode.OnDataPoint && IndexModeB != IndexMode.OnDataPoint;
        }

        public override bool IsSeriesSupported(IDataSeries series)
        {
            return series is ISeries1Index;
        }

        public override void Dispose()
        {
            // Base disposal runs first, and then the handler is removed from the current series.
            base.Dispose();
            UnregisterSeriesEvents();
        }

        /// <summary>
        /// Compares the two cursors by their values in the series' dimension of the owner's
        /// BaseDimensionType rather than by index, so it can be asked about a series other than the
        /// one the cursors sit on.
        /// </summary>
        public bool DataCursorAIsBeforeDataCursorB(ISeries1Index series)
        {
            ISeriesDimension seriesDimension = series[Owner.BaseDimensionType];
            if (seriesDimension == null)
            {
                // A series lacking that dimension gives false, which makes B the main cursor.
                return false;
            }
            CursorDataPointValues cursorDataPointValues;
            // A cursor's current values are reused only when their reference dimension has the
            // same type; otherwise values for that type are requested from the cursor.
            if (SingleDataCursorA.CurrentCursorDataPointValues == null || !SingleDataCursorA.CurrentCursorDataPointValues.ReferenceDimension.DimensionType.Equals(seriesDimension.DimensionType))
            {
                cursorDataPointValues = SingleDataCursorA.GetCurrentCursorDataPointValuesForDimensionType(seriesDimension.DimensionType);
            }
            else
            {
                cursorDataPointValues = SingleDataCursorA.CurrentCursorDataPointValues;
            }
            CursorDataPointValues cursorDataPointValues2;
            if (SingleDataCursorB.CurrentCursorDataPointValues == null || !SingleDataCursorB.CurrentCursorDataPointValues.ReferenceDimension.DimensionType.Equals(seriesDimension.DimensionType))
            {
                cursorDataPointValues2 = SingleDataCursorB.GetCurrentCursorDataPointValuesForDimensionType(seriesDimension.DimensionType);
            }
            else
            {
                cursorDataPointValues2 = SingleDataCursorB.CurrentCursorDataPointValues;
            }
            // A cursor with values counts as before one without values, and when both lack values
            // the result is false.
            if (cursorDataPointValues == null)
            {
                return false;
            }
            if (cursorDataPointValues2 == null)
            {
                return true;
            }
            bool result;
            // The comparison is strict, so equal values give false. Values are unboxed as float or
            // DateTime according to the dimension's ValuesType, so the stored objects must be of
            // that type.
            switch (seriesDimension.ValuesType)
            {
                case SeriesDimensionValuesType.Float:
                    result = ((float)cursorDataPointValues.CursorValueForReferenceDimension < (float)cursorDataPointValues2.CursorValueForReferenceDimension);
                    break;
                case SeriesDimensionValuesType.DateTime:
                    result = ((DateTime)cursorDataPointValues.CursorValueForReferenceDimension < (DateTime)cursorDataPointValues2.CursorValueForReferenceDimension);
                    break;
                default:
                    // Any other values type throws ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException();
            }
            return result;
        }

        /// <summary>
        /// Both helpers tolerate a null m_series.
        /// </summary>
        private void RegisterSeriesEvents()
        {
            if (m_series != null)
            {
                m_series.SeriesModified += OnSeriesModified;
            }
        }

        private void UnregisterSeriesEvents()
        {
            if (m_series != null)
            {
                m_series.SeriesModified -= OnSeriesModified;
            }
        }

        /// <summary>
        /// Runs when the current series changes its data. It picks the series to show and computes
        /// new indices for A and B. It then either switches series through SetSeries or moves both
        /// cursors on the current series and raises one position notification.
        /// </summary>
        protected virtual void OnSeriesModified(object sender, EventArgs args)
        {
            // NaN and OnDataPoint mark an index that is not yet found; later steps replace them or
            // fall back to fixed positions.
            double num = double.NaN;
            double num2 = double.NaN;
            IndexMode indexMode = IndexMode.OnDataPoint;
            IndexMode indexMode2 = IndexMode.OnDataPoint;
            ISeries1Index series = m_series;
            // An emptied series is replaced by the first other owner series that has points. If
            // none exists, the empty series stays and both cursors fall through to the fallbacks
            // below.
            if (m_series.PointCount == 0)
            {
                ISeries1Index series2 = (from s in Owner.DataCursorSeries.OfType<ISeries1Index>()
                                    where !s.Equals(m_series) && s.PointCount > 0
                                    select s).FirstOrDefault<ISeries1Index>();
                if (series2 != null)
                {
                    series = series2;
                }
            }
            else
            {
                // Otherwise each cursor's current index is kept as a starting guess when its mode
                // is not OnDataPoint.
                if (m_singleDataCursorA.IndexMode != IndexMode.OnDataPoint)
                {
                    num = m_singleDataCursorA.Index;
                    indexMode = m_singleDataCursorA.IndexMode;
                }
                if (m_singleDataCursorB.IndexMode != IndexMode.OnDataPoint)
                {
                    num2 = m_singleDataCursorB.Index;
                    indexMode2 = m_singleDataCursorB.IndexMode;
                }
            }
            // When both cursors carry reference values and the target series has points, both are
            // located again by value, which overrides the indices kept above.
            if (SingleDataCursorA.CurrentCursorDataPointValues != null && SingleDataCursorB.CurrentCursorDataPointValues != null && series.PointCount > 0)
            {
                ISeriesDimension seriesDimension = series[Owner.BaseDimensionType];
                if (seriesDimension != null)
                {
                    switch (seriesDimension.ValuesType)
                    {
                        case SeriesDimensionValuesType.Float:
                            if (SingleDataCursorA.CurrentCursorDataPointValues.CursorValueForReferenceDimension is float && SingleDataCursorB.CurrentCursorDataPointValues.CursorValueForReferenceDimension is float)
                            {
                                indexMode = series.GetIndex(SingleDataCursorA.CurrentCursorDataPointValues, out num);
                                indexMode2 = series.GetIndex(SingleDataCursorB.CurrentCursorDataPointValues, out num2);
                                // Only A was found, so B is pinned to the last point and A is
                                // placed the original B-minus-A span before it. With A at 2.0, B
                                // at 5.0 and a last point valued 4.0, A is looked up at 1.0. If
                                // that lookup fails, A falls back to index 0.
                                if (indexMode != IndexMode.OnDataPoint && indexMode2 == IndexMode.OnDataPoint)
                                {
                                    num2 = series.PointCount - 1.0;
                                    indexMode2 = IndexMode.BetweenTwoPoints;
                                    // The span comes from the cursors' old values, taken before
                                    // any cursor moves.
                                    float num3 = (float)SingleDataCursorB.CurrentCursorDataPointValues.CursorValueForReferenceDimension - (float)SingleDataCursorA.CurrentCursorDataPointValues.CursorValueForReferenceDimension;
                                    float num4;
                                    indexMode = (series.GetValue(num2, seriesDimension, out num4) ? series.GetIndex(new CursorDataPointValues(seriesDimension, num4 - num3), out num) : IndexMode.OnDataPoint);
                                    if (indexMode == IndexMode.OnDataPoint)
                                    {
                                        num = 0.0;
                                        indexMode2 = IndexMode.BetweenTwoPoints;
                                    }
                                }
                                else if (indexMode == IndexMode.OnDataPoint && indexMode2 != IndexMode.OnDataPoint)
                                {
                                    // Only B was found, so A is pinned to index 0 and B is placed
                                    // the original span after the first point's value. If that
                                    // fails, B falls back to the last index.
                                    num = 0.0;
                                    indexMode = IndexMode.BetweenTwoPoints;
                                    float num5 = (float)SingleDataCursorB.CurrentCursorDataPointValues.CursorValueForReferenceDimension - (float)SingleDataCursorA.CurrentCursorDataPointValues.CursorValueForReferenceDimension;
                                    float num6;
                                    indexMode2 = (series.GetValue(num, seriesDimension, out num6) ? series.GetIndex(new CursorDataPointValues(seriesDimension, num6 + num5), out num2) : IndexMode.OnDataPoint);
                                    if (indexMode2 == IndexMode.OnDataPoint)
                                    {
                                        num2 = series.PointCount - 1.0;
                                        indexMode2 = IndexMode.BetweenTwoPoints;
                                    }
                                }
                            }
                            break;
                        case SeriesDimensionValuesType.DateTime:
                            // The same relocation is done for DateTime dimensions, with the span
                            // held as a TimeSpan.
                            if (SingleDataCursorA.CurrentCursorDataPointValues.CursorValueForReferenceDimension is DateTime && SingleDataCursorB.CurrentCursorDataPointValues.CursorValueForReferenceDimension is DateTime)
                            {
                                indexMode = series.GetIndex(SingleDataCursorA.CurrentCursorDataPointValues, out num);
                                indexMode2 = series.GetIndex(SingleDataCursorB.CurrentCursorDataPointValues, out num2);
                                if (indexMode != IndexMode.OnDataPoint && indexMode2 == IndexMode.OnDataPoint)
                                {
                                    num2 = series.PointCount - 1.0;
                                    indexMode2 = IndexMode.BetweenTwoPoints;
                                    TimeSpan timeSpan = (DateTime)SingleDataCursorB.CurrentCursorDataPointValues.CursorValueForReferenceDimension - (DateTime)SingleDataCursorA.CurrentCursorDataPointValues.CursorValueForReferenceDimension;
                                    DateTime dateTime;
                                    indexMode = (series.GetValue(num2, seriesDimension, out dateTime) ? series.GetIndex(new CursorDataPointValues(seriesDimension, dateTime - timeSpan), out num) : IndexMode.OnDataPoint);
                                    if (indexMode == IndexMode.OnDataPoint)
                                    {
                                        num = 0.0;
                                        indexMode2 = IndexMode.BetweenTwoPoints;
                                    }
                                }
                                else if (indexMode == IndexMode.OnDataPoint && indexMode2 != IndexMode.OnDataPoint)
                                {
                                    num = 0.0;
                                    indexMode = IndexMode.BetweenTwoPoints;
                                    TimeSpan timeSpan2 = (DateTime)SingleDataCursorB.CurrentCursorDataPointValues.CursorValueForReferenceDimension - (DateTime)SingleDataCursorA.CurrentCursorDataPointValues.CursorValueForReferenceDimension;
                                    DateTime dateTime2;
                                    indexMode2 = (series.GetValue(num, seriesDimension, out dateTime2) ? series.GetIndex(new CursorDataPointValues(seriesDimension, dateTime2 + timeSpan2), out num2) : IndexMode.OnDataPoint);
                                    if (indexMode2 == IndexMode.OnDataPoint)
                                    {
                                        num2 = series.PointCount - 1.0;
                                        indexMode2 = IndexMode.BetweenTwoPoints;
                                    }
                                }
                            }
                            break;
                        default:
                            // Reached only when both cursors have values and the dimension exists,
                            // so other value types do not throw while a cursor lacks values.
                            throw new NotSupportedException("Il tipo di dato " + seriesDimension.ValuesType + " non è supportato!");
                    }
                }
            }
            // On a series switch, an unresolved A goes to 0 and an unresolved B to the last point,
            // and sync and smart loading are turned off for this move.
            if (series != m_series)
            {
                SetSeries(series, (indexMode == IndexMode.OnDataPoint) ? 0.0 : num, (indexMode2 == IndexMode.OnDataPoint) ? (series.PointCount - 1.0) : num2, false, false);
                return;
            }
            // Internal cursor events are unregistered while A and B move, and a single
            // NotifyPositionChanged without sync is raised after both are placed.
            UnregisterInternalCursorEvents();
            // Without a usable index, A goes to the first point. If the series or its data
            // limitation has no points, SetOutOfRange(false) is called instead, but only when A's
            // mode is not already OnDataPoint.
            if (indexMode == IndexMode.OnDataPoint)
            {
                ISeries1IndexDataLimitation dataLimitationForSeries = m_owner.GetDataLimitationForSeries(m_series);
                if (m_series.PointCount > 0 && (dataLimitationForSeries == null || dataLimitationForSeries.PointCount > 0))
                {
                    MoveAToIndex(0, false, false, false);
                }
                else if (m_singleDataCursorA.IndexMode != IndexMode.OnDataPoint)
                {
                    m_singleDataCursorA.SetOutOfRange(false);
                }
            }
            else
            {
                // A found index goes through MoveAToIndex, which throws when cursor A rejects it.
                MoveAToIndex(num, false, false, false);
            }
            if (indexMode2 == IndexMode.OnDataPoint)
            {
                if (m_series.PointCount > 0)
                {
                    ISeries1IndexDataLimitation dataLimitationForSeries2 = m_owner.GetDataLimitationForSeries(m_series);
                    // A data limitation with no points leads to SetOutOfRange(false) on B instead
                    // of a move.
                    if (dataLimitationForSeries2 != null && dataLimitationForSeries2.PointCount <= 0)
                    {
                        if (m_singleDataCursorB.IndexMode != IndexMode.OnDataPoint)
                        {
                            m_singleDataCursorB.SetOutOfRange(false);
                        }
                    }
                    else if (dataLimitationForSeries2 != null && m_series.PointCount >= dataLimitationForSeries2.PointCount)
                    {
                        // B stops at the last point the limitation allows. With 100 points and a
                        // limitation of 40 this gives index 39, and with 30 points and the same
                        // limitation the next branch gives 29.
                        MoveBToIndex(dataLimitationForSeries2.PointCount - 1, false, false, false);
                    }
                    else
                    {
                        MoveBToIndex(m_series.PointCount - 1, false, false, false);
                    }
                }
                else if (m_singleDataCursorB.IndexMode != IndexMode.OnDataPoint)
                {
                    m_singleDataCursorB.SetOutOfRange(false);
                }
            }
            else
            {
                // A found index for B goes through MoveBToIndex, which throws when cursor B
                // rejects it.
                MoveBToIndex(num2, false, false, false);
            }
            RegisterInternalCursorEvents();
            NotifyPositionChanged(false, false);
        }

        /// <summary>
        /// The current series. SeriesModified is subscribed on this instance only, and SetSeries
        /// replaces it together with the subscription.
        /// </summary>
        private ISeries1Index m_series;

        /// <summary>
        /// Kept for GetDataLimitationForSeries, which decides where OnSeriesModified may put
        /// cursors it could not place by value.
        /// </summary>
        private readonly IDataCursorOwner1BaseDimension m_owner;
    }
}
