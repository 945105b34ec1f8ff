using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Holds the measured points of single channels and of channel pairs. A pair (dual channel)
    /// only gets a point where both of its channels have a point with exactly the same timestamp.
    /// Every add, remove or update is reported as an index change so that views can mirror the
    /// sorted lists one step at a time.
    /// </summary>
    public class CorrelationSeriesDataManager : IDisposable
    {
        #region Fields

        /// <summary>
        /// Recursion is required. Public getters take a read lock and then call helpers such as
        /// GetTimestampsAsTicks that take it again. IncrementQuality and DecrementQuality enter the
        /// write lock while the caller already holds it. BeginReadOperation also lets a caller wrap
        /// several getters in one outer read lock.
        /// </summary>
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Keyed by the single-channel identifier. The pairing code looks channels up with X and Y
        /// identifier instances built from a pair's ids and filter descriptors, so those must match
        /// the keys used at registration.
        /// </summary>
        private readonly Dictionary<DataEntitySeriesDataIdentifier, SingleChannelInfo> _singleChannelInfoDictionary;
        /// <summary>
        /// The sorted pair lists stored here hold references to the same CorrelatedSeriesValue
        /// objects that the single channels own, not copies.
        /// </summary>
        private readonly Dictionary<CorrelationSeriesDataIdentifier, DualChannelInfo> _dualChannelInfoDictionary;

        /// <summary>
        /// Built from _qualityFilterDefinition each time the definition is replaced. Every add,
        /// remove and update passes items through it, so it has to be set before any items arrive.
        /// </summary>
        private LantariaDataItemQualityFilter _dataItemQualityFilter;
        private SeriesQualityFilterDefinition _qualityFilterDefinition;

        /// <summary>
        /// Serialises whole correlation batches: the index updates and the events that report them.
        /// Index changes from two sources then cannot interleave before listeners see them. _lock
        /// guards the data itself and is taken inside this lock, never the other way round.
        /// </summary>
        private readonly object _correlationLock = new object();

        #endregion

        #region Construction

        public CorrelationSeriesDataManager()
        {
            _singleChannelInfoDictionary = new Dictionary<DataEntitySeriesDataIdentifier, SingleChannelInfo>();
            _dualChannelInfoDictionary = new Dictionary<CorrelationSeriesDataIdentifier, DualChannelInfo>();
        }

        #endregion

        #region Operations
        public event EventHandler<CorrelationSeriesDataManager, MultipleOrderedItemsEventsArgs<KeyValuePair<DataEntitySeriesDataIdentifier, Int32>>> SingleChannelIndexesChanged;
        public event EventHandler<CorrelationSeriesDataManager, MultipleOrderedItemsEventsArgs<KeyValuePair<CorrelationSeriesDataIdentifier, Int32>>> DualChannelIndexesChanged;
        public event EventHandler<CorrelationSeriesDataManager, DataEntitySeriesDataIdentifierEventArgs> AllSingleChannelPointsRemoved;
        public event EventHandler<CorrelationSeriesDataManager, CorrelationSeriesDataIdentifierEventArgs> AllDualChannelPointsRemoved;
        public event EventHandler CorrelatedDataModified;

        /// <summary>
        /// Setting null or the instance already in use does nothing. Any other value replaces the
        /// filter and moves the change subscription to the new definition. Points already stored
        /// are not refiltered here; that only happens when the definition raises
        /// FilterDefinitionChanged.
        /// </summary>
        public SeriesQualityFilterDefinition QualityFilterDefinition
        {
            get
            {
                _lock.EnterReadLock();
                try
                {
                    return _qualityFilterDefinition;
                }
                finally
                {
                    _lock.ExitReadLock();
                }
            }

            set
            {
                // The upgradeable read lets the no-op cases return without blocking readers. The
                // write lock is entered only when the filter is actually swapped.
                _lock.EnterUpgradeableReadLock();
                try
                {
                    if (value == null || ReferenceEquals(_qualityFilterDefinition, value))
                    {
                        return;
                    }

                    _lock.EnterWriteLock();
                    try
                    {
                        // The old subscription is removed before _qualityFilterDefinition is
                        // overwritten, because the unregister helper detaches from whatever the
                        // field holds at that moment.
                        if (_dataItemQualityFilter != null)
                        {
                            UnregisterQualityFilterDefinitionEvents();
                        }

                        _qualityFilterDefinition = value;
                        _dataItemQualityFilter = new LantariaDataItemQualityFilter(_qualityFilterDefinition);
                        RegisterQualityFilterDefinitionEvents();
                    }
                    finally
                    {
                        _lock.ExitWriteLock();
                    }
                }
                finally
                {
                    _lock.ExitUpgradeableReadLock();
                }
            }
        }

        /// <summary>
        /// First reduces each channel's per-quality counters to one quality, then reduces those
        /// per-channel results to one overall quality. Channels with no points still contribute a
        /// value from their all-zero counters.
        /// </summary>
        public LantariaQuality GlobalQuality
        {
            get
            {
                try
                {
                    _lock.EnterReadLock();

                    var qualities = new List<LantariaQuality>();
                    foreach (Dictionary<LantariaQuality, int> qualityCount in _singleChannelInfoDictionary.Values.Select(v => v.QualityCount))
                    {
                        qualities.Add(LantariaQualityHelper.GetGlobalQuality(qualityCount));
                    }

                    return LantariaQualityHelper.GetGlobalQuality(qualities);
                }
                finally
                {
                    _lock.ExitReadLock();
                }
            }
        }

        #region Class SingleChannelInfo

        /// <summary>
        /// Per-channel state. _unfilteredDataItems keeps every incoming item for this entity,
        /// whether or not it passes the quality filter, so the channel can be rebuilt when the
        /// filter changes. _correlatedValues keeps only the items that passed.
        /// </summary>
        private class SingleChannelInfo : IDisposable
        {
            /// <summary>
            /// This list has its own lock because UnfilteredDataItems is read while the outer lock
            /// is held only for reading. The list must still be guarded against writes coming from
            /// the same class.
            /// </summary>
            private readonly ReaderWriterLockSlim _unfilteredDataItemslock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            /// <summary>
            /// Keyed by timestamp, so at most one item is kept per instant. The Values view is
            /// always in time order.
            /// </summary>
            private readonly SortedList<DateTime, ILantariaDataItem> _unfilteredDataItems = new SortedList<DateTime, ILantariaDataItem>();

            /// <summary>
            /// The position of a timestamp in this sorted list is the point index that is reported
            /// to listeners and used by every index-based getter.
            /// </summary>
            private readonly SortedList<DateTime, CorrelatedSeriesValue> _correlatedValues = new SortedList<DateTime, CorrelatedSeriesValue>();

            /// <summary>
            /// The earliest begin among the time-range filters of this channel. It is the zero
            /// point for elapsed time. It is null when the channel has no time-range filter.
            /// </summary>
            private DateTime? _timeBeginFromFilterDescriptors;

            public ISeriesDataItemCollection DataItemCollection { get; private set; }

            /// <summary>
            /// Returns a copy taken under the list lock, so callers can enumerate it after the lock
            /// is released.
            /// </summary>
            public IEnumerable<ILantariaDataItem> UnfilteredDataItems
            {
                get
                {
                    _unfilteredDataItemslock.EnterReadLock();
                    try
                    {
                        return _unfilteredDataItems.Values.ToArray();
                    }
                    finally
                    {
                        _unfilteredDataItemslock.ExitReadLock();
                    }
                }
            }

            public DataEntitySeriesDataIdentifier SeriesDataIdentifier { get; private set; }

            public ISeriesDimensionFloat AmplitudeDimension { get; private set; }
            public ISeriesDimensionFloat SpeedDimension { get; private set; }
            public ISeriesDimensionFloat ElapsedTimeDimension { get; private set; }

            /// <summary>
            /// Number of stored (filtered) points per quality. It is prefilled with every
            /// LantariaQuality value so that the ++ and -- in Increment/DecrementQuality never hit a
            /// missing key.
            /// </summary>
            public Dictionary<LantariaQuality, int> QualityCount { get; private set; }

            /// <summary>
            /// Both projections copy the list on every call. Callers that index repeatedly should
            /// take the array once.
            /// </summary>
            public IEnumerable<CorrelatedSeriesValue> CorrelatedValues => _correlatedValues.Values.ToArray();

            public IEnumerable<DateTime> CorrelatedTimestamps => _correlatedValues.Keys.ToArray();

            public SingleChannelInfo(ISeriesDataItemCollection dataItemCollection, DataEntitySeriesDataIdentifier seriesDataIdentifier, ISeriesDimensionFloat amplitudeDimension, ISeriesDimensionFloat speedDimension, ISeriesDimensionFloat elapsedTimeDimension)
            {
                DataItemCollection = dataItemCollection;
                SeriesDataIdentifier = seriesDataIdentifier;
                AmplitudeDimension = amplitudeDimension;
                SpeedDimension = speedDimension;
                ElapsedTimeDimension = elapsedTimeDimension;

                QualityCount = new Dictionary<LantariaQuality, int>();
                // Every enum member starts at zero. The set of keys never changes afterwards; only
                // the counts do.
                foreach (LantariaQuality quality in Enum.GetValues(typeof(LantariaQuality)))
                {
                    QualityCount.Add(quality, 0);
                }

                var timeRangeFilters = SeriesDataIdentifier.FiltersDescriptors.FilterDescriptors.OfType<TimeRangeSeriesDataFilterDescriptor>();
                // With filters beginning at 08:00 and 09:30, the elapsed-time origin is 08:00.
                // Without any time-range filter, elapsed time is never computed and stays at its
                // default of 0.
                _timeBeginFromFilterDescriptors = timeRangeFilters.Any() ? timeRangeFilters.Min(d => d.BeginTimestamp) : null;
            }

            public int GetCorrelatedTimestampIndex(DateTime timestamp)
            {
                // Returns -1 when the timestamp is not stored. That is the SortedList contract.
                return _correlatedValues.Keys.IndexOf(timestamp);
            }

            public bool TryGetCorrelatedValue(DateTime timestamp, out CorrelatedSeriesValue correlatedValue)
            {
                return _correlatedValues.TryGetValue(timestamp, out correlatedValue);
            }

            /// <summary>
            /// Returns false when there is no time-range filter. Callers then skip the elapsed-time
            /// computation.
            /// </summary>
            public bool TryGetElapsedTimeBegin(out DateTime elapsedTimeBegin)
            {
                if (_timeBeginFromFilterDescriptors != null)
                {
                    elapsedTimeBegin = _timeBeginFromFilterDescriptors.Value;
                    return true;
                }
                elapsedTimeBegin = default(DateTime);
                return false;
            }

            /// <summary>
            /// SortedList.Add throws ArgumentException on a duplicate timestamp. Each timestamp
            /// must therefore reach this method at most once while it is stored.
            /// </summary>
            public void AddCorrelatedValues(DateTime timestamp, CorrelatedSeriesValue correlatedValue)
            {
                _correlatedValues.Add(timestamp, correlatedValue);
            }

            /// <summary>
            /// The caller must pass an index obtained from GetCorrelatedTimestampIndex for a
            /// timestamp that is present.
            /// </summary>
            public void RemoveCorrelatedValueAtIndex(int index)
            {
                _correlatedValues.RemoveAt(index);
            }

            /// <summary>
            /// Resets stored points, counters and the unfiltered copy together, so the three never
            /// disagree. The unfiltered list is cleared under its own lock because readers may be
            /// copying it.
            /// </summary>
            public void ClearValuesAndQuality()
            {
                _correlatedValues.Clear();

                foreach (LantariaQuality quality in Enum.GetValues(typeof(LantariaQuality)))
                {
                    QualityCount[quality] = 0;
                }

                _unfilteredDataItemslock.EnterWriteLock();
                try
                {
                    _unfilteredDataItems.Clear();
                }
                finally
                {
                    _unfilteredDataItemslock.ExitWriteLock();
                }
            }

            public void AddDataItemsToUnfilteredItems(IEnumerable<ILantariaDataItem> dataItems)
            {
                _unfilteredDataItemslock.EnterWriteLock();
                try
                {
                    // Items that belong to another entity are ignored. For a timestamp that is
                    // already present, the first item received is kept and later ones are dropped.
                    var unfilteredDataItems = dataItems.Where(i => i.Configuration.Id.Equals(SeriesDataIdentifier.Id));

                    foreach (ILantariaDataItem unfilteredDataItem in unfilteredDataItems)
                    {
                        if (!_unfilteredDataItems.ContainsKey(unfilteredDataItem.TimeStamp))
                        {
                            _unfilteredDataItems.Add(unfilteredDataItem.TimeStamp, unfilteredDataItem);
                        }
                    }
                }
                finally
                {
                    _unfilteredDataItemslock.ExitWriteLock();
                }
            }

            public void RemoveDataItemsFromUnfilteredItems(IEnumerable<ILantariaDataItem> dataItems)
            {
                _unfilteredDataItemslock.EnterWriteLock();
                try
                {
                    // Only items of this entity whose timestamp is present are removed. Unknown
                    // items are skipped silently.
                    var unfilteredDataItems = dataItems.Where(i => i.Configuration.Id.Equals(SeriesDataIdentifier.Id) && _unfilteredDataItems.ContainsKey(i.TimeStamp));
                    foreach (ILantariaDataItem unfilteredDataItem in unfilteredDataItems)
                    {
                        _unfilteredDataItems.Remove(unfilteredDataItem.TimeStamp);
                    }
                }
                finally
                {
                    _unfilteredDataItemslock.ExitWriteLock();
                }
            }

            /// <summary>
            /// True when the quality filter has dropped at least one item. For example, 10
            /// unfiltered items against 8 stored points gives true.
            /// </summary>
            public bool IsDataFiltered()
            {
                int nbPointsPresent;
                _unfilteredDataItemslock.EnterReadLock();
                try
                {
                    nbPointsPresent = _unfilteredDataItems.Count();
                }
                finally
                {
                    _unfilteredDataItemslock.ExitReadLock();
                }

                return nbPointsPresent != _correlatedValues.Count;
            }

            public void UpdateValues()
            {
                // Recomputes from each point's data item with the channel's current dimensions.
                // Called after a dimension changes, because converted values are cached per point.
                _correlatedValues.Values.ForEach(v => v.UpdateValue());
            }

            public void UpdateSpeedValues()
            {
                _correlatedValues.Values.ForEach(v => v.UpdateSpeedValue());
            }

            /// <summary>
            /// Without a time-range filter there is no origin, so the existing elapsed-time values
            /// are left as they are.
            /// </summary>
            public void UpdateElapsedTimeValues()
            {
                DateTime elapsedTimeBegin;
                if (TryGetElapsedTimeBegin(out elapsedTimeBegin))
                {
                    _correlatedValues.Values.ForEach(v => v.UpdateElapsedTimeValue(elapsedTimeBegin));
                }
            }

            /// <summary>
            /// Also disposes the item collection this channel was registered with. The caller must
            /// remove its event handlers first.
            /// </summary>
            public void Dispose()
            {
                DataItemCollection.Dispose();
                QualityCount.Clear();
                _correlatedValues.Clear();
            }
        }

        #endregion

        #region Class DualChannelInfo

        /// <summary>
        /// Pairs of X/Y points sorted by their shared timestamp. The index in this list is the
        /// dual-channel point index.
        /// </summary>
        private class DualChannelInfo : IDisposable
        {
            public SortedList<DateTime, CorrelatedSeriesValuePairs> CorrelatedValuePairs { get; private set; }

            public DualChannelInfo()
            {
                CorrelatedValuePairs = new SortedList<DateTime, CorrelatedSeriesValuePairs>();
            }

            public void Dispose()
            {
                CorrelatedValuePairs.Clear();
            }
        }

        #endregion

        #region Class CorrelatedSeriesValue

        /// <summary>
        /// Caches the converted value, the FSD value, the speed and the elapsed time of one data
        /// item. Getters then read stored numbers instead of converting on every call.
        /// </summary>
        private class CorrelatedSeriesValue
        {
            private readonly SingleChannelInfo _singleChannelInfo;
            private ILantariaStaticDataItem _dataItem;

            /// <summary>
            /// Taken from the configuration of the item given at construction and never refreshed.
            /// Later replacements of DataItem reuse these bounds.
            /// </summary>
            private readonly float _minAmplitudeFullDispayValue;
            private readonly float _maxAmplitudeFullDispayValue;

            public float Value { get; private set; }
            public float FsdValue { get; private set; }
            public float Speed { get; private set; }
            public float ElapsedTime { get; private set; }

            public ILantariaStaticDataItem DataItem
            {
                get { return _dataItem; }

                // Replacing the item recomputes every cached value. When Equals reports the same
                // item, the old values are kept.
                set
                {
                    if (Equals(value, _dataItem))
                    {
                        return;
                    }

                    _dataItem = value;
                    UpdateAllValues();
                }
            }

            public CorrelatedSeriesValue(SingleChannelInfo singleChannelInfo, ILantariaStaticDataItem dataItem)
            {
                if (singleChannelInfo == null)
                {
                    throw new ArgumentNullException("singleChannelInfo");
                }
                _singleChannelInfo = singleChannelInfo;

                IStaticDataEntity staticDataEntity = dataItem.Configuration;

                // This needs dataItem to be non-null. Unlike singleChannelInfo, it is not checked
                // before use.
                staticDataEntity.GetMinMaxAmplitudeFullDispayValues
                    (staticDataEntity.MeasuredDataRectifier, out _minAmplitudeFullDispayValue, out _maxAmplitudeFullDispayValue);
                
                // Assigned through the property, not the field, so the cached values are computed
                // once here.
                DataItem = dataItem;
            }

            public void UpdateValue()
            {
                var amplitude = DataItem.GetAmplitude();
                // Value is the amplitude in the channel's display dimension. It depends on the
                // item's rectifier.
                Value = _singleChannelInfo.AmplitudeDimension.ConvertValue(amplitude, DataItem.Configuration.MeasuredDataRectifier);

                // FSD is computed from the raw amplitude against the display bounds, not from the
                // converted Value. A change of amplitude dimension therefore does not alter it.
                FsdValue = SeriesHelper.ComputeFsdValue(amplitude, _minAmplitudeFullDispayValue, _maxAmplitudeFullDispayValue);
            }

            public void UpdateSpeedValue()
            {
                // NaN marks "no speed". Range getters and IsRotationSpeedAvailable rely on that to
                // tell speedless points apart.
                Speed = DataItem.IsSpeedAvailable ? _singleChannelInfo.SpeedDimension.ConvertValue(DataItem.Speed, null) : float.NaN;
            }

            public void UpdateElapsedTimeValue(DateTime elapsedTimeBegin)
            {
                // For a point at 10:02:30 and an origin at 10:00:00 this is 150 seconds. That
                // number is passed to the dimension for conversion.
                var elapsedTime = DataItem.TimeStamp - elapsedTimeBegin;
                ElapsedTime = _singleChannelInfo.ElapsedTimeDimension.ConvertValue((float) elapsedTime.TotalSeconds, null);
            }

            private void UpdateAllValues()
            {
                UpdateValue();
                UpdateSpeedValue();

                DateTime elapsedTimeBegin;
                if (_singleChannelInfo.TryGetElapsedTimeBegin(out elapsedTimeBegin))
                    UpdateElapsedTimeValue(elapsedTimeBegin);
            }
        }

        #endregion

        #region class CorrelatedSeriesValuePair

        /// <summary>
        /// Both sides share this timestamp. Quality and errors are combined from both items each
        /// time they are read, so they follow later item updates.
        /// </summary>
        private class CorrelatedSeriesValuePairs
        {
            public CorrelatedSeriesValue XCorrelatedValue { get; private set; }
            public CorrelatedSeriesValue YCorrelatedValue { get; private set; }

            /// <summary>
            /// The pair takes the combined quality of its two items, as produced by
            /// GetGlobalQuality.
            /// </summary>
            public LantariaQuality Quality => XCorrelatedValue.DataItem.Quality.GetGlobalQuality(YCorrelatedValue.DataItem.Quality);

            public IEnumerable<string> QualityErrors => XCorrelatedValue.DataItem.QualityErrors.Union(YCorrelatedValue.DataItem.QualityErrors).Distinct();

            public CorrelatedSeriesValuePairs(CorrelatedSeriesValue xCorrelatedValue, CorrelatedSeriesValue yCorrelatedValue)
            {
                XCorrelatedValue = xCorrelatedValue;
                YCorrelatedValue = yCorrelatedValue;
            }
        }

        #endregion

        /// <summary>
        /// Begins a read operation, locking the class's instance for reading.
        /// Threads attempting a write operation will wait until <see cref="EndReadOperation"/> is called. 
        /// Threads attempting to start another read operation won't wait.
        /// 
        /// This method is useful to avoid object to be locked while multiple read operations.
        /// </summary>
        public void BeginReadOperation()
        {
            _lock.EnterReadLock();
        }

        /// <summary>
        /// Ends a read operation, unlocking the read lock that was obtain through <see cref="BeginReadOperation"/>
        /// </summary>
        public void EndReadOperation()
        {
            _lock.ExitReadLock();
        }

        /// <summary>
        /// Only detaches event handlers. The item collections themselves are not disposed here.
        /// </summary>
        public void Dispose()
        {
            UnregisterQualityFilterDefinitionEvents();
            _singleChannelInfoDictionary.Values.Select(v => v.DataItemCollection).ForEach(UnregisterDataEntityItemCollectionEvents);
        }

        /// <summary>
        /// Determines whether the data for the specified channel is filtered or not.
        /// </summary>
        /// <param name="dataEntitySeriesDataIdentifier">The channel series data identifier.</param>
        /// <returns>True if the data for this channel is filtered, false otherwise.</returns>
        public bool IsDataFiltered(DataEntitySeriesDataIdentifier dataEntitySeriesDataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                SingleChannelInfo singleChannelInfo;
                if (_singleChannelInfoDictionary.TryGetValue(dataEntitySeriesDataIdentifier, out singleChannelInfo))
                {
                    return singleChannelInfo.IsDataFiltered();
                }

                return false;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Registers a dual channel series data.
        /// </summary>
        /// <param name="dualChannelIdentifier">The identifier of dual channel series data that will be monitored.</param>
        /// <exception cref="System.ArgumentException">This dual channel has already been registered, or its channels have not been registered yet</exception>
        public void RegisterDualChannel(CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            // The write lock is released before the event is raised, but the upgradeable lock is
            // kept. No other writer can therefore change the indexes between building the pair
            // list and notifying about it.
            _lock.EnterUpgradeableReadLock();
            try
            {
                var dualChannelIndexes = new List<int>();
                _lock.EnterWriteLock();
                try
                {
                    var xId = new XCorrelationSeriesDataIdentifier(dualChannelIdentifier.XId, dualChannelIdentifier.FiltersDescriptors);
                    var yId = new YCorrelationSeriesDataIdentifier(dualChannelIdentifier.YId, dualChannelIdentifier.FiltersDescriptors);
                   

                    // Both channels are looked up with identifiers carrying the pair's filter
                    // descriptors. Channels registered with other descriptors do not satisfy this
                    // check.
                    if (!_singleChannelInfoDictionary.ContainsKey(xId) || !_singleChannelInfoDictionary.ContainsKey(yId))
                    {
                        throw new ArgumentException("The channels of the dualchannel should be registerd before the Pair");
                    }

                    if (_dualChannelInfoDictionary.ContainsKey(dualChannelIdentifier))
                    {
                        throw new ArgumentException("This dual channel has already been registered");
                    }

                    // The pair is stored before it is filled so that TryUpdateDualChannel finds it
                    // in the dictionary.
                    _dualChannelInfoDictionary.Add(dualChannelIdentifier, new DualChannelInfo());

                    // Scans every channel's points for either entity id. Each common timestamp is
                    // then offered once from the X side and once from the Y side; the ContainsKey
                    // check in TryUpdateDualChannel keeps only the first. The collected indexes
                    // are each position at the moment of insertion, and they are in the order the
                    // pairs were inserted.
                    var correlatedValues = _singleChannelInfoDictionary.SelectMany(d => d.Value.CorrelatedValues).Where(correlatedValue =>
                        correlatedValue.DataItem.Configuration.Id.Equals(dualChannelIdentifier.XId) ||
                        correlatedValue.DataItem.Configuration.Id.Equals(dualChannelIdentifier.YId));

                    foreach (var correlatedValue in correlatedValues)
                    {
                        int dualChannelIndex;
                        DualChannelInfo dualChannelInfo;
                        if (_dualChannelInfoDictionary.TryGetValue(dualChannelIdentifier, out dualChannelInfo) &&
                            TryUpdateDualChannel(dualChannelInfo, dualChannelIdentifier, correlatedValue, out dualChannelIndex))
                        {
                            dualChannelIndexes.Add(dualChannelIndex);
                        }
                    }
                }
                finally
                {
                    _lock.ExitWriteLock();
                }

                NotifyDualIndexChanges(dualChannelIndexes.Select(i => new KeyValuePair<OperationType, KeyValuePair<CorrelationSeriesDataIdentifier, int>>(OperationType.Add, new KeyValuePair<CorrelationSeriesDataIdentifier, int>(dualChannelIdentifier, i))));
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Unregisters a dual channel series data.
        /// </summary>
        /// <param name="dualChannelIdentifier">The identifier of dual channel series data that won't be monitored anymore.</param>
        /// <exception cref="System.ArgumentException">The <paramref name="dualChannelIdentifier"/> is invalid or has not been registered yet</exception>
        /// <remarks>If some correlated values exists, they will be removed as well without notifying</remarks>
        public void UnregisterDualChannel(CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            // The pair is dropped without any event. Listeners must forget its points on their
            // own.
            _lock.EnterWriteLock();
            try
            {
                DualChannelInfo dualChannelInfo;
                if (!_dualChannelInfoDictionary.TryGetValue(dualChannelIdentifier, out dualChannelInfo))
                {
                    throw new ArgumentException("This dual channel has not been registered yet");
                }

                dualChannelInfo.Dispose();
                _dualChannelInfoDictionary.Remove(dualChannelIdentifier);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Registers a new channel that will be monitored.
        /// </summary>
        /// <param name="dataEntity">The data entity bound to the channel.</param>
        /// <param name="seriesDataIdentifier">The identifier of the newly added channel.</param>
        /// <param name="dataItemCollection">The collection of data items.</param>
        /// <param name="amplitudeDimension">The  dimension used to translate data item amplitude.</param>
        /// <param name="speedDimension">The  dimension used to translate data item rotation speed.</param>
        /// <param name="elapsedTimeDimension">The  dimension used to translate data item elapsed time.</param>
        /// <exception cref="System.ArgumentException">
        /// <paramref name="seriesDataIdentifier"/> is not valid or has already been registered.
        /// </exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="dataItemCollection"/> is null</exception>
        public void AddDataEntity(IDataEntity dataEntity, DataEntitySeriesDataIdentifier seriesDataIdentifier, ISeriesDataItemCollection dataItemCollection,
            SeriesDimensionFloat amplitudeDimension, SeriesDimensionFloat speedDimension, SeriesDimensionFloat elapsedTimeDimension)
        {
            if (dataItemCollection == null)
            {
                throw new ArgumentNullException("dataItemCollection");
            }
            if (dataEntity == null)
            {
                throw new ArgumentNullException("dataEntity");
            }

            if (amplitudeDimension == null)
            {
                throw new ArgumentNullException("amplitudeDimension");
            }
            if (speedDimension == null)
            {
                throw new ArgumentNullException("speedDimension");
            }
            if (elapsedTimeDimension == null)
            {
                throw new ArgumentNullException("elapsedTimeDimension");
            }
            // Channel registration is a short write lock. Filling it with points happens
            // afterwards under _correlationLock, so index events are raised without _lock held.
            _lock.EnterWriteLock();
            try
            {
                if (_singleChannelInfoDictionary.ContainsKey(seriesDataIdentifier))
                {
                    throw new ArgumentException("channel has already been added");
                }

                var channelInfo = new SingleChannelInfo(dataItemCollection, seriesDataIdentifier, amplitudeDimension, speedDimension, elapsedTimeDimension);
                _singleChannelInfoDictionary.Add(seriesDataIdentifier, channelInfo);
            }
            finally
            {
                _lock.ExitWriteLock();
            }

            var dataItems = dataItemCollection.ToArray();
            // An empty collection raises no events at all, not even CorrelatedDataModified.
            if (dataItems.Any())
            {
                lock (_correlationLock)
                {
                    IEnumerable<KeyValuePair<DataEntitySeriesDataIdentifier, int>> singleIndexAdded;
                    IEnumerable<KeyValuePair<CorrelationSeriesDataIdentifier, int>> dualIndexAdded;
                    HandleDataItemCollectionItemsAdded(seriesDataIdentifier, dataItems, out singleIndexAdded, out dualIndexAdded);

                    NotifySingleIndexChanges(singleIndexAdded.Select(i => new KeyValuePair<OperationType, KeyValuePair<DataEntitySeriesDataIdentifier, int>>(OperationType.Add, i)));
                    NotifyDualIndexChanges(dualIndexAdded.Select(i => new KeyValuePair<OperationType, KeyValuePair<CorrelationSeriesDataIdentifier, int>>(OperationType.Add, i)));
                    NotifyCorrelatedDataModified();
                }
            }

            // Subscribing comes last. Changes raised by the collection between the ToArray
            // snapshot and this line are not seen.
            RegisterDataEntityItemCollectionEvents(dataItemCollection);
        }

        /// <summary>
        /// Removes a channel that won't be monitored anymore.
        /// </summary>
        /// <param name="dataEntitySeriesDataIdentifier">The identifier of the channel to remove.</param>
        /// <exception cref="ArgumentException">The <paramref name="dataEntitySeriesDataIdentifier"/> is invalid or has not been registered yet.</exception>
        /// <remarks>If some correlated values exists, they will be removed as well without notifying</remarks>
        public void RemoveDataEntity(DataEntitySeriesDataIdentifier dataEntitySeriesDataIdentifier)
        {
            if (dataEntitySeriesDataIdentifier == null)
            {
                throw new ArgumentNullException("dataEntitySeriesDataIdentifier");
            }

            _lock.EnterUpgradeableReadLock();
            try
            {
                SingleChannelInfo singleChannelInfo;
                if (!_singleChannelInfoDictionary.TryGetValue(dataEntitySeriesDataIdentifier, out singleChannelInfo))
                {
                    throw new ArgumentException("channel has not been registered yet");
                }

                // Handlers are removed before the collection is disposed, so no change arriving
                // during disposal reaches a half-removed channel.
                UnregisterDataEntityItemCollectionEvents(singleChannelInfo.DataItemCollection);
                singleChannelInfo.Dispose();

                _lock.EnterWriteLock();
                try
                {
                    _singleChannelInfoDictionary.Remove(dataEntitySeriesDataIdentifier);

                    // Pairs that use this channel are emptied but stay registered, and no events
                    // are raised for them. They fill again only if the channel is added back and
                    // the pair is rebuilt.
                    var pairsToClear = _dualChannelInfoDictionary.Where(pair => pair.Key.XId == dataEntitySeriesDataIdentifier.Id || pair.Key.YId == dataEntitySeriesDataIdentifier.Id);
                    foreach (var pair in pairsToClear)
                    {
                        pair.Value.CorrelatedValuePairs.Clear();
                    }
                }
                finally
                {
                    _lock.ExitWriteLock();
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Handles amplitude dimension changed.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the channel whose dimension has changed.</param>
        /// <exception cref="System.InvalidOperationException">The <paramref name="seriesDataIdentifier"/> is invalid or has not been registered yet.</exception>
        public void HandleAmplitudeDimensionChanged(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterUpgradeableReadLock();
            try
            {
                SingleChannelInfo singleChannelInfo;

                if (!_singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo))
                {
                    throw new InvalidOperationException("The channel has not been registred yet");
                }

                // A channel without points needs no recomputation, so the write lock is not taken.
                if (!singleChannelInfo.CorrelatedValues.Any())
                {
                    return;
                }

                _lock.EnterWriteLock();
                try
                {
                    singleChannelInfo.UpdateValues();
                }
                finally
                {
                    _lock.ExitWriteLock();
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Handles speed dimension changed.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the channel whose dimension has changed.</param>
        /// <exception cref="System.InvalidOperationException">The <paramref name="seriesDataIdentifier"/> is invalid or has not been registered yet.</exception>
        public void HandleRotationSpeedDimensionChanged(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterUpgradeableReadLock();
            try
            {
                SingleChannelInfo singleChannelInfo;

                if (!_singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo))
                {
                    throw new InvalidOperationException("The channel has not been registred yet");
                }

                _lock.EnterWriteLock();
                try
                {
                    singleChannelInfo.UpdateSpeedValues();
                }
                finally
                {
                    _lock.ExitWriteLock();
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Handles elapsed time dimension changed.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the channel whose dimension has changed.</param>
        /// <exception cref="System.InvalidOperationException">The <paramref name="seriesDataIdentifier"/> is invalid or has not been registered yet.</exception>
        public void HandleElapsedTimeDimensionChanged(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterUpgradeableReadLock();
            try
            {
                SingleChannelInfo singleChannelInfo;

                if (!_singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo))
                {
                    throw new InvalidOperationException("The channel has not been registred yet");
                }

                _lock.EnterWriteLock();
                try
                {
                    singleChannelInfo.UpdateElapsedTimeValues();
                }
                finally
                {
                    _lock.ExitWriteLock();
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }
        }

        /// <returns>The number of points of the specified single channel series data.</returns>
        /// <remarks>The value returned corresponds also to the number of correlated values</remarks>
        public int GetPointCount(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                SingleChannelInfo singleChannelInfo;
                if (_singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo))
                {
                    return singleChannelInfo.CorrelatedValues.Count();
                }
                return 0;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <returns>The number of points of the specified dual channel series data.</returns>
        public int GetPointCount(CorrelationSeriesDataIdentifier dataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                DualChannelInfo dualChannelInfo;
                if (_dualChannelInfoDictionary.TryGetValue(dataIdentifier, out dualChannelInfo))
                {
                    return dualChannelInfo.CorrelatedValuePairs.Count;
                }
                return 0;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <returns>The number of points of a specific quality of the series data of a particular channel.</returns>
        public int GetQualityCount(LantariaQuality quality, DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                SingleChannelInfo singleChannelInfo;
                if (!_singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo))
                {
                    return 0;
                }

                int value;
                return singleChannelInfo.QualityCount.TryGetValue(quality, out value) ? value : 0;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <returns>The number of points of a specific quality of the series data of a particular channel.</returns>
        public int GetQualityCount(LantariaQuality quality, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                DualChannelInfo dualChannelInfo;
                if (!_dualChannelInfoDictionary.TryGetValue(dualChannelIdentifier, out dualChannelInfo))
                {
                    return 0;
                }

                // Pair quality is computed per pair each time, so this is O(n) on every call.
                return dualChannelInfo.CorrelatedValuePairs.Values.Count(p => p.Quality == quality);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the quality errors of the series data of a particular channel.
        /// </summary>
        /// <returns>The quality errors of the series data of the particular channel.</returns>
        public IEnumerable<string> GetQualityErrors(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                SingleChannelInfo singleChannelInfo;

                // The Distinct result is lazy but reads a copied array of points. It stays valid
                // after the lock is released.
                return !_singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo)
                    ? new string[0]
                    : singleChannelInfo.CorrelatedValues.SelectMany(v => v.DataItem.QualityErrors).Distinct();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the quality errors of the correlated series data.
        /// </summary>
        /// <returns>The quality errors of the correlated series data.</returns>
        public IEnumerable<string> GetQualityErrors(CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                DualChannelInfo dualChannelInfo;

                return !_dualChannelInfoDictionary.TryGetValue(dualChannelIdentifier, out dualChannelInfo)
                    ? new string[0]
                    : dualChannelInfo.CorrelatedValuePairs.Values.SelectMany(v => v.QualityErrors).Distinct().ToArray();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the data quality of a particular channel existing at the specified index.
        /// If index contain a decimal, the data quality of the two points will be merged and returned.
        /// </summary>
        /// <returns>The data quality of the point at the specified index.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> <paramref name="index"/> is out of range.</exception>
        public LantariaQuality GetQuality(DataEntitySeriesDataIdentifier seriesDataIdentifier, double index, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                // Throws ArgumentException when the channel is neither side of the pair. An
                // unregistered pair gives an empty array, so every index is out of range.
                LantariaQuality[] values =
                    this.GetDataFromCorrelatedValuesForDualChannel(cv => cv.DataItem.Quality, seriesDataIdentifier, dualChannelIdentifier).ToArray();

                if (index < 0d || index > values.Count() - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                if (index.HasDecimals())
                {
                    LantariaQuality value1 = values[(int)index];
                    LantariaQuality value2 = values[(int)index + 1];

                    return value1.GetGlobalQuality(value2);
                }
                else
                    return values[(int)index];
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        public LantariaQuality GetQuality(DataEntitySeriesDataIdentifier seriesDataIdentifier, double index)
        {
            _lock.EnterReadLock();
            try
            {
                LantariaQuality[] values =
                    this.GetDataFromCorrelatedValuesForSingleChannel(cv => cv.DataItem.Quality, seriesDataIdentifier).ToArray();

                if (index < 0d || index > values.Count() - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                if (index.HasDecimals())
                {
                    LantariaQuality value1 = values[(int)index];
                    LantariaQuality value2 = values[(int)index + 1];

                    return value1.GetGlobalQuality(value2);
                }
                else
                    return values[(int)index];
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Re-keys an existing pair without touching its points. Throws KeyNotFoundException when
        /// the previous identifier is unknown.
        /// </summary>
        public void UpdateDataIdentifier(CorrelationSeriesDataIdentifier previousDataIdentifier, CorrelationSeriesDataIdentifier newDataIdentifier)
        {
            if (previousDataIdentifier == null)
            {
                throw new ArgumentNullException("previousDataIdentifier");
            }

            if (newDataIdentifier == null)
            {
                throw new ArgumentNullException("newDataIdentifier ");
            }

            DualChannelInfo info = _dualChannelInfoDictionary[previousDataIdentifier];
            _dualChannelInfoDictionary.Remove(previousDataIdentifier);
            _dualChannelInfoDictionary[newDataIdentifier] = info;
        }

        /// <summary>
        /// Re-keys a channel. The SeriesDataIdentifier stored inside SingleChannelInfo keeps the
        /// old value. That old value is the one still used to filter unfiltered items and in the
        /// cleared event.
        /// </summary>
        public void UpdateDataIdentifier(DataEntitySeriesDataIdentifier previousDataIdentifier, DataEntitySeriesDataIdentifier newDataIdentifier)
        {
            SingleChannelInfo info = _singleChannelInfoDictionary[previousDataIdentifier];
            _singleChannelInfoDictionary.Remove(previousDataIdentifier);
            _singleChannelInfoDictionary[newDataIdentifier] = info;
        }

        /// <summary>
        /// Gets the quality errors of the series data of a particular channel existing at the specified index.
        /// If index contain a decimal, the quality errors of the two points will be merged and returned.
        /// </summary>
        /// <returns>The quality errors of the series data of the particular channel existing at the specified index.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> <paramref name="index"/> is out of range.</exception>
        public IEnumerable<string> GetQualityErrors(DataEntitySeriesDataIdentifier seriesDataIdentifier, double index, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<string>[] qualityErrors = this.GetDataFromCorrelatedValuesForDualChannel(cv => cv.DataItem.QualityErrors,
                    seriesDataIdentifier, dualChannelIdentifier).ToArray();

                if (index < 0d || index > qualityErrors.Count() - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                if (index.HasDecimals())
                {
                    var qualityErrors1 = qualityErrors[(int)index];
                    var qualityErrors2 = qualityErrors[(int)index + 1];

                    // The errors of both neighbouring points, with duplicates removed.
                    return qualityErrors1.Union(qualityErrors2).Distinct();
                }
                else
                {
                    return qualityErrors[(int)index];
                }
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the quality errors of the series data of a particular channel.
        /// </summary>
        /// <returns>The quality errors of the series data of the particular channel existing at the specified index.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> <paramref name="index"/> is out of range.</exception>
        public IEnumerable<string> GetQualityErrors(DataEntitySeriesDataIdentifier seriesDataIdentifier, double index)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<string>[] qualityErrors = this.GetDataFromCorrelatedValuesForSingleChannel(cv => cv.DataItem.QualityErrors,
                    seriesDataIdentifier).ToArray();

                if (index < 0d || index > qualityErrors.Count() - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                if (index.HasDecimals())
                {
                    var qualityErrors1 = qualityErrors[(int)index];
                    var qualityErrors2 = qualityErrors[(int)index + 1];

                    return qualityErrors1.Union(qualityErrors2).Distinct();
                }
                else
                {
                    return qualityErrors[(int)index];
                }
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the severity of a particular channel existing at the specified index.
        /// </summary>
        /// <returns>The severity of the point at the specified index.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> <paramref name="index"/> is out of range.</exception>
        public SeverityLevel GetSeverity(DataEntitySeriesDataIdentifier seriesDataIdentifier, double index, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                SeverityLevel[] values =
                    this.GetDataFromCorrelatedValuesForDualChannel(cv => cv.DataItem.SeverityLevel, seriesDataIdentifier, dualChannelIdentifier).ToArray();

                if (index < 0d || index > values.Count() - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // A fractional index is truncated. For example, 2.7 returns the severity of point
                // 2; severities are not merged.
                return values[(int)index];
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the severity of a particular channel.
        /// </summary>
        /// <returns>The severity of the point at the specified index.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> <paramref name="index"/> is out of range.</exception>
        public SeverityLevel GetSeverity(DataEntitySeriesDataIdentifier seriesDataIdentifier, double index)
        {
            _lock.EnterReadLock();
            try
            {
                SeverityLevel[] values =
                    this.GetDataFromCorrelatedValuesForSingleChannel(cv => cv.DataItem.SeverityLevel, seriesDataIdentifier).ToArray();

                if (index < 0d || index > values.Count() - 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                return values[(int)index];
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets value range from the series data of a particular dual channel.
        /// </summary>
        /// <param name="dualChannelIdentifier">The identifier of the dual channel series data from which the value range has to be retrieved.</param>
        /// <param name="minValue">The calculated minimum value.</param>
        /// <param name="maxValue">The calculated maximum value.</param>
        /// <param name="seriesDataIdentifier">The single channel series data identifier belonging to the dual channel. It speciefies if value range for X or Y has to be retrieved</param>
        /// <returns>False if the value range couldn't be retrieved (there are no values). True otherwise.</returns>
        public bool GetValueRange(DataEntitySeriesDataIdentifier seriesDataIdentifier, out float minValue, out float maxValue, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetValues(seriesDataIdentifier, dualChannelIdentifier);

                // The GetValues result is never null, so only the empty case applies. Empty gives
                // NaN bounds and false.
                if (values == null || !values.Any())
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets value range from the series data of a particular single channel.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the single channel series data from which the value range has to be retrieved.</param>
        /// <param name="minValue">The calculated minimum value.</param>
        /// <param name="maxValue">The calculated maximum value.</param>
        /// <returns>False if the value range couldn't be retrieved (there are no values). True otherwise.</returns>
        public bool GetValueRange(DataEntitySeriesDataIdentifier seriesDataIdentifier, out float minValue, out float maxValue)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetValues(seriesDataIdentifier);

                if (values == null || !values.Any())
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets Full Scale Deflection value range from the series data of a particular dual channel.
        /// </summary>
        /// <param name="dualChannelIdentifier">The identifier of the dual channel series data from which the value range has to be retrieved.</param>
        /// <param name="minValue">The calculated minimum value.</param>
        /// <param name="maxValue">The calculated maximum value.</param>
        /// <param name="seriesDataIdentifier">The single channel series data identifier belonging to the dual channel. It speciefies if value range for X or Y has to be retrieved</param>
        /// <returns>False if the value range couldn't be retrieved (there are no values). True otherwise.</returns>
        public bool GetValueRangeFsd(DataEntitySeriesDataIdentifier seriesDataIdentifier, out float minValue, out float maxValue, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetFsdValuesForDualChannel(seriesDataIdentifier, dualChannelIdentifier);

                if (values == null || !values.Any())
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
        /// <summary>
        /// Gets Full Scale Deflection value range from the series data of a particular single channel.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the single channel series data from which the value range has to be retrieved.</param>
        /// <param name="minValue">The calculated minimum value.</param>
        /// <param name="maxValue">The calculated maximum value.</param>
        /// <returns>False if the value range couldn't be retrieved (there are no values). True otherwise.</returns>
        public bool GetValueRangeFsd(DataEntitySeriesDataIdentifier seriesDataIdentifier, out float minValue, out float maxValue)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetFsdValuesForSingleChannel(seriesDataIdentifier);

                if (values == null || !values.Any())
                {
                    minValue = float.NaN;
                    maxValue = float.NaN;
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        public bool GetTimeValueRange(DataEntitySeriesDataIdentifier seriesDataIdentifier, out DateTime minValue, out DateTime maxValue)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<DateTime> values = GetTimeValues(seriesDataIdentifier);

                if (values == null || !values.Any())
                {
                    minValue = default(DateTime);
                    maxValue = default(DateTime);
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        public bool GetTimeValueRange(CorrelationSeriesDataIdentifier dualChannelIdentifier, out DateTime minValue, out DateTime maxValue)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<DateTime> values = GetTimeValues(dualChannelIdentifier);

                if (values == null || !values.Any())
                {
                    minValue = default(DateTime);
                    maxValue = default(DateTime);
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets rotation speed value range from the series data of a particular dual channel.
        /// </summary>
        /// <param name="dualChannelIdentifier">The identifier of the dual channel series data from which the value range has to be retrieved.</param>
        /// <param name="minValue">The calculated minimum value.</param>
        /// <param name="maxValue">The calculated maximum value.</param>
        /// <returns>False if the value range couldn't be retrieved (there are no values). True otherwise.</returns>
        public bool GetRotationSpeedValueRange(DataEntitySeriesDataIdentifier seriesDataIdentifier,SeriesDimensionFloat speedDimension, out float minValue, out float maxValue, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetSpeedValuesForDualChannel(seriesDataIdentifier, dualChannelIdentifier);

                if (values == null || !values.Any())
                {
                    // Unlike the value ranges, empty speed and elapsed-time ranges report 0, not
                    // NaN. A point with NaN speed still takes part in Min and Max.
                    minValue = 0;
                    maxValue = 0;
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
        /// <summary>
        /// Gets rotation speed value range from the series data of a particular single channel.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the single channel series data from which the value range has to be retrieved.</param>
        /// <param name="minValue">The calculated minimum value.</param>
        /// <param name="maxValue">The calculated maximum value.</param>
        /// <returns>False if the value range couldn't be retrieved (there are no values). True otherwise.</returns>
        public bool GetRotationSpeedValueRange(DataEntitySeriesDataIdentifier seriesDataIdentifier, out float minValue, out float maxValue)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetSpeedValuesForSingleChannel(seriesDataIdentifier);

                if (values == null || !values.Any())
                {
                    minValue = 0;
                    maxValue = 0;
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets elapsed time value range from the series data of a particular single channel.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the single channel series data from which the value range has to be retrieved.</param>
        /// <param name="minValue">The calculated minimum value.</param>
        /// <param name="maxValue">The calculated maximum value.</param>
        /// <returns>False if the value range couldn't be retrieved (there are no values). True otherwise.</returns>
        public bool GetElapsedTimeValueRange(DataEntitySeriesDataIdentifier seriesDataIdentifier, out float minValue, out float maxValue)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetElapsedTimeValuesForSingleChannel(seriesDataIdentifier);

                if (values == null || !values.Any())
                {
                    minValue = 0;
                    maxValue = 0;
                    return false;
                }

                minValue = values.Min();
                maxValue = values.Max();
                return true;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets Full Scale Deflection value from the series data of a particular dual channel.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the single channel series data from which the value range has to be retrieved.</param>
        /// <returns>The Full Scale Deflection.</returns>
        public float[] GetFsdValues(DataEntitySeriesDataIdentifier seriesDataIdentifier, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                return GetFsdValuesForDualChannel(seriesDataIdentifier, dualChannelIdentifier).ToArray();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
        /// <summary>
        /// Gets Full Scale Deflection value from the series data of a particular single channel.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the single channel series data from which the value range has to be retrieved.</param>
        /// <returns>The Full Scale Deflection.</returns>
        public float[] GetFsdValues(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                return GetFsdValuesForSingleChannel(seriesDataIdentifier).ToArray();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the values from the series data of a particular dual channel.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the dual channel series data from which the values have to be retrieved.</param>
        /// <param name="dualChannelIdentifier">The identifier of the other channel. Used for identification of channel. </param>
        /// <returns>The values.</returns>
        public float[] GetValues(DataEntitySeriesDataIdentifier seriesDataIdentifier, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                return this.GetDataFromCorrelatedValuesForDualChannel(cv => cv.Value, seriesDataIdentifier, dualChannelIdentifier).ToArray();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the values from the series data of a particular single channel.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the single channel series data from which the values have to be retrieved.</param>
        /// <returns>The values.</returns>
        public float[] GetValues(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                return this.GetDataFromCorrelatedValuesForSingleChannel(cv => cv.Value, seriesDataIdentifier).ToArray();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the time values from the series data of a particular channel.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the single channel series data from which the timestamps have to be retrieved.</param>
        /// <returns>The timestamps.</returns>
        public DateTime[] GetTimeValues(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                SingleChannelInfo singleChannelInfo;

                return _singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo)
                    ? singleChannelInfo.CorrelatedTimestamps.ToArray()
                    : new DateTime[0];
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the time values from the series data of a particular dual channel.
        /// </summary>
        /// <returns>The timestamps.</returns>
        public DateTime[] GetTimeValues(CorrelationSeriesDataIdentifier correlationSeriesDataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                DualChannelInfo dualChannelInfo;
                return _dualChannelInfoDictionary.TryGetValue(correlationSeriesDataIdentifier, out dualChannelInfo)
                    ? dualChannelInfo.CorrelatedValuePairs.Keys.ToArray()
                    : new DateTime[0];
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the speed values from the series data of a particular dual channel.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the dual channel series data from which the values have to be retrieved.</param>
        /// <returns>The values.</returns>
        public float[] GetRotationSpeedValues(DataEntitySeriesDataIdentifier seriesDataIdentifier, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                return GetSpeedValuesForDualChannel(seriesDataIdentifier, dualChannelIdentifier).ToArray();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the rotation speed values from the series data of a particular single channel.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the single channel series data from which the values have to be retrieved.</param>
        /// <returns>The values.</returns>
        public float[] GetRotationSpeedValues(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                return GetSpeedValuesForSingleChannel(seriesDataIdentifier).ToArray();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }


        /// <summary>
        /// Determines whether for the particular dual channel, rotation speeds are available or not.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the single channel series data from which the values have to be retrieved.</param>
        /// <returns>True if rotation speeds are available, false otherwise.</returns>
        public bool IsRotationSpeedAvailable(DataEntitySeriesDataIdentifier seriesDataIdentifier, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                // True when at least one point carries a real speed. Points without speed hold
                // NaN.
                return GetSpeedValuesForDualChannel(seriesDataIdentifier, dualChannelIdentifier).Any(v => !Single.IsNaN(v));
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Determines whether for the particular single channel, rotation speeds are available or not.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the single channel series data from which the values have to be retrieved.</param>
        /// <returns>True if rotation speeds are available, false otherwise.</returns>
        public bool IsRotationSpeedAvailable(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                return GetSpeedValuesForSingleChannel(seriesDataIdentifier).Any(v => !Single.IsNaN(v));
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the elapsed time values from the series data of a particular single channel.
        /// </summary>
        /// <param name="seriesDataIdentifier">The identifier of the single channel series data from which the values have to be retrieved.</param>
        /// <returns>The values.</returns>
        public float[] GetElapsedTimeValues(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                return GetElapsedTimeValuesForSingleChannel(seriesDataIdentifier).ToArray();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the index of the closest point from the specified value in a series data of a particular dual channel
        /// regarding the another channel.
        /// </summary>
        /// <param name="value">The value to look for.</param>
        /// <param name="seriesDataIdentifier">The identifier of the dual channel series data in which the index will be searched.</param>
        /// <param name="index">Will receive index of the closest point from <paramref name="value"/>.</param>
        /// <param name="dualChannelIdentifier">The identifier of the other channel. Used for identification of channel. </param>
        /// <returns>The mode used to gather the index.</returns>
        public IndexMode GetIndex(float value, DataEntitySeriesDataIdentifier seriesDataIdentifier, out double index, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetValues(seriesDataIdentifier, dualChannelIdentifier);
                return SeriesHelper.GetIndexFromArray(value, values.ToArray(), out index);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the index of the closest point from the specified value in a series data of a particular single channel.
        /// </summary>
        /// <param name="value">The value to look for.</param>
        /// <param name="seriesDataIdentifier">The identifier of the dual channel series data in which the index will be searched.</param>
        /// <param name="index">Will receive index of the closest point from <paramref name="value"/>.</param>
        /// <returns>The mode used to gather the index.</returns>
        public IndexMode GetIndex(float value, DataEntitySeriesDataIdentifier seriesDataIdentifier, out double index)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetValues(seriesDataIdentifier);
                return SeriesHelper.GetIndexFromArray(value, values.ToArray(), out index);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the index of the closest point from the specified value in a series data of a particular dual channel
        /// regarding the another channel.
        /// </summary>
        /// <param name="value">The value to look for.</param>
        /// <param name="seriesDataIdentifier">The identifier of the dual channel series data in which the index will be searched.</param>
        /// <param name="index">Will receive index of the closest point from <paramref name="value"/>.</param>
        /// <param name="dualChannelIdentifier">The identifier of the other channel. Used for identification of channel. </param>
        /// <returns>The mode used to gather the index.</returns>
        public IndexMode GetFsdIndex(float value, DataEntitySeriesDataIdentifier seriesDataIdentifier, out double index, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetFsdValuesForDualChannel(seriesDataIdentifier, dualChannelIdentifier);
                return SeriesHelper.GetIndexFromArray(value, values.ToArray(), out index);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the index of the closest point from the specified value in a series data of a particular single channel.
        /// </summary>
        /// <param name="value">The value to look for.</param>
        /// <param name="seriesDataIdentifier">The identifier of the dual channel series data in which the index will be searched.</param>
        /// <param name="index">Will receive index of the closest point from <paramref name="value"/>.</param>
        /// <returns>The mode used to gather the index.</returns>
        public IndexMode GetFsdIndex(float value, DataEntitySeriesDataIdentifier seriesDataIdentifier, out double index)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetFsdValuesForSingleChannel(seriesDataIdentifier);
                return SeriesHelper.GetIndexFromArray(value, values.ToArray(), out index);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the index of the closest point from the specified date in a series data of a particular dual channel.
        /// </summary>
        /// <param name="value">The date to look for.</param>
        /// <param name="index">Will receive index of the closest point from <paramref name="value"/>.</param>
        /// <param name="dualChannelIdentifier">The correlation series data identifier belonging to the dual channel.</param>
        /// <returns>The mode used to gather the index.</returns>
        public IndexMode GetTimeIndex(Guid entityId, DateTime value, out double index, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                // entityId is not used. The lookup is by pair timestamps only.
                IEnumerable<long> timestamps = GetTimestampsAsTicks(dualChannelIdentifier);
                // The search runs on ticks, so a fractional result index lies between two stored
                // timestamps.
                return SeriesHelper.GetIndexFromArray(value.Ticks, timestamps.ToArray(), out index);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the index of the closest point from the specified date in a series data of a particular single channel.
        /// </summary>
        /// <param name="value">The date to look for.</param>
        /// <param name="seriesDataIdentifier">The series data identifier belonging to the single channel.</param>
        /// <param name="index">Will receive index of the closest point from <paramref name="value"/>.</param>
        /// <returns>The mode used to gather the index.</returns>
        public IndexMode GetTimeIndex(DataEntitySeriesDataIdentifier seriesDataIdentifier, DateTime value, out double index)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<long> timestamps = GetTimestampsAsTicks(seriesDataIdentifier);
                return SeriesHelper.GetIndexFromArray(value.Ticks, timestamps.ToArray(), out index);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the index of the closest point from the specified value in a series data of a particular dual channel
        /// regarding the another channel.
        /// </summary>
        /// <param name="value">The value to look for.</param>
        /// <param name="seriesDataIdentifier">The identifier of the dual channel series data in which the index will be searched.</param>
        /// <param name="index">Will receive index of the closest point from <paramref name="value"/>.</param>
        /// <param name="dualChannelIdentifier">The identifier of the other channel. Used for identification of channel. </param>
        /// <returns>The mode used to gather the index.</returns>
        public IndexMode GetRotationSpeedIndex(float value, DataEntitySeriesDataIdentifier seriesDataIdentifier,SeriesDimensionFloat rotationSpeedDimension, out double index, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                // The stored speeds are converted again with the dimension passed in before the
                // search. The caller must pass a dimension that matches the values it is searching
                // for.
                IEnumerable<float> speedValues = GetSpeedValuesForDualChannel(seriesDataIdentifier, dualChannelIdentifier).Select(v=>rotationSpeedDimension.ConvertValue(v,null));
                return SeriesHelper.GetIndexFromArray(value, speedValues.ToArray(), out index);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the index of the closest point from the specified value in a series data of a particular single channel.
        /// </summary>
        /// <param name="value">The value to look for.</param>
        /// <param name="seriesDataIdentifier">The identifier of the dual channel series data in which the index will be searched.</param>
        /// <param name="index">Will receive index of the closest point from <paramref name="value"/>.</param>
        /// <returns>The mode used to gather the index.</returns>
        public IndexMode GetRotationSpeedIndex(float value, DataEntitySeriesDataIdentifier seriesDataIdentifier, out double index)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetSpeedValuesForSingleChannel(seriesDataIdentifier);
                return SeriesHelper.GetIndexFromArray(value, values.ToArray(), out index);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the index of the closest point from the specified value in a series data of a particular single channel.
        /// </summary>
        /// <param name="value">The value to look for.</param>
        /// <param name="seriesDataIdentifier">The identifier of the dual channel series data in which the index will be searched.</param>
        /// <param name="index">Will receive index of the closest point from <paramref name="value"/>.</param>
        /// <returns>The mode used to gather the index.</returns>
        public IndexMode GetElapsedTimeIndex(float value, DataEntitySeriesDataIdentifier seriesDataIdentifier, out double index)
        {
            _lock.EnterReadLock();
            try
            {
                IEnumerable<float> values = GetElapsedTimeValuesForSingleChannel(seriesDataIdentifier);
                return SeriesHelper.GetIndexFromArray(value, values.ToArray(), out index);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the value at the specified index from the series data of a particular dual channel.
        /// If index contain a decimal, the value will be interpolate with the point at this index and point at index+1 for setting
        /// the value returned.
        /// </summary>
        /// <param name="index">The index to look for.</param>
        /// <param name="dataEntityId">The identifier of the data entity asking for the value</param>
        /// <param name="value">Will receive the value at <paramref name="index"/>.</param>
        /// <param name="dualChannelIdentifier">The identifier of the other channel. Used for identification of channel. </param>
        /// <returns>Whether the value at <paramref name="index"/> has successfully been retrieved.</returns>
        /// <exception cref="ArgumentException"><paramref name="dataEntityId "/> is not among channels from the pair series data.</exception>
        public bool GetValue(double index, Guid dataEntityId, out float value, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                // An integer index returns the stored value. A fractional one interpolates between
                // the truncated index and the next; 4.25 uses points 4 and 5. A missing neighbour
                // gives NaN and false.
                return GetValueForDualChannel(dataEntityId, index, cv => cv.Value, out value, dualChannelIdentifier);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
        /// <summary>
        /// Gets the value at the specified index from the series data of a particular single channel.
        /// If index contain a decimal, the value will be interpolate with the point at this index and point at index+1 for setting
        /// the value returned.
        /// </summary>
        /// <returns>Whether the value at <paramref name="index"/> has successfully been retrieved.</returns>
        public bool GetValue(double index, DataEntitySeriesDataIdentifier seriesDataIdentifier, out float value)
        {
            _lock.EnterReadLock();
            try
            {
                return GetValueForSingleChannel(seriesDataIdentifier, index, cv => cv.Value, out value);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the timestamp at the specified index from the series data of a particular channel.
        /// Only an integer index number can be used here.
        /// </summary>
        /// <returns>Whether the timestamp at <paramref name="index"/> has successfully been retrieved.</returns>
        public bool GetTimeValue(double index, DataEntitySeriesDataIdentifier seriesDataIdentifier, out DateTime value)
        {
            _lock.EnterReadLock();
            try
            {
                SingleChannelInfo singleChannelInfo;

                // Timestamps are integer-indexed. Interpretation of fractional indexes is left to
                // SeriesHelper.GetValueFromIndex.
                IList<DateTime> correlatedTimestamps = _singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo)
                    ? singleChannelInfo.CorrelatedTimestamps.ToArray()
                    : new DateTime[0];

                return SeriesHelper.GetValueFromIndex(index, correlatedTimestamps, out value);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the timestamp at the specified index from the series data of a particular dual channel.
        /// Only an integer index number can be used here.
        /// </summary>
        /// <param name="index">The index to look for.</param>
        /// <param name="value">The value at the index.</param>
        /// <param name="dualChannelIdentifier">The correlation series data identifier belonging to the dual channel.</param>
        /// <returns>Whether the timestamp at <paramref name="index"/> has successfully been retrieved.</returns>
        public bool GetTimeValue(double index, CorrelationSeriesDataIdentifier dualChannelIdentifier, out DateTime value)
        {
            _lock.EnterReadLock();
            try
            {
                DualChannelInfo dualChannelInfo;

                IList<DateTime> correlatedTimestamps = !_dualChannelInfoDictionary.TryGetValue(dualChannelIdentifier, out dualChannelInfo)
                    ? new DateTime[0]
                    : dualChannelInfo.CorrelatedValuePairs.Keys;

                return SeriesHelper.GetValueFromIndex(index, correlatedTimestamps, out value);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
        /// <summary>
        /// Gets the speed value at the specified index from the series data of a particular dual channel.
        /// If index contain a decimal, the value will be interpolate with the point at this index and point at index+1 for setting
        /// the value returned.
        /// </summary>
        /// <param name="index">The index to look for.</param>
        /// <param name="dataEntityId">The identifier of the data entity asking for the value</param>
        /// <param name="value">Will receive the value at <paramref name="index"/>.</param>
        /// <param name="dualChannelIdentifier">The identifier of the other channel. Used for identification of channel. </param>
        /// <returns>Whether the value at <paramref name="index"/> has successfully been retrieved.</returns>
        /// <exception cref="ArgumentException"><paramref name="dataEntityId "/> is not among channels from the pai series data.</exception>
        public bool GetRotationSpeedValue(double index, Guid dataEntityId, out float value, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                return GetValueForDualChannel(dataEntityId, index, cv => cv.Speed, out value, dualChannelIdentifier);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
        /// <summary>
        /// Gets the speed value at the specified index from the series data of a particular single channel.
        /// If index contain a decimal, the value will be interpolate with the point at this index and point at index+1 for setting
        /// the value returned.
        /// </summary>
        /// <returns>Whether the value at <paramref name="index"/> has successfully been retrieved.</returns>
        public bool GetRotationSpeedValue(double index, DataEntitySeriesDataIdentifier seriesDataIdentifier, out float value)
        {
            _lock.EnterReadLock();
            try
            {
                return GetValueForSingleChannel(seriesDataIdentifier, index, cv => cv.Speed, out value);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the elaspsed time value at the specified index from the series data of a particular dual channel.
        /// If index contain a decimal, the value will be interpolate with the point at this index and point at index+1 for setting
        /// the value returned.
        /// </summary>
        /// <param name="index">The index to look for.</param>
        /// <param name="dataEntityId">The identifier of the data entity asking for the value</param>
        /// <param name="value">Will receive the value at <paramref name="index"/>.</param>
        /// <param name="dualChannelIdentifier">The identifier of the other channel. Used for identification of channel. </param>
        /// <returns>Whether the value at <paramref name="index"/> has successfully been retrieved.</returns>
        /// <exception cref="ArgumentException"><paramref name="dataEntityId "/> is not among channels from the pai series data.</exception>
        public bool GetElapsedTimeValue(double index, Guid dataEntityId, out float value, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                return GetValueForDualChannel(dataEntityId, index, cv => cv.ElapsedTime, out value, dualChannelIdentifier);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
        /// <summary>
        /// Gets the elapsed time value at the specified index from the series data of a particular single channel.
        /// If index contain a decimal, the value will be interpolate with the point at this index and point at index+1 for setting
        /// the value returned.
        /// </summary>
        /// <returns>Whether the value at <paramref name="index"/> has successfully been retrieved.</returns>
        public bool GetElapsedTimeValue(double index, DataEntitySeriesDataIdentifier seriesDataIdentifier, out float value)
        {
            _lock.EnterReadLock();
            try
            {
                return GetValueForSingleChannel(seriesDataIdentifier, index, cv => cv.ElapsedTime, out value);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the Full Scale Deflection value at the specified index from the series data of a particular dual channel.
        /// If index contain a decimal, the value will be interpolate with the point at this index and point at index+1 for setting
        /// the value returned.
        /// </summary>
        /// <param name="index">The index to look for.</param>
        /// <param name="dataEntityId">The identifier of the data entity asking for the value</param>
        /// <param name="value">Will receive the value at <paramref name="index"/>.</param>
        /// <param name="dualChannelIdentifier">The identifier of the other channel. Used for identification of channel. </param>
        /// <returns>Whether the value at <paramref name="index"/> has successfully been retrieved.</returns>
        /// <exception cref="ArgumentException"><paramref name="dataEntityId "/> is not among channels from the pai series data.</exception>
        public bool GetFsdValue(double index, Guid dataEntityId, out float value, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                return GetValueForDualChannel(dataEntityId, index, cv => cv.FsdValue, out value, dualChannelIdentifier);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
        /// <summary>
        /// Gets the Full Scale Deflection value at the specified index from the series data of a particular single channel.
        /// If index contain a decimal, the value will be interpolate with the point at this index and point at index+1 for setting
        /// the value returned.
        /// </summary>
        /// <returns>Whether the value at <paramref name="index"/> has successfully been retrieved.</returns>
        public bool GetFsdValue(double index, DataEntitySeriesDataIdentifier seriesDataIdentifier, out float value)
        {
            _lock.EnterReadLock();
            try
            {
                return GetValueForSingleChannel(seriesDataIdentifier, index, cv => cv.FsdValue, out value);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }


        #endregion

        #region Private methods

        private void RegisterQualityFilterDefinitionEvents()
        {
            if (_qualityFilterDefinition == null)
            {
                return;
            }

            _qualityFilterDefinition.FilterDefinitionChanged += OnQualityFilterDefinitionFilterDefinitionChanged;
        }

        private void UnregisterQualityFilterDefinitionEvents()
        {
            if (_qualityFilterDefinition == null)
            {
                return;
            }

            _qualityFilterDefinition.FilterDefinitionChanged -= OnQualityFilterDefinitionFilterDefinitionChanged;
        }

        private void RegisterDataEntityItemCollectionEvents(ISeriesDataItemCollection dataEntityItemCollection)
        {
            if (dataEntityItemCollection == null)
            {
                return;
            }

            dataEntityItemCollection.ItemsChanged += OnDataItemCollectionItemsChanged;
            dataEntityItemCollection.ItemsCleared += OnDataEntityItemCollectionItemsCleared;
        }

        private void UnregisterDataEntityItemCollectionEvents(ISeriesDataItemCollection dataEntityItemCollection)
        {
            if (dataEntityItemCollection == null)
            {
                return;
            }

            dataEntityItemCollection.ItemsChanged -= OnDataItemCollectionItemsChanged;
            dataEntityItemCollection.ItemsCleared -= OnDataEntityItemCollectionItemsCleared;
        }

        /// <summary>
        /// Raised by the filter definition, possibly on another thread. The whole data set is
        /// rebuilt from the kept unfiltered items.
        /// </summary>
        private void OnQualityFilterDefinitionFilterDefinitionChanged(ISeriesFilterDefinition sender, EventArgs<SeriesQualityFilterDefinitionChangedEventArgs> args)
        {
            HandleQualityDataFilterDefinitionChanged();
        }

        private void HandleQualityDataFilterDefinitionChanged()
        {
            Dictionary<DataEntitySeriesDataIdentifier, IEnumerable<ILantariaStaticDataItem>> ownedDataItems;
            Dictionary<DataEntitySeriesDataIdentifier, IEnumerable<ILantariaDataItem>> unfilteredDataItems;

            // Snapshots are taken under a read lock. The filter checks below then run without
            // blocking readers.
            _lock.EnterReadLock();
            try
            {
                ownedDataItems = _singleChannelInfoDictionary.ToDictionary(p => p.Key, p => p.Value.CorrelatedValues.Select(cv => cv.DataItem));
                unfilteredDataItems = _singleChannelInfoDictionary.ToDictionary(p => p.Key, p => p.Value.UnfilteredDataItems);
            }
            finally
            {
                _lock.ExitReadLock();
            }

            IEnumerable<ILantariaStaticDataItem> unfilteredOwnedDataItems = ownedDataItems.Values.SelectMany(i => i);
            IEnumerable<ILantariaDataItem> unfilteredIncomingDataItems = unfilteredDataItems.Values.SelectMany(i => i);

            // Nothing changes when every stored point is still valid and the number of valid
            // incoming items equals the number of stored points. The rebuild is then skipped and
            // no events are raised.
            if (unfilteredOwnedDataItems.Count(i => _dataItemQualityFilter.IsValid(i)) == unfilteredOwnedDataItems.Count() &&
                unfilteredIncomingDataItems.Count(i => _dataItemQualityFilter.IsValid(i)) == unfilteredOwnedDataItems.Count())
            {
                return;
            }

            var singleIndexChanges = new List<KeyValuePair<OperationType, KeyValuePair<DataEntitySeriesDataIdentifier, int>>>();
            var dualIndexChanges = new List<KeyValuePair<OperationType, KeyValuePair<CorrelationSeriesDataIdentifier, int>>>();

            // The upgradeable lock spans both phases. Removal and re-addition therefore appear to
            // readers as one change, and no other upgrade can slip in between.
            _lock.EnterUpgradeableReadLock();
            try
            {
                _lock.EnterWriteLock();
                try
                {
                    //remove all items
                    foreach (var channel in ownedDataItems)
                    {
                        // Items are removed last-timestamp-first. Each reported index is then
                        // still correct when a listener applies the removals in order; for points
                        // at 0, 1, 2 it reports 2, 1, 0.
                        var dataItemsInverted = channel.Value.OrderByDescending(i => i.TimeStamp);
                        foreach (var dataItem in dataItemsInverted)
                        {
                            var singleChannelIndex = GetSingleChannelIndexOfDataItem(channel.Key, dataItem);
                            foreach (var dualChannelIndex in GetDualChannelIndexesOfDataItem(dataItem))
                            {
                                // Both channels of a pair point to the same pair index, so each
                                // pair removal is recorded only once.
                                if (!dualIndexChanges.Any(i => i.Key == OperationType.Remove && Equals(i.Value.Key, dualChannelIndex.Key) && i.Value.Value == dualChannelIndex.Value))
                                {
                                    dualIndexChanges.Add(new KeyValuePair<OperationType, KeyValuePair<CorrelationSeriesDataIdentifier, int>>(OperationType.Remove,
                                        new KeyValuePair<CorrelationSeriesDataIdentifier, int>(dualChannelIndex.Key, dualChannelIndex.Value)));
                                }
                            }

                            singleIndexChanges.Add(new KeyValuePair<OperationType, KeyValuePair<DataEntitySeriesDataIdentifier, int>>(OperationType.Remove,
                                                new KeyValuePair<DataEntitySeriesDataIdentifier, int>(channel.Key, singleChannelIndex)));
                        }
                    }

                    // The removals above were only recorded. The data is emptied here in one step.
                    _singleChannelInfoDictionary.Values.ForEach(v => v.ClearValuesAndQuality());
                    _dualChannelInfoDictionary.Values.ForEach(v => v.CorrelatedValuePairs.Clear());
                }
                finally
                {
                    _lock.ExitWriteLock();
                }

                // Re-adding goes through the same path as live additions. The reported Add indexes
                // then follow the removals in one event, and listeners end up with the refiltered
                // set.
                lock (_correlationLock)
                {
                    //add unfiltered incoming items
                    foreach (var channel in unfilteredDataItems)
                    {
                        IEnumerable<KeyValuePair<DataEntitySeriesDataIdentifier, int>> singleIndexAdded;
                        IEnumerable<KeyValuePair<CorrelationSeriesDataIdentifier, int>> dualIndexAdded;

                        HandleDataItemCollectionItemsAdded(channel.Key, channel.Value, out singleIndexAdded, out dualIndexAdded);

                        singleIndexChanges.AddRange(singleIndexAdded.Select(i => new KeyValuePair<OperationType, KeyValuePair<DataEntitySeriesDataIdentifier, int>>(OperationType.Add, i)));
                        dualIndexChanges.AddRange(dualIndexAdded.Select(i => new KeyValuePair<OperationType, KeyValuePair<CorrelationSeriesDataIdentifier, int>>(OperationType.Add, i)));
                    }

                    NotifySingleIndexChanges(singleIndexChanges);
                    NotifyDualIndexChanges(dualIndexChanges);
                    NotifyCorrelatedDataModified();
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Listeners receive the changes in the order given and are expected to apply them one
        /// after another.
        /// </summary>
        private void NotifySingleIndexChanges(IEnumerable<KeyValuePair<OperationType, KeyValuePair<DataEntitySeriesDataIdentifier, int>>> singleIndexChanges)
        {
            var args = new MultipleOrderedItemsEventsArgs<KeyValuePair<DataEntitySeriesDataIdentifier, int>>(singleIndexChanges);
            SingleChannelIndexesChanged?.Invoke(this, args);
        }

        private void NotifyDualIndexChanges(IEnumerable<KeyValuePair<OperationType, KeyValuePair<CorrelationSeriesDataIdentifier, int>>> dualIndexChanges)
        {
            var args = new MultipleOrderedItemsEventsArgs<KeyValuePair<CorrelationSeriesDataIdentifier, int>>(dualIndexChanges);
            DualChannelIndexesChanged?.Invoke(this, args);
        }

        private void NotifyAllSingleChannelPointsRemoved(DataEntitySeriesDataIdentifier dataIdentifier)
        {
            var args = new DataEntitySeriesDataIdentifierEventArgs(dataIdentifier);
            AllSingleChannelPointsRemoved?.Invoke(this, args);
        }

        private void NotifyAllDualChannelPointsRemoved(CorrelationSeriesDataIdentifier dataIdentifier)
        {
            var args = new CorrelationSeriesDataIdentifierEventArgs(dataIdentifier);
            AllDualChannelPointsRemoved?.Invoke(this, args);
        }

        /// <summary>
        /// Selects the X or the Y side of each pair, depending on which entity id the channel has.
        /// An unknown pair gives an empty result, and a channel that belongs to neither side
        /// throws. The result is lazy over the live pair list.
        /// </summary>
        private IEnumerable<T> GetDataFromCorrelatedValuesForDualChannel<T>(Func<CorrelatedSeriesValue, T> function, DataEntitySeriesDataIdentifier seriesDataIdentifier, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            DualChannelInfo dualChannelInfo;

            if (!_dualChannelInfoDictionary.TryGetValue(dualChannelIdentifier, out dualChannelInfo))
            {
                return new T[0];
            }

            if (seriesDataIdentifier.Id == dualChannelIdentifier.XId)
            {
                return dualChannelInfo.CorrelatedValuePairs.Select(p => function(p.Value.XCorrelatedValue));
            }
            if (seriesDataIdentifier.Id == dualChannelIdentifier.YId)
            {
                return dualChannelInfo.CorrelatedValuePairs.Select(p => function(p.Value.YCorrelatedValue));
            }

            throw new ArgumentException("The dual channel does not seems to contain the data entity id");
        }

        private IEnumerable<T> GetDataFromCorrelatedValuesForSingleChannel<T>(Func<CorrelatedSeriesValue, T> function, DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            SingleChannelInfo singleChannelInfo;
            if (!_singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo))
            {
                return new T[0];
            }

            // Lazy, but over an array copy of the points.
            return singleChannelInfo.CorrelatedValues.Select(function);
        }

        /// <summary>
        /// Index-based counterpart. An out-of-range index or an unknown pair gives default and
        /// false rather than an exception.
        /// </summary>
        private bool GetDataFromCorrelatedValuesForDualChannel<T>(Func<CorrelatedSeriesValue, T> function, int index, Guid dataEntityId, out T value, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            DualChannelInfo dualChannelInfo;

            if (!_dualChannelInfoDictionary.TryGetValue(dualChannelIdentifier, out dualChannelInfo))
            {
                value = default(T);
                return false;
            }

            if (dataEntityId == dualChannelIdentifier.XId)
            {
                if (index < 0 || index > dualChannelInfo.CorrelatedValuePairs.Values.Count - 1)
                {
                    value = default(T);
                    return false;
                }

                value = function(dualChannelInfo.CorrelatedValuePairs.Values[index].XCorrelatedValue);
                return true;
            }
            if (dataEntityId == dualChannelIdentifier.YId)
            {
                if (index < 0 || index > dualChannelInfo.CorrelatedValuePairs.Values.Count - 1)
                {
                    value = default(T);
                    return false;
                }

                value = function(dualChannelInfo.CorrelatedValuePairs.Values[index].YCorrelatedValue);
                return true;
            }

            throw new ArgumentException("The dual channel does not seems to contain the data entity id");
        }

        private bool GetDataFromCorrelatedValuesForSingleChannel<T>(Func<CorrelatedSeriesValue, T> function, int index, DataEntitySeriesDataIdentifier seriesDataIdentifier, out T value)
        {
            SingleChannelInfo singleChannelInfo;
            IEnumerable<CorrelatedSeriesValue> correlatedValues = _singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo)
                    ? singleChannelInfo.CorrelatedValues
                    : new CorrelatedSeriesValue[0];

            if (index < 0 || index > correlatedValues.Count() - 1)
            {
                value = default(T);
                return false;
            }

            value = function(correlatedValues.ElementAt(index));
            return true;
        }

        private bool GetValueForDualChannel(Guid dataEntityId, double index, Func<CorrelatedSeriesValue, float> fuction, out float value, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            // The cast truncates toward zero. For an index of 3.6 this gives 3 and the next point
            // is 4.
            int negativeIndex = (int)index;
            float value1;
            if (!GetDataFromCorrelatedValuesForDualChannel(fuction, negativeIndex, dataEntityId, out value1, dualChannelIdentifier))
            {
                value = float.NaN;
                return false;
            }

            if (index.HasDecimals())
            {
                int positiveIndex = negativeIndex + 1;
                float value2;
                if (!GetDataFromCorrelatedValuesForDualChannel(fuction, positiveIndex, dataEntityId, out value2, dualChannelIdentifier))
                {
                    value = float.NaN;
                    return false;
                }

                // The fractional index places the result between the two neighbouring values.
                value = (float)LantariaMath.Interpolate(index, negativeIndex, positiveIndex, value1, value2);
                return true;
            }

            value = value1;
            return true;
        }

        private bool GetValueForSingleChannel(DataEntitySeriesDataIdentifier seriesDataIdentifier, double index, Func<CorrelatedSeriesValue, float> fuction, out float value)
        {
            int negativeIndex = (int)index;
            float value1;
            if (!GetDataFromCorrelatedValuesForSingleChannel(fuction, negativeIndex, seriesDataIdentifier, out value1))
            {
                value = float.NaN;
                return false;
            }

            if (index.HasDecimals())
            {
                int positiveIndex = negativeIndex + 1;
                float value2;
                if (!GetDataFromCorrelatedValuesForSingleChannel(fuction, positiveIndex, seriesDataIdentifier, out value2))
                {
                    value = float.NaN;
                    return false;
                }

                value = (float)LantariaMath.Interpolate(index, negativeIndex, positiveIndex, value1, value2);
                return true;
            }

            value = value1;
            return true;
        }

        private IEnumerable<float> GetFsdValuesForDualChannel(DataEntitySeriesDataIdentifier seriesDataIdentifier, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            return this.GetDataFromCorrelatedValuesForDualChannel(cv => cv.FsdValue, seriesDataIdentifier, dualChannelIdentifier);
        }

        private IEnumerable<float> GetFsdValuesForSingleChannel(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {

            return this.GetDataFromCorrelatedValuesForSingleChannel(cv => cv.FsdValue, seriesDataIdentifier);

        }
        private IEnumerable<float> GetSpeedValuesForDualChannel(DataEntitySeriesDataIdentifier seriesDataIdentifier, CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            return this.GetDataFromCorrelatedValuesForDualChannel(cv => cv.Speed, seriesDataIdentifier, dualChannelIdentifier);
        }

        private IEnumerable<float> GetSpeedValuesForSingleChannel(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            return this.GetDataFromCorrelatedValuesForSingleChannel(cv => cv.Speed, seriesDataIdentifier);
        }

        private IEnumerable<float> GetElapsedTimeValuesForSingleChannel(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            return this.GetDataFromCorrelatedValuesForSingleChannel(cv => cv.ElapsedTime, seriesDataIdentifier);
        }

        /// <summary>
        /// Takes its own read lock even though callers already hold one. The lock's recursion
        /// policy allows this.
        /// </summary>
        private IEnumerable<long> GetTimestampsAsTicks(DataEntitySeriesDataIdentifier seriesDataIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                SingleChannelInfo singleChannelInfo;

                return !_singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo)
                    ? new long[0]
                    : singleChannelInfo.CorrelatedTimestamps.Select(t => t.Ticks);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        private IEnumerable<long> GetTimestampsAsTicks(CorrelationSeriesDataIdentifier dualChannelIdentifier)
        {
            _lock.EnterReadLock();
            try
            {
                DualChannelInfo dualChannelInfo;

                return !_dualChannelInfoDictionary.TryGetValue(dualChannelIdentifier, out dualChannelInfo)
                    ? new long[0]
                    : dualChannelInfo.CorrelatedValuePairs.Keys.Select(t => t.Ticks);
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        private void NotifyCorrelatedDataModified()
        {
            CorrelatedDataModified?.Invoke(this, EventArgs.Empty);
        }

        private void OnDataItemCollectionItemsChanged(ISeriesDataItemCollection seriesDataItemCollection, MultipleItemsEventArgs<ILantariaDataItem> multipleItemsEventArgs)
        {
            var singleIndexChanges = new List<KeyValuePair<OperationType, KeyValuePair<DataEntitySeriesDataIdentifier, int>>>();
            var dualIndexChanges = new List<KeyValuePair<OperationType, KeyValuePair<CorrelationSeriesDataIdentifier, int>>>();

            // Removals are handled before additions, and additions before updates. Listeners
            // receive them in the same order, so each index refers to the list state after the
            // previous step. An item replaced at the same timestamp is removed before it is added
            // again, which avoids a duplicate-key failure.
            lock (_correlationLock)
            {
                IEnumerable<KeyValuePair<DataEntitySeriesDataIdentifier, int>> singleIndexes;
                IEnumerable<KeyValuePair<CorrelationSeriesDataIdentifier, int>> dualIndexes;

                // Handlers are only attached to collections whose identifier is a
                // DataEntitySeriesDataIdentifier. The cast throws otherwise.
                var seriesDataIdentifier = (DataEntitySeriesDataIdentifier)seriesDataItemCollection.SeriesDataEntityDataIdentifier;

                HandleDataItemCollectionItemsRemoved(seriesDataIdentifier, multipleItemsEventArgs.RemovedItems, out singleIndexes, out dualIndexes);
                singleIndexChanges.AddRange(singleIndexes.Select(i => new KeyValuePair<OperationType, KeyValuePair<DataEntitySeriesDataIdentifier, int>>(OperationType.Remove, i)));
                dualIndexChanges.AddRange(dualIndexes.Select(i => new KeyValuePair<OperationType, KeyValuePair<CorrelationSeriesDataIdentifier, int>>(OperationType.Remove, i)));

                HandleDataItemCollectionItemsAdded(seriesDataIdentifier, multipleItemsEventArgs.AddedItems, out singleIndexes, out dualIndexes);
                singleIndexChanges.AddRange(singleIndexes.Select(i => new KeyValuePair<OperationType, KeyValuePair<DataEntitySeriesDataIdentifier, int>>(OperationType.Add, i)));
                dualIndexChanges.AddRange(dualIndexes.Select(i => new KeyValuePair<OperationType, KeyValuePair<CorrelationSeriesDataIdentifier, int>>(OperationType.Add, i)));

                HandleDataItemCollectionItemsUpdated(seriesDataIdentifier, multipleItemsEventArgs.UpdatedItems, out singleIndexes, out dualIndexes);
                singleIndexChanges.AddRange(singleIndexes.Select(i => new KeyValuePair<OperationType, KeyValuePair<DataEntitySeriesDataIdentifier, int>>(OperationType.Update, i)));
                dualIndexChanges.AddRange(dualIndexes.Select(i => new KeyValuePair<OperationType, KeyValuePair<CorrelationSeriesDataIdentifier, int>>(OperationType.Update, i)));

                NotifySingleIndexChanges(singleIndexChanges);
                NotifyDualIndexChanges(dualIndexChanges);
                NotifyCorrelatedDataModified();
            }
        }

        private void OnDataEntityItemCollectionItemsCleared(ISeriesDataItemCollection seriesDataItemCollection, EventArgs args)
        {
            // A clear is reported with "all points removed" events rather than per-index changes.
            var seriesDataIdentifier = (DataEntitySeriesDataIdentifier)seriesDataItemCollection.SeriesDataEntityDataIdentifier;

            SingleChannelInfo singleChannelInfo = null;
            var correlationSeriesDataIdentifier = new List<CorrelationSeriesDataIdentifier>();

            _lock.EnterWriteLock();
            try
            {
                if (_singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo))
                {
                    singleChannelInfo.ClearValuesAndQuality();

                    // Only pairs that use this channel are emptied. Their identifiers are kept so
                    // the events can be raised after the lock is released.
                    var pairsToClear = _dualChannelInfoDictionary.Where(pair => pair.Key.XId == seriesDataIdentifier.Id || pair.Key.YId == seriesDataIdentifier.Id);
                    foreach (var pair in pairsToClear)
                    {
                        correlationSeriesDataIdentifier.Add(pair.Key);
                        pair.Value.CorrelatedValuePairs.Clear();
                    }

                    foreach (var quality in Enum.GetValues(typeof(LantariaQuality)).Cast<LantariaQuality>())
                    {
                        singleChannelInfo.QualityCount[quality] = 0;
                    }
                }
            }
            finally
            {
                _lock.ExitWriteLock();
            }

            // Null means the collection was not a registered channel. The channel event is then
            // skipped, but CorrelatedDataModified is still raised.
            if (singleChannelInfo != null)
            {
                NotifyAllSingleChannelPointsRemoved(singleChannelInfo.SeriesDataIdentifier);
            }

            correlationSeriesDataIdentifier.ForEach(i => NotifyAllDualChannelPointsRemoved(i));

            NotifyCorrelatedDataModified();
        }

        private void HandleDataItemCollectionItemsAdded(DataEntitySeriesDataIdentifier seriesDataIdentifier,
            IEnumerable<ILantariaDataItem> itemsAdded,
            out IEnumerable<KeyValuePair<DataEntitySeriesDataIdentifier, int>> singleChannelIndexesAdded,
            out IEnumerable<KeyValuePair<CorrelationSeriesDataIdentifier, int>> dualChannelIndexesAdded)
        {
            // itemsAdded is enumerated several times. A lazy sequence must yield the same items
            // each time.
            if (itemsAdded == null)
            {
                throw new ArgumentNullException("itemsAdded");
            }

            var singleIndexes = new List<KeyValuePair<DataEntitySeriesDataIdentifier, int>>(itemsAdded.Count());
            singleChannelIndexesAdded = singleIndexes;

            var dualIndexes = new List<KeyValuePair<CorrelationSeriesDataIdentifier, int>>();
            dualChannelIndexesAdded = dualIndexes;

            if (!itemsAdded.Any())
            {
                return;
            }

            _lock.EnterUpgradeableReadLock();
            try
            {
                _lock.EnterWriteLock();
                try
                {
                    SingleChannelInfo singleChannelInfo;
                    if (_singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo))
                    {
                        // Every item is kept here before filtering, so a later filter change can
                        // bring rejected items back.
                        singleChannelInfo.AddDataItemsToUnfilteredItems(itemsAdded);

                        // Sorted oldest first. Each reported index is the position at the moment
                        // of insertion, so listeners can replay the insertions in order. Every
                        // item must implement ILantariaStaticDataItem or the cast throws.
                        var ownedItemsAdded = itemsAdded.Cast<ILantariaStaticDataItem>()
                                                   .Where(item => _dataItemQualityFilter.IsValid(item))
                                                   .OrderBy(i => i.TimeStamp);

                        foreach (var dataItem in ownedItemsAdded)
                        {
                            int singleChannelIndex;
                            Dictionary<CorrelationSeriesDataIdentifier, int> correlationChannelIndexes;
                            InsertDataItem(dataItem, singleChannelInfo, out singleChannelIndex, out correlationChannelIndexes);

                            dualIndexes.AddRange(correlationChannelIndexes);
                            singleIndexes.Add(new KeyValuePair<DataEntitySeriesDataIdentifier, int>(seriesDataIdentifier, singleChannelIndex));

                            // Counters follow only stored points, so they change only for items
                            // that passed the filter.
                            IncrementQuality(dataItem, singleChannelInfo);
                        }
                    }
                }
                finally
                {
                    _lock.ExitWriteLock();
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }
        }

        private void HandleDataItemCollectionItemsRemoved(DataEntitySeriesDataIdentifier seriesDataIdentifier,
            IEnumerable<ILantariaDataItem> itemsRemoved,
            out IEnumerable<KeyValuePair<DataEntitySeriesDataIdentifier, int>> newSingleIndex,
            out IEnumerable<KeyValuePair<CorrelationSeriesDataIdentifier, int>> newDualIndex)
        {
            if (itemsRemoved == null)
            {
                throw new ArgumentNullException("itemsRemoved");
            }

            var singleIndexes = new List<KeyValuePair<DataEntitySeriesDataIdentifier, int>>();
            newSingleIndex = singleIndexes;

            var dualIndexes = new List<KeyValuePair<CorrelationSeriesDataIdentifier, int>>();
            newDualIndex = dualIndexes;

            _lock.EnterUpgradeableReadLock();
            try
            {
                _lock.EnterWriteLock();
                try
                {
                    SingleChannelInfo singleChannelInfo;

                    if (_singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo))
                    {
                        singleChannelInfo.RemoveDataItemsFromUnfilteredItems(itemsRemoved);

                        // The filter is applied again so that only items which were stored are
                        // removed. Newest first keeps the reported indexes valid when they are
                        // applied in sequence.
                        var ownedItemsRemoved = itemsRemoved
                            .Where(item => _dataItemQualityFilter.IsValid(item))
                            .OrderByDescending(i => i.TimeStamp);
                        foreach (var dataItem in ownedItemsRemoved.Cast<ILantariaStaticDataItem>())
                        {
                            int singleChannelIndex;
                            Dictionary<CorrelationSeriesDataIdentifier, int> correlationChannelIndexes;
                            RemoveDataItem(dataItem, singleChannelInfo, out singleChannelIndex, out correlationChannelIndexes);

                            dualIndexes.AddRange(correlationChannelIndexes);

                            // A channel index of -1 is not reported to listeners.
                            if (singleChannelIndex != -1)
                                // for correlation over a filtered dataset : not already inserted in series data
                            {
                                singleIndexes.Add(new KeyValuePair<DataEntitySeriesDataIdentifier, int>(seriesDataIdentifier, singleChannelIndex));
                                DecrementQuality(dataItem, singleChannelInfo);
                            }
                        }
                    }
                }
                finally
                {
                    _lock.ExitWriteLock();
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }
        }

        private void HandleDataItemCollectionItemsUpdated(DataEntitySeriesDataIdentifier dataEntitySeriesDataIdentifier,
            IEnumerable<ILantariaDataItem> itemsUpdated,
            out IEnumerable<KeyValuePair<DataEntitySeriesDataIdentifier, int>> newSingleIndex,
            out IEnumerable<KeyValuePair<CorrelationSeriesDataIdentifier, int>> newDualIndex)
        {
            if (itemsUpdated == null)
            {
                throw new ArgumentNullException("itemsUpdated");
            }

            var singleIndexes = new List<KeyValuePair<DataEntitySeriesDataIdentifier, int>>();
            newSingleIndex = singleIndexes;

            var dualIndexes = new List<KeyValuePair<CorrelationSeriesDataIdentifier, int>>();
            newDualIndex = dualIndexes;

            _lock.EnterUpgradeableReadLock();
            try
            {
                _lock.EnterWriteLock();
                try
                {
                    SingleChannelInfo singleChannelInfo;
                    if (_singleChannelInfoDictionary.TryGetValue(dataEntitySeriesDataIdentifier, out singleChannelInfo))
                    {
                        // Only items valid under the current filter are considered. An item that
                        // passes is swapped in place at its timestamp and keeps its index. When no
                        // point exists at that timestamp, the value stays untouched but an Update
                        // with index -1 is still reported.
                        foreach (var dataItem in itemsUpdated.Where(item => _dataItemQualityFilter.IsValid(item)).Cast<ILantariaStaticDataItem>())
                        {
                            int singleChannelIndex = GetSingleChannelIndexOfDataItem(dataEntitySeriesDataIdentifier, dataItem);
                            Dictionary<CorrelationSeriesDataIdentifier, int> correlationChannelIndexes = GetDualChannelIndexesOfDataItem(dataItem);

                            CorrelatedSeriesValue correlatedValue;
                            if (singleChannelInfo.TryGetCorrelatedValue(dataItem.TimeStamp, out correlatedValue))
                            {
                                // The quality may change with the update, so the old item's count
                                // is removed before the new one is added.
                                DecrementQuality(correlatedValue.DataItem, singleChannelInfo);
                                correlatedValue.DataItem = dataItem;
                                IncrementQuality(correlatedValue.DataItem, singleChannelInfo);
                            }

                            dualIndexes.AddRange(correlationChannelIndexes);
                            singleIndexes.Add(new KeyValuePair<DataEntitySeriesDataIdentifier, int>(dataEntitySeriesDataIdentifier, singleChannelIndex));
                        }
                    }
                }
                finally
                {
                    _lock.ExitWriteLock();
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Stores the point and then tries every pair. The pairs that gain a point report its new
        /// index.
        /// </summary>
        private void InsertDataItem(ILantariaStaticDataItem dataItem, SingleChannelInfo singleChannelInfo, out int singleChannelIndex,
            out Dictionary<CorrelationSeriesDataIdentifier, int> dualChannelIndexes)
        {
            var correlatedValue = new CorrelatedSeriesValue(singleChannelInfo, dataItem);
            singleChannelInfo.AddCorrelatedValues(dataItem.TimeStamp, correlatedValue);

            // Find index of inserted item
            singleChannelIndex = singleChannelInfo.GetCorrelatedTimestampIndex(dataItem.TimeStamp);

            // Update dual channels
            dualChannelIndexes = new Dictionary<CorrelationSeriesDataIdentifier, int>();
            foreach (var pair in _dualChannelInfoDictionary)
            {
                // Try to create a pair and insert it in the current dual channel
                int dualChannelIndex;
                if (TryUpdateDualChannel(pair.Value, pair.Key, correlatedValue, out dualChannelIndex))
                {
                    dualChannelIndexes.Add(pair.Key, dualChannelIndex);
                }
            }
        }

        /// <summary>
        /// Pairs the point with the other channel's point at the same timestamp. For an X item the
        /// partner is looked up as the Y channel, and for a Y item as the X channel. Returns false
        /// and -1 when the partner has no such point or the pair already holds that timestamp.
        /// </summary>
        private bool TryUpdateDualChannel(DualChannelInfo dualChannelInfo, CorrelationSeriesDataIdentifier dualChannelIdentifier, 
            CorrelatedSeriesValue correlatedValue, out int dualChannelIndex)
        {
            dualChannelIndex = -1;
            if (dualChannelIdentifier.XId.Equals(correlatedValue.DataItem.Configuration.Id))
            {
                var xId = new YCorrelationSeriesDataIdentifier(dualChannelIdentifier.YId, dualChannelIdentifier.FiltersDescriptors);
                SingleChannelInfo singleChannelInfo;
                CorrelatedSeriesValue yCorrelatedValue;

                if (_singleChannelInfoDictionary.TryGetValue(xId, out singleChannelInfo) &&
                    singleChannelInfo.TryGetCorrelatedValue(correlatedValue.DataItem.TimeStamp, out yCorrelatedValue) && //Check if there is a corresponding in XYchannel
                    !dualChannelInfo.CorrelatedValuePairs.ContainsKey(correlatedValue.DataItem.TimeStamp)) //Check if there is other pair with same timestamp in XY channel
                {
                    dualChannelInfo.CorrelatedValuePairs.Add(correlatedValue.DataItem.TimeStamp, new CorrelatedSeriesValuePairs(correlatedValue, yCorrelatedValue));
                    // The index is read after insertion, so it reflects pairs at earlier
                    // timestamps.
                    dualChannelIndex = dualChannelInfo.CorrelatedValuePairs.IndexOfKey(correlatedValue.DataItem.TimeStamp);
                    return true;
                }
            }
            else if (dualChannelIdentifier.YId.Equals(correlatedValue.DataItem.Configuration.Id))
            {
                var yId = new XCorrelationSeriesDataIdentifier(dualChannelIdentifier.XId, dualChannelIdentifier.FiltersDescriptors);
                SingleChannelInfo singleChannelInfo;
                CorrelatedSeriesValue xCorrelatedValue;

                if (_singleChannelInfoDictionary.TryGetValue(yId, out singleChannelInfo) &&
                    singleChannelInfo.TryGetCorrelatedValue(correlatedValue.DataItem.TimeStamp, out xCorrelatedValue) && //Check if there is a corresponding in YXchannel
                    !dualChannelInfo.CorrelatedValuePairs.ContainsKey(correlatedValue.DataItem.TimeStamp)) //Check if there is other pair with same timestamp in YX channel
                {
                    dualChannelInfo.CorrelatedValuePairs.Add(correlatedValue.DataItem.TimeStamp, new CorrelatedSeriesValuePairs(xCorrelatedValue, correlatedValue));
                    dualChannelIndex = dualChannelInfo.CorrelatedValuePairs.IndexOfKey(correlatedValue.DataItem.TimeStamp);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A point that is not stored is not removed from the channel. Pairs are checked only when they use this entity, and each
        /// pair index is read before its RemoveAt so the reported value is the old position.
        /// </summary>
        private void RemoveDataItem(ILantariaStaticDataItem dataItem, SingleChannelInfo singleChannelInfo, out int singleChannelIndex, out Dictionary<CorrelationSeriesDataIdentifier, int> dualChannelIndexes)
        {
            // Find index of removed item
            singleChannelIndex = singleChannelInfo.GetCorrelatedTimestampIndex(dataItem.TimeStamp);

            if (singleChannelIndex != -1)
            {
                singleChannelInfo.RemoveCorrelatedValueAtIndex(singleChannelIndex);
            }

            // Update dual channels
            dualChannelIndexes = new Dictionary<CorrelationSeriesDataIdentifier, int>();
            foreach (var pair in _dualChannelInfoDictionary)
            {
                // Try to find correlated value in current dual channel and delete it
                if (pair.Key.XId.Equals(dataItem.Configuration.Id) || pair.Key.YId.Equals(dataItem.Configuration.Id))
                {
                    if (pair.Value.CorrelatedValuePairs.ContainsKey(dataItem.TimeStamp))
                    {
                        int index = pair.Value.CorrelatedValuePairs.IndexOfKey(dataItem.TimeStamp);

                        dualChannelIndexes.Add(pair.Key, index);
                        pair.Value.CorrelatedValuePairs.RemoveAt(index);
                    }
                }
            }
        }

        /// <summary>
        /// Re-enters the write lock that the callers already hold, which relies on the recursion
        /// policy. Every quality value has a key, because it was prefilled in SingleChannelInfo.
        /// </summary>
        private void IncrementQuality(ILantariaDataItem dataItem, SingleChannelInfo singleChannelInfo)
        {
            _lock.EnterWriteLock();
            try
            {
                singleChannelInfo.QualityCount[dataItem.Quality]++;
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        private void DecrementQuality(ILantariaDataItem dataItem, SingleChannelInfo singleChannelInfo)
        {
            _lock.EnterWriteLock();
            try
            {
                singleChannelInfo.QualityCount[dataItem.Quality]--;
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Returns -1 for an unknown channel or a timestamp that is not stored.
        /// </summary>
        private int GetSingleChannelIndexOfDataItem(DataEntitySeriesDataIdentifier seriesDataIdentifier, ILantariaStaticDataItem dataItem)
        {
            SingleChannelInfo singleChannelInfo;
            if (!_singleChannelInfoDictionary.TryGetValue(seriesDataIdentifier, out singleChannelInfo))
            {
                return -1;
            }

            return singleChannelInfo.GetCorrelatedTimestampIndex(dataItem.TimeStamp);
        }

        /// <summary>
        /// Only pairs that use this item's entity and hold its timestamp are included.
        /// </summary>
        private Dictionary<CorrelationSeriesDataIdentifier, int> GetDualChannelIndexesOfDataItem(ILantariaStaticDataItem dataItem)
        {
            var result = new Dictionary<CorrelationSeriesDataIdentifier, int>();
            foreach (var pair in _dualChannelInfoDictionary)
            {
                if (!pair.Key.XId.Equals(dataItem.Configuration.Id) && !pair.Key.YId.Equals(dataItem.Configuration.Id))
                {
                    continue;
                }

                var index = pair.Value.CorrelatedValuePairs.IndexOfKey(dataItem.TimeStamp);
                if (index != -1)
                {
                    result.Add(pair.Key, index);
                }
            }

            return result;
        }

        #endregion
    }
}
