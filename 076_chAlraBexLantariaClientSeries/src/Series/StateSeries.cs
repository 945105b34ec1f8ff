/*
 * Builds a time-ordered point series from the state items of one entity, with three parallel
 * dimensions: time, amplitude (each state's numeric value) and elapsed time. The constructor loads
 * the items already in the collection, keeping only those that match the entity and the time-range
 * filters, and then subscribes to the collection's add, remove, update and clear events; Dispose
 * removes those subscriptions. Each item gives a begin point and, once it is closed, an end point.
 * Each point is keyed by StateInfoKey in a SortedList, and a key's sorted position is also the
 * index used in the time, amplitude and elapsed-time lists, so the four stay aligned. Reads hold
 * the read lock, changes hold the write lock, and change notifications are raised after the lock
 * is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Client.Series.SeriesDimensions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Series.Series
{
    public class StateSeries : Series1IndexBase, IElapsedTimeSeries
    {
        /// <summary>
        /// Constant values returned unchanged by SeriesLoad and SeriesOverhead.
        /// </summary>
        private const int SERIES_LOAD = 1;
        private const int SERIES_OVERHEAD = 10;
        private readonly ILantariaStateEntity _stateEntity;
        private readonly StateItemCollection _stateItemCollection;
        private readonly SeriesDimensionState _amplitudeDimensionState;
        /// <summary>
        /// Earliest begin among the time-range filters, captured once at construction and null when
        /// there are none; it is the zero point of elapsed time.
        /// </summary>
        private readonly DateTime? _timeBeginFromFilterDescriptors;

        /// <summary>
        /// Ordered by time, and at equal times end points come before begin points; a key's
        /// position here is the index of the same point in the three value lists below.
        /// </summary>
        private readonly SortedList<StateInfoKey, ILantariaStateItem> _stateInfos = new SortedList<StateInfoKey, ILantariaStateItem>();
        private readonly List<DateTime> _timeValues = new List<DateTime>();
        private readonly List<float> _amplitudeValues = new List<float>();
        /// <summary>
        /// Not readonly because UpdateElapsedTimeValues replaces the whole list, while the other
        /// lists are changed in place.
        /// </summary>
        private List<float> _elapsedTimeValues = new List<float>();


        public StateSeries(ILantariaStateEntity stateEntity,
                           ISeriesDataIdentifier dataIdentifier,
                           ISeriesDataProvider dataProvider,
                           StateItemCollection stateItemCollection)
            : base(stateEntity, dataIdentifier, dataProvider, stateItemCollection)
        {
            _stateEntity = stateEntity;
            _stateItemCollection = stateItemCollection;

            var timeRangeFilters = dataIdentifier.FiltersDescriptors.FilterDescriptors.OfType<TimeRangeSeriesDataFilterDescriptor>();
            // The minimum over all filters is taken, e.g. filters beginning at 10:00 and 09:30
            // give 09:30; the value does not change later, even through UpdateDataIdentifier.
            _timeBeginFromFilterDescriptors = timeRangeFilters.Any() ? timeRangeFilters.Min(d => d.BeginTimestamp) : null;

            // The dimensions must exist before AddStates runs, because AddStateInfo reads the
            // ElapsedTime dimension and GetAmplitude reads _amplitudeDimensionState.
            SeriesDimensions.Add(SeriesDimensionType.Time, new SeriesDimensionDateTime(SeriesDimensionType.Time, this));
            SeriesDimensions.Add(SeriesDimensionType.ElapsedTime,
                                 new SeriesDimensionFloat(SeriesDimensionType.ElapsedTime, this, PhysicalQuantities.ElapsedTime, PhysicalQuantities.ElapsedTime.DefaultUnit, null));

            _amplitudeDimensionState = new SeriesDimensionState(SeriesDimensionType.Amplitude, this, _stateEntity.Definition);
            SeriesDimensions.Add(SeriesDimensionType.Amplitude, _amplitudeDimensionState);

            // The current items are loaded before the events are registered, so the initial
            // content does not arrive through ItemsAdded.
            AddStates(stateItemCollection.StateItems);
            RegisterStateItemsCollectionEvents();
        }

        #region Properties

        /// <filterpriority>1</filterpriority>
        public override DataCategory Category
        {
            get { return DataCategory.Unknow; }
        }

        /// <filterpriority>1</filterpriority>
        public override DataType DataType
        {
            get { return DataType.State; }
        }

        /// <filterpriority>1</filterpriority>
        public override string Name
        {
            get { return _stateEntity.Name; }
        }

        /// <filterpriority>1</filterpriority>
        public override SeriesDimensionType BaseDimensionType
        {
            get { return SeriesDimensionType.Time; }
        }

        /// <filterpriority>1</filterpriority>
        public override bool HasData
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    // Counts points, not items: a closed item has two entries here.
                    return _stateInfos.Any();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <filterpriority>1</filterpriority>
        public override double SeriesLoad
        {
            get { return SERIES_LOAD; }
        }

        /// <filterpriority>1</filterpriority>
        public override double SeriesOverhead
        {
            get { return SERIES_OVERHEAD; }
        }

        /// <filterpriority>1</filterpriority>
        public override LantariaQuality GlobalQuality
        {
            get { return LantariaQuality.Good; }
        }

        /// <filterpriority>1</filterpriority>
        public override int PointCount
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return _timeValues.Count;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <filterpriority>1</filterpriority>
        public override TimeRange TimeRange
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    // Because the list follows key order, its first and last entries are the
                    // earliest and latest timestamps.
                    return _timeValues.Any() ? new TimeRange(_timeValues.First(), _timeValues.Last()) : null;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        /// <filterpriority>1</filterpriority>
        public override ISeriesConfiguration SeriesConfiguration
        {
            get { return null; }
        }

        #endregion

        public override void Dispose()
        {
            // Detaches from the collection first, so its events no longer reach a disposed series.
            UnregisterStateItemCollectionEvents();
            base.Dispose();
        }

        /// <filterpriority>1</filterpriority>
        public override bool TryGetAmplitude(int index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, _amplitudeValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        protected override bool TryGetTime(double index, out DateTime value)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetValueFromIndex(index, _timeValues, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <filterpriority>1</filterpriority>
        public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    return SeriesHelper.GetIndexFromArray((float) cursorDataPointValues.CursorValueForReferenceDimension, _amplitudeValues, out index, false);
                }
                if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    // The timestamps are projected to ticks, and a new array is built on each
                    // call, so that the lookup can search numbers.
                    return SeriesHelper.GetIndexFromArray(((DateTime) cursorDataPointValues.CursorValueForReferenceDimension).Ticks, _timeValues.Select(t => t.Ticks).ToArray(), out index, false);
                }
                if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
                {
                    return SeriesHelper.GetIndexFromArray((float) cursorDataPointValues.CursorValueForReferenceDimension, _elapsedTimeValues, out index, false);
                }
                // Dimensions other than amplitude, time and elapsed time are rejected.
                throw new NotSupportedException("Getting index from dimension '" + cursorDataPointValues.ReferenceDimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <filterpriority>1</filterpriority>
        public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
        {
            Lock.EnterReadLock();
            try
            {
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    float floatValue;
                    bool result = SeriesHelper.GetValueFromIndex(index, _amplitudeValues, out floatValue);
                    // The value is unboxed through object, so T must be exactly float for this
                    // dimension; asking for double, for example, throws InvalidCastException.
                    value = (T) (object) floatValue;
                    return result;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    DateTime timeValue;
                    // Time goes through TryGetTime, which reads the same _timeValues list.
                    bool result = TryGetTime(index, out timeValue);
                    value = (T) (object) timeValue;
                    return result;
                }

                if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
                {
                    float floatValue;
                    bool result = SeriesHelper.GetValueFromIndex(index, _elapsedTimeValues, out floatValue);
                    value = (T) (object) floatValue;
                    return result;
                }
                throw new NotSupportedException("Getting values from dimension '" + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <filterpriority>1</filterpriority>
        public override T[] GetValues<T>(ISeriesDimension dimension)
        {
            Lock.EnterReadLock();
            try
            {
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    // Each call returns a new array copied from the list, so callers never hold
                    // the live list.
                    return _amplitudeValues.Select(v => (T) (object) v).ToArray();
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    return _timeValues.Select(v => (T) (object) v).ToArray();
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
                {
                    return _elapsedTimeValues.Select(v => (T) (object) v).ToArray();
                }
                throw new NotSupportedException("Getting values from dimension '" + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <filterpriority>1</filterpriority>
        public bool TryGetBeginningOfElapsedTime(out DateTime elapsedTimeBegin)
        {
            // Returns the begin captured in the constructor; when there were no time-range filters
            // it reports false, and every elapsed value is then 0.
            if (_timeBeginFromFilterDescriptors.HasValue)
            {
                elapsedTimeBegin = _timeBeginFromFilterDescriptors.Value;
                return true;
            }
            elapsedTimeBegin = default(DateTime);
            return false;
        }

        /// <filterpriority>1</filterpriority>
        public override LantariaQuality GetQuality(double index)
        {
            return LantariaQuality.Good;
        }

        /// <filterpriority>1</filterpriority>
        public override IEnumerable<string> GetQualityErrors(double index)
        {
            return Enumerable.Empty<string>();
        }

        /// <filterpriority>1</filterpriority>
        public override int GetQualityCount(LantariaQuality quality)
        {
            // Every point counts as Good, so only Good returns the point count and every other
            // quality returns 0.
            return quality == LantariaQuality.Good ? _timeValues.Count : 0;
        }

        /// <filterpriority>1</filterpriority>
        public override IEnumerable<string> GetQualityErrors()
        {
            return Enumerable.Empty<string>();
        }

        /// <filterpriority>1</filterpriority>
        public override bool GetDecibelValue<T>(double index, ISeriesDimension dimension, out T decibelValue)
        {
            // Decibel values are not offered for state series; this and the three members below
            // always throw.
            throw new NotSupportedException();
        }

        /// <filterpriority>1</filterpriority>
        public override T[] GetDecibelValues<T>(ISeriesDimension dimension)
        {
            throw new NotSupportedException();
        }

        /// <filterpriority>1</filterpriority>
        public override bool GetDecibelFsdValue(double index, ISeriesDimension dimension, out float decibelFsdValue)
        {
            throw new NotSupportedException();
        }

        /// <filterpriority>1</filterpriority>
        public override float[] GetDecibelFsdValues(ISeriesDimension dimension)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This and the four handlers below share HandleSeriesDimensionFloatChanged, which only
        /// reacts when the elapsed-time dimension changed.
        /// </summary>
        public override void HandleSeriesDimensionFloatUnitChanged(ISeriesDimensionFloat dimension)
        {
            HandleSeriesDimensionFloatChanged(dimension);
        }

        public override void HandleSeriesDimensionFloatRectifierChanged(ISeriesDimensionFloat dimension)
        {
            HandleSeriesDimensionFloatChanged(dimension);
        }

        public override void HandleSeriesDimensionFloatAngleConventionChanged(ISeriesDimensionFloat dimension)
        {
            HandleSeriesDimensionFloatChanged(dimension);
        }

        public override void HandleSeriesDimensionFloatUseDecibelsAutoReferenceLevelChanged(ISeriesDimensionFloat dimension)
        {
            HandleSeriesDimensionFloatChanged(dimension);
        }

        public override void HandleSeriesDimensionFloatDecibelsManualReferenceLevelChanged(ISeriesDimensionFloat dimension)
        {
            HandleSeriesDimensionFloatChanged(dimension);
        }

        /// <filterpriority>1</filterpriority>
        public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
        {
            Lock.EnterReadLock();
            try
            {
                // This guard is needed because Min, Max, First and Last throw
                // InvalidOperationException on an empty list.
                if (_stateInfos.Count == 0)
                {
                    minValue = default(T);
                    maxValue = default(T);
                    return false;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                {
                    // Amplitudes follow the order of time, not of value, so a full Min/Max scan is
                    // needed here, while the time and elapsed lists can use their ends.
                    minValue = (T) (object) _amplitudeValues.Min();
                    maxValue = (T) (object) _amplitudeValues.Max();
                    return true;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
                {
                    minValue = (T) (object) _timeValues.First();
                    maxValue = (T) (object) _timeValues.Last();
                    return true;
                }
                if (dimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
                {
                    // Taken from the list ends, in the same order as the sorted time values they
                    // are computed from.
                    minValue = (T) (object) _elapsedTimeValues.First();
                    maxValue = (T) (object) _elapsedTimeValues.Last();
                    return true;
                }
                throw new NotSupportedException("Getting value range from dimension '" + dimension.DimensionType.Name);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <filterpriority>1</filterpriority>
        public override float[] GetFsdValues(ISeriesDimension dimension)
        {
            // FSD values are not offered for state series; this and the two members below always
            // throw.
            throw new NotSupportedException();
        }

        /// <filterpriority>1</filterpriority>
        public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
        {
            throw new NotSupportedException();
        }

        /// <filterpriority>1</filterpriority>
        public override bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            throw new NotSupportedException();
        }

        public override void UpdateDataIdentifier(ISeriesDataIdentifier seriesDataIdentifier)
        {
            // Only the identifier is replaced; stored points and the captured elapsed-time begin
            // are not recomputed.
            DataIdentifier = seriesDataIdentifier;
        }

        /// <summary>
        /// Register the events of the collection of state items.
        /// </summary>
        private void RegisterStateItemsCollectionEvents()
        {
            // Each handler added here is removed by UnregisterStateItemCollectionEvents, which
            // Dispose calls.
            _stateItemCollection.ItemsAdded += OnStateItemCollectionItemsAdded;
            _stateItemCollection.ItemsRemoved += OnStateItemCollectionItemsRemoved;
            _stateItemCollection.ItemsUpdated += OnStateItemCollectionItemsUpdated;
            _stateItemCollection.ItemsCleared += OnStateItemCollectionItemsCleared;
        }

        /// <summary>
        /// Unregister the events of the collection of state items.
        /// </summary>
        private void UnregisterStateItemCollectionEvents()
        {
            _stateItemCollection.ItemsAdded -= OnStateItemCollectionItemsAdded;
            _stateItemCollection.ItemsRemoved -= OnStateItemCollectionItemsRemoved;
            _stateItemCollection.ItemsUpdated -= OnStateItemCollectionItemsUpdated;
            _stateItemCollection.ItemsCleared -= OnStateItemCollectionItemsCleared;
        }

        /// <summary>
        /// Filter the given state items.
        /// Only items with correct entity Identifier and in range will be returned.
        /// </summary>
        private IEnumerable<ILantariaStateItem> FilterStateItems(IEnumerable<ILantariaStateItem> stateItems)
        {
            // Filters lazily; callers enumerate the result more than once, and each enumeration
            // re-runs the identifier and range checks.
            return stateItems.Where(i => _stateEntity.Identifier.Equals(i.EntityIdentifier, true) && IsInRange(i));
        }

        private bool IsInRange(ILantariaStateItem stateItem)
        {
            var filterDescriptors = GetTimeRangeSeriesDataFilterDescriptors();
            // With no filters every item passes. Otherwise an item passes if, for any filter, it
            // starts at or before the filter begin and is open or ends at or after that begin, or
            // it starts at or before the filter end and is open or ends after the filter begin.
            // With a filter of 10:00–12:00, an item from 11:00 to 11:30 passes through the second
            // branch, while one from 08:00 to 09:00 fails both.
            return !filterDescriptors.Any() || filterDescriptors.Any(d => stateItem.TimeStampBegin <= d.BeginTimestamp && (!stateItem.IsClosed || stateItem.TimeStampEnd >= d.BeginTimestamp) ||
                                                                         (stateItem.TimeStampBegin <= d.EndTimestamp && (!stateItem.IsClosed || stateItem.TimeStampEnd > d.BeginTimestamp)));
        }
        
        private void UpdateElapsedTimeValues()
        {
            DateTime startTime;
            // Rebuilds the whole list from _timeValues, so it stays one entry per point.
            if (TryGetBeginningOfElapsedTime(out startTime))
            {
                var elapsedTimeDimension = (SeriesDimensionFloat) SeriesDimensions[SeriesDimensionType.ElapsedTime];
                // Each value is the seconds from the start, passed through ConvertValue for the
                // dimension's current settings; for a start of 09:30 and a point at 09:31:30 the
                // input is 90.
                _elapsedTimeValues = _timeValues.Select(timeValue => elapsedTimeDimension.ConvertValue((float) (timeValue - startTime).TotalSeconds, null)).ToList();
            }
            else
            {
                // Without a begin, zeros are filled in, one per point, so index lookups into the
                // list keep working.
                _elapsedTimeValues = Enumerable.Repeat(0f, _stateInfos.Count).ToList();
            }
        }

        private void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
        {
            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                UpdateElapsedTimeValues();
            }
        }

        private float GetAmplitude(ILantariaStateValue stateValue)
        {
            // Converts the state value into a number through the state definition held by the
            // amplitude dimension.
            return _amplitudeDimensionState.StateDefinition.GetStateNumericValue(stateValue);
        }

        /// <summary>
        /// Add new states to existing ones.
        /// </summary>
        /// <param name="stateItems">New state items.</param>
        private void AddStates(IEnumerable<ILantariaStateItem> stateItems)
        {
            var itemsToAdd = FilterStateItems(stateItems);
            // When nothing passes the filter, neither the lock is taken nor any notification
            // raised.
            if (!itemsToAdd.Any())
            {
                return;
            }

            // Each recorded index is the position of a point at the moment it was inserted.
            var addedStates = new List<int>();
            Lock.EnterWriteLock();
            try
            {
                foreach (ILantariaStateItem stateItem in itemsToAdd)
                {
                    // A begin point is always added; the end point only exists once the item is
                    // closed, and an item that closes later gets it through
                    // OnStateItemCollectionItemsUpdated.
                    AddStateInfo(stateItem, true, addedStates);
                    if (stateItem.IsClosed)
                    {
                        AddStateInfo(stateItem, false, addedStates);
                    }
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            // Listeners are notified only after the write lock has been released.
            NotifyPointsChanged(addedStates.Select(index => new KeyValuePair<OperationType, int>(OperationType.Add, index)));
            NotifySeriesModified();
        }


        private void AddStateInfo(ILantariaStateItem stateItem, bool isBeginningOfState, ICollection<int> indexes)
        {
            // The timestamp is clamped to the filter ranges, and the key is built from the clamped
            // value.
            DateTime timestamp = GetTimestamp(stateItem, isBeginningOfState);

            var key = new StateInfoKey(timestamp, isBeginningOfState);
            // A key that already exists is skipped. With a filter beginning at 10:00, items
            // beginning at 08:00 and 09:00 both clamp to 10:00, so only the first becomes a begin
            // point.
            if (!_stateInfos.ContainsKey(key))
            {
                _stateInfos.Add(key, stateItem);

                // After Add, IndexOfKey gives the sorted position; inserting at that same index in
                // every list keeps all four aligned.
                int index = _stateInfos.IndexOfKey(key);
                indexes.Add(index);

                _timeValues.Insert(index, timestamp);
                _amplitudeValues.Insert(index, GetAmplitude(stateItem.StateValue));

                DateTime elapsedTimeBegin;
                // The same elapsed-time calculation as UpdateElapsedTimeValues, done for one
                // point.
                if (TryGetBeginningOfElapsedTime(out elapsedTimeBegin))
                {
                    var elapsedTimeDimension = (SeriesDimensionFloat) SeriesDimensions[SeriesDimensionType.ElapsedTime];
                    _elapsedTimeValues.Insert(index, elapsedTimeDimension.ConvertValue((float) (timestamp - elapsedTimeBegin).TotalSeconds, null));
                }
                else
                {
                    _elapsedTimeValues.Insert(index, 0);
                }
            }
        }

        private void RemoveStateInfo(StateInfoKey stateInfoKey, ICollection<int> indexes)
        {
            // IndexOfKey returns -1 for a missing key, in which case nothing is removed or
            // reported.
            int index = _stateInfos.IndexOfKey(stateInfoKey);
            if (index > -1)
            {
                indexes.Add(index);
                // The same index is removed from all four lists so that they stay aligned.
                _stateInfos.RemoveAt(index);
                _timeValues.RemoveAt(index);
                _amplitudeValues.RemoveAt(index);
                _elapsedTimeValues.RemoveAt(index);
            }
        }

        private DateTime GetTimestamp(ILantariaStateItem stateItem, bool isBeginningOfState)
        {
            // With filters, begins are raised to the earliest filter begin and ends lowered to the
            // latest filter end. With filters of 10:00–12:00 and 14:00–16:00, an item from 09:00
            // to 17:00 gives 10:00 and 16:00; without filters the raw timestamps are used.
            var filterDescriptors = GetTimeRangeSeriesDataFilterDescriptors();

            if (filterDescriptors.Any())
            {
                if (isBeginningOfState)
                {
                    DateTime globalBegin = filterDescriptors.Min(d => d.BeginTimestamp);
                    return stateItem.TimeStampBegin < globalBegin ? globalBegin : stateItem.TimeStampBegin;
                }
                DateTime globalEnd = filterDescriptors.Max(d => d.EndTimestamp);
                return stateItem.TimeStampEnd > globalEnd ? globalEnd : stateItem.TimeStampEnd;
            }
            
            return isBeginningOfState ? stateItem.TimeStampBegin : stateItem.TimeStampEnd;
        }

        private void OnStateItemCollectionItemsAdded(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
        {
            AddStates(args.Items);
        }

        private void OnStateItemCollectionItemsRemoved(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
        {
            // Keys are rebuilt through GetTimestamp, so they match the ones used when the points
            // were added as long as the filters return the same bounds.
            var updatedStates = FilterStateItems(args.Items);
            if (!updatedStates.Any())
            {
                return;
            }

            var removedIndexes = new List<int>();

            Lock.EnterWriteLock();
            try
            {
                // Items are handled from the latest begin to the earliest, and for each item the
                // end point before the begin point; reported indexes are the positions at the
                // moment of each removal.
                foreach (ILantariaStateItem stateItem in updatedStates.OrderByDescending(stateItem => stateItem.TimeStampBegin))
                {
                    // An item that was still open has no end point, so this lookup misses and is
                    // skipped.
                    RemoveStateInfo(new StateInfoKey(GetTimestamp(stateItem, false), false), removedIndexes);
                    RemoveStateInfo(new StateInfoKey(GetTimestamp(stateItem, true), true), removedIndexes);
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            NotifyPointsChanged(removedIndexes.Select(index => new KeyValuePair<OperationType, int>(OperationType.Remove, index)));
            NotifySeriesModified();
        }

        private void OnStateItemCollectionItemsCleared(StateItemCollection sender, EventArgs args)
        {
            // Every list is emptied under a single write lock, and one all-removed notification
            // follows instead of per-index events.
            Lock.EnterWriteLock();
            try
            {
                _stateInfos.Clear();
                _stateInfos.Clear();
                _timeValues.Clear();
                _amplitudeValues.Clear();
                _elapsedTimeValues.Clear();
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            NotifyAllPointsRemoved();
            NotifySeriesModified();
        }

        private void OnStateItemCollectionItemsUpdated(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
        {
            // For an update only the end point of items that are now closed is added; begin points
            // already exist.
            var updatedStates = FilterStateItems(args.Items);
            if (!updatedStates.Any())
            {
                return;
            }

            var addedIndexes = new List<int>();

            Lock.EnterWriteLock();
            try
            {
                foreach (ILantariaStateItem stateItem in updatedStates)
                {
                    if (stateItem.IsClosed)
                    {
                        // AddStateInfo skips existing keys, so repeated updates of an already
                        // closed item add nothing and raise only empty point notifications.
                        AddStateInfo(stateItem, false, addedIndexes);
                    }
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }

            NotifyPointsChanged(addedIndexes.Select(index => new KeyValuePair<OperationType, int>(OperationType.Add, index)));
            NotifySeriesModified();
        }

        #region Nested type: StateInfoKey

        /// <summary>
        /// This class acts as the key for the state infos.
        /// </summary>
        private class StateInfoKey : IComparable<StateInfoKey>, IEquatable<StateInfoKey>
        {
            private readonly bool _isBeginningOfState;
            private readonly DateTime _timeStamp;

            public StateInfoKey(DateTime timestamp, bool isBeginningOfState)
            {
                _isBeginningOfState = isBeginningOfState;
                _timeStamp = timestamp;
            }

            #region IComparable<StateInfoKey> Members

            /// <summary>
            /// Compares the key to another one.
            /// </summary>
            /// <param name="other">The other key to compare.</param>
            /// <returns>-1, 0 and 1 for smaller, equal and greater.</returns>
            public int CompareTo(StateInfoKey other)
            {
                // At equal timestamps an end point sorts before a begin point, e.g. if A ends at
                // 10:00 and B begins at 10:00, A's end point gets the lower index.
                if (other._timeStamp == _timeStamp)
                {
                    if (_isBeginningOfState != other._isBeginningOfState)
                    {
                        return _isBeginningOfState ? 1 : -1;
                    }
                    // Same time and same kind compare as equal, which is what the ContainsKey
                    // guard in AddStateInfo relies on to avoid duplicate keys.
                    return 0;
                }
                return _timeStamp.CompareTo(other._timeStamp);
            }

            #endregion

            #region IEquatable<StateInfoKey> Members

            public bool Equals(StateInfoKey other)
            {
                // Equality uses the same two fields as CompareTo, so it agrees with the sorted
                // order.
                return other != null && other._timeStamp.Equals(_timeStamp) && other._isBeginningOfState == _isBeginningOfState;
            }

            #endregion

            /// <filterpriority>2</filterpriority>
            public override bool Equals(object obj)
            {
                return obj is StateInfoKey && Equals((StateInfoKey) obj);
            }

            /// <filterpriority>2</filterpriority>
            public override int GetHashCode()
            {
                // Combines both fields so that the hash agrees with Equals.
                return _timeStamp.GetHashCode() ^ _isBeginningOfState.GetHashCode();
            }
        }

        #endregion
    }
}
