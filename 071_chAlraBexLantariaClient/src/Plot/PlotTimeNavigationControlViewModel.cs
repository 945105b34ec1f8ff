/*
 * Keeps a sorted, reference-counted set of the timestamps of every time-navigable series in a
 * SeriesDocumentModel and turns it into a track-bar scale of 100 ms steps counted from the
 * earliest timestamp. Model and series events add or remove timestamps under _timestampsLock,
 * after which HandleTimestampsModified recomputes the last step and re-aligns CurrentIndex.
 * TrigUpdateModelValues records the wanted position in fields guarded by
 * _currentTimestampValueLock and wakes a background worker, which pushes that position into the
 * model and raises SelectedTimestampChanged. The constructor assigns Model before starting the
 * worker; Dispose stops the worker and detaches the event handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class PlotTimeNavigationControlViewModel
    {
        #region Fields

        /// <summary>
        /// Guards _timestamps and _series. Recursion is allowed because methods holding the write
        /// lock call helpers that take it again (HandleSeriesAdded into HandleTimestampAdded), and
        /// read-locked methods call read-locked helpers (HandleTimestampsModified into
        /// GetClosestDateTime).
        /// </summary>
        private readonly ReaderWriterLockSlim _timestampsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Guards _requestedTimestamp, _currentTimestamp, _propagateSync and
        /// _isTrackBarControlValueToMaximum, so the worker copies all four as one consistent
        /// snapshot.
        /// </summary>
        private readonly ReaderWriterLockSlim _currentTimestampValueLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Maps each distinct timestamp to the number of references added for it by the registered
        /// series. Keys stay sorted, so First() is the origin of the index scale and Last() is the
        /// newest timestamp.
        /// </summary>
        private readonly SortedList<DateTime, int> _timestamps = new SortedList<DateTime, int>();
        /// <summary>
        /// Series whose TimestampsModified event is currently subscribed.
        /// </summary>
        private readonly List<ITimeNavigableSeries> _series = new List<ITimeNavigableSeries>();

        private readonly Logger _logger = LoggerProvider.GetLogger(nameof(PlotTimeNavigationControlViewModel));

        /// <summary>
        /// Exact timestamp asked for, before any snapping; HandleTimestampsModified uses it to
        /// re-place CurrentIndex when the timestamp set changes.
        /// </summary>
        private DateTime? _requestedTimestamp;
        /// <summary>
        /// Timestamp the worker applies to the model; it is snapped to a stored timestamp only when
        /// TrigUpdateModelValues sets the requested timestamp without interpolation.
        /// </summary>
        private DateTime? _currentTimestamp;
        private bool _propagateSync;
        /// <summary>
        /// Copied from boundToEnd; with live data it makes the worker switch the model to
        /// DataSettingMode.LastValue.
        /// </summary>
        private bool _isTrackBarControlValueToMaximum;

        private SeriesDocumentModel _model;
        private MonitoredThread _worker;
        /// <summary>
        /// Signalled by TrigUpdateModelValues and Dispose. Being auto-reset, several signals before
        /// the worker wakes lead to a single pass that reads only the latest values.
        /// </summary>
        private readonly AutoResetEvent _autoResetEvent = new AutoResetEvent(false);
        #endregion

        #region Events

        /// <summary>
        /// SelectedTimestampChanged and RequestTrackBarUpdate are also raised from the worker
        /// thread, so their handlers can run on a thread other than the one that called into this
        /// class.
        /// </summary>
        public event EventHandler<EventArgs<DateTime?>> SelectedTimestampChanged;
        public event EventHandler RequestTrackBarUpdate;
        public event EventHandler<RequestChangeTrackBarValueEventArgs> RequestChangeTrackBarValue;
        public event EventHandler NumberOfTimestampsModified;
        public event EventHandler RequestUpdateTableLayoutVisibility;
        public event EventHandler RequestUpdateButtons;
        public event EventHandler RequestUpdateCurrentIndex;
        public event EventHandler SetFirstDataRequested;
        public event EventHandler SetLastDataRequested;

        #endregion Events

        #region Properties

        /// <summary>
        /// Track-bar position in 100 ms steps from the earliest timestamp; for example index 12
        /// maps to the first timestamp plus 1.2 s.
        /// </summary>
        public int? CurrentIndex { get; set; }

        /// <summary>
        /// While true, HandleTimestampsModified leaves CurrentIndex alone and sends no track-bar
        /// change.
        /// </summary>
        public bool IsModifyingValueFromSlider { get; set; }
        /// <summary>
        /// Index of the newest timestamp on the 100 ms scale, that is the last step, rather than a
        /// count of timestamps; null when no timestamps are held.
        /// </summary>
        public int? NumberOfTimestamps { get; private set; }

        /// <summary>
        /// The worker loop runs while this is true; Dispose clears it.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// When true, positions are used as exact 100 ms steps; when false, they are snapped to the
        /// nearest stored timestamp.
        /// </summary>
        public bool InterpolateDataItems { get; set; }

        public SeriesDocumentModel Model
        {
            get { return _model; }
            set
            {
                // The previous model's handlers, series and timestamps are dropped first, so no
                // old series keeps feeding _timestamps after the switch.
                if (_model != null)
                {
                    UnregisterModelEvents();

                    _timestampsLock.EnterWriteLock();

                    try
                    {
                        _series.ForEach(UnregisterSeriesEvents);
                        _series.Clear();
                        _timestamps.Clear();
                    }
                    finally
                    {
                        _timestampsLock.ExitWriteLock();
                    }
                }

                _model = value;

                // A null model leaves the view model empty and unsubscribed.
                if (_model == null) return;
                HandleSeriesAdded(_model.Series.OfType<ITimeNavigableSeries>());
                RegisterModelEvents();
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Model is assigned before StartWorkerThread because UpdateModelValues dereferences _model
        /// once it is signalled.
        /// </summary>
        public PlotTimeNavigationControlViewModel(SeriesDocumentModel model)
        {
            Active = true;
            InterpolateDataItems = false;
            Model = model;

            StartWorkerThread();
        }

        #endregion Constructors

        #region Methodes Publiques
        /// <summary>
        /// Clearing Active and then signalling makes the worker leave its loop at once instead of
        /// after the one-second timeout; Join waits for any pass in progress before the handlers
        /// are detached.
        /// </summary>
        public void Dispose()
        {
            Active = false;
            _autoResetEvent.Set();
            _worker?.Thread.Join();
            _worker = null;

            foreach (var series in _series.ToArray())
            {
                UnregisterSeriesEvents(series);
            }

            UnregisterModelEvents();

            _series.ForEach(UnregisterSeriesEvents);
            _series.Clear();
        }

        /// <summary>
        /// Converts CurrentIndex into the timestamps the worker should apply, stores them with the
        /// two flags and wakes the worker, so the model is updated asynchronously on the worker
        /// thread.
        /// </summary>
        public void TrigUpdateModelValues(bool propagateSync, bool boundToEnd, bool setRequestedTimestamp)
        {
            // These run before CurrentIndex is read, so any index a handler assigns is the one
            // converted below.
            RequestUpdateButtons?.Invoke(this, System.EventArgs.Empty);
            RequestUpdateCurrentIndex?.Invoke(this, System.EventArgs.Empty);

            var currentTimestamp = CurrentIndex.HasValue
                                       ? GetDateTimeFromIndex(CurrentIndex.Value)
                                       : null;

            DateTime? requestedTimestamp = null;

            // Interpolation always records the exact requested timestamp.
            if (InterpolateDataItems)
            {
                setRequestedTimestamp = true;
            }

            if (setRequestedTimestamp)
            {
                requestedTimestamp = currentTimestamp;

                // Without interpolation the applied timestamp snaps to the nearest stored one,
                // while the requested timestamp keeps the exact step: with 10:00:00 and 10:00:01
                // stored, index 4 gives 10:00:00.400, which snaps to 10:00:00.
                if (!InterpolateDataItems && currentTimestamp != null)
                {
                    currentTimestamp = GetClosestDateTime(currentTimestamp.Value);
                }
            }

            _currentTimestampValueLock.EnterWriteLock();

            try
            {
                // When setRequestedTimestamp is false, the earlier _requestedTimestamp is kept.
                if (setRequestedTimestamp)
                {
                    _requestedTimestamp = requestedTimestamp;
                }

                _currentTimestamp = currentTimestamp;
                _isTrackBarControlValueToMaximum = boundToEnd;
                _propagateSync = propagateSync;
            }
            finally
            {
                _currentTimestampValueLock.ExitWriteLock();
            }

            _autoResetEvent.Set();
        }

        /// <summary>
        /// Moves CurrentIndex to the latest stored timestamp strictly before the current position;
        /// nothing changes when there is no current position or no earlier timestamp.
        /// </summary>
        public void SetPreviousData()
        {
            _timestampsLock.EnterReadLock();

            try
            {
                RequestUpdateCurrentIndex?.Invoke(this, System.EventArgs.Empty);
                var currentDateTime = GetCurrentDateTime();

                if (currentDateTime != null)
                {
                    // Projecting keys to DateTime? makes "no match" come back as null instead of
                    // default(DateTime); since keys are sorted, the last match is the nearest
                    // earlier one.
                    var previousTimestampKvp = _timestamps.Select(kvp => new DateTime?(kvp.Key)).LastOrDefault(dateTime => dateTime < currentDateTime);

                    if (previousTimestampKvp != null)
                    {
                        var index = GetIndexFromDateTime(previousTimestampKvp.Value);

                        if (index != null)
                        {
                            CurrentIndex = index;

                            // The third argument is true only when the new index is the last step.
                            RequestChangeTrackBarValue?.Invoke(this,
                                                               new RequestChangeTrackBarValueEventArgs(
                                                                   CurrentIndex.Value, true,
                                                                   index == NumberOfTimestamps,
                                                                   true)
                                );
                        }
                    }
                }
            }
            finally
            {
                _timestampsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Mirror of SetPreviousData that picks the first stored timestamp strictly after the
        /// current position.
        /// </summary>
        public void SetNextData()
        {
            _timestampsLock.EnterReadLock();

            try
            {
                RequestUpdateCurrentIndex?.Invoke(this, System.EventArgs.Empty);
                var currentDateTime = GetCurrentDateTime();

                if (currentDateTime != null)
                {
                    var nextTimestampKvp = _timestamps.Select(kvp => new DateTime?(kvp.Key)).FirstOrDefault(dateTime => dateTime > currentDateTime);

                    if (nextTimestampKvp != null)
                    {
                        var index = GetIndexFromDateTime(nextTimestampKvp.Value);

                        if (index != null)
                        {
                            CurrentIndex = index;

                            RequestChangeTrackBarValue?.Invoke(this,
                                                               new RequestChangeTrackBarValueEventArgs(
                                                                   CurrentIndex.Value, true,
                                                                   index == NumberOfTimestamps,
                                                                   true)
                                );
                        }
                    }
                }
            }
            finally
            {
                _timestampsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Worker loop: each wake-up copies the shared state, pushes it into the model and then
        /// reports the applied timestamp.
        /// </summary>
        private void UpdateModelValues()
        {
            while (Active)
            {
                try
                {
                    // The one-second timeout lets the loop re-check Active even when no signal
                    // arrives.
                    var update = _autoResetEvent.WaitOne(TimeSpan.FromSeconds(1));

                    if (update)
                    {
                        // Dispose signals after clearing Active, so a wake-up can mean shutdown.
                        if (!Active)
                        {
                            break;
                        }

                        _currentTimestampValueLock.EnterReadLock();

                        DateTime? currentTimestamp, requestedTimestamp;
                        bool isTrackBarControlValueToMaximum, propagateSync;

                        try
                        {
                            currentTimestamp = _currentTimestamp;
                            requestedTimestamp = _requestedTimestamp;
                            isTrackBarControlValueToMaximum = _isTrackBarControlValueToMaximum;
                            propagateSync = _propagateSync;
                        }
                        finally
                        {
                            _currentTimestampValueLock.ExitReadLock();
                        }

                        // Live data bound to the end follows the newest value instead of a fixed
                        // timestamp.
                        if (isTrackBarControlValueToMaximum && Model.IsLiveData)
                        {
                            _model.DataSettingMode = DataSettingMode.LastValue;

                            _model.HandleActionBarSelectedTimestampChanged(requestedTimestamp, propagateSync);
                        }
                        else
                        {
                            _model.DataSettingMode = DataSettingMode.SpecificValue;

                            // With no position, for example when no timestamps are held, the model
                            // gets default(DateTime) as its specific value.
                            if (currentTimestamp == null)
                            {
                                _model.SetSpecificData(default(DateTime));
                            }
                            else
                            {
                                _model.HandleActionBarSelectedTimestampChanged(requestedTimestamp, propagateSync);

                                if (currentTimestamp != null)
                                {
                                    _model.SetSpecificData(currentTimestamp.Value);
                                    // CurrentIndex is recomputed from the applied timestamp, so
                                    // the track bar reflects where the model actually is.
                                    CurrentIndex = GetIndexFromDateTime(currentTimestamp.Value);

                                    if (CurrentIndex != null)
                                    {
                                        RequestTrackBarUpdate?.Invoke(this, System.EventArgs.Empty);
                                    }
                                }
                            }
                        }

                        // Raised after every handled wake-up with the snapshot's current
                        // timestamp, which can be null.
                        NotifySelectedTimestampChanged(currentTimestamp);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop continues, so one failing pass does not stop
                    // later updates.
                    _logger.Error(ex, "Error occured while waiting reset event");
                }
            }
        }

        #endregion Methodes Publiques

        #region Methodes Privees

        /// <summary>
        /// Runs UpdateModelValues on its own thread; it is called once, from the constructor.
        /// </summary>
        private void StartWorkerThread()
        {
            _worker = new MonitoredThread(UpdateModelValues, GetType().Name, true);
            _worker.Thread.Start();
        }

        /// <summary>
        /// Last step of the 100 ms scale, truncated: first 10:00:00.000 and last 10:00:02.350 give
        /// 2350 / 100 = 23.5, so 23. A single stored timestamp gives 0, and none gives null.
        /// </summary>
        private int? GetNumberOfTimestamps()
        {
            if (_timestamps.Any())
            {
                var first = _timestamps.First().Key;
                var delta = _timestamps.Last().Key - first;
                return (int)(delta.TotalMilliseconds / 100d);
            }

            return null;
        }

        /// <summary>
        /// Recomputes NumberOfTimestamps and, in SpecificValue mode, re-places CurrentIndex from
        /// _requestedTimestamp, because indexes are relative to the first timestamp and shift when
        /// it changes.
        /// </summary>
        private void HandleTimestampsModified()
        {
            // The mode is read once, so the whole method acts on the same value.
            DataSettingMode dataSettingMode = _model.DataSettingMode;

            RequestChangeTrackBarValueEventArgs eventArgsToSend = null;

            var modified = false;

            _timestampsLock.EnterReadLock();

            try
            {
                var numberOfTimestamps = GetNumberOfTimestamps();

                if (NumberOfTimestamps != numberOfTimestamps)
                {
                    NumberOfTimestamps = numberOfTimestamps;
                    modified = true;
                }

                DateTime? requestedTimestamp;

                _currentTimestampValueLock.EnterReadLock();

                try
                {
                    requestedTimestamp = _requestedTimestamp;
                }
                finally
                {
                    _currentTimestampValueLock.ExitReadLock();
                }

                // Skipped while IsModifyingValueFromSlider is set, or when nothing was requested.
                if (dataSettingMode == DataSettingMode.SpecificValue && requestedTimestamp != null && !IsModifyingValueFromSlider)
                {
                    var selectedTimestamp = InterpolateDataItems ? requestedTimestamp.Value : GetClosestDateTime(requestedTimestamp.Value);

                    var selectedIndex = GetIndexFromDateTime(selectedTimestamp);

                    if (selectedIndex != null)
                    {
                        // A negative index means the requested time lies at least one full step
                        // before the first timestamp; the position is then moved to the last step.
                        if (selectedIndex.Value < 0)
                        {
                            CurrentIndex = numberOfTimestamps;
                            eventArgsToSend = new RequestChangeTrackBarValueEventArgs(CurrentIndex.GetValueOrDefault(), true, true, true);
                        }
                        else
                        {
                            CurrentIndex = selectedIndex.Value;
                            // The third argument is true only when the index equals the last step.
                            eventArgsToSend = new RequestChangeTrackBarValueEventArgs(CurrentIndex.Value, false, selectedIndex == numberOfTimestamps, false);
                        }
                    }
                }
            }
            finally
            {
                _timestampsLock.ExitReadLock();
            }

            // Events are raised here, after _timestampsLock has been released, so handlers do not
            // run under the lock.
            if (modified)
            {
                NumberOfTimestampsModified?.Invoke(this, System.EventArgs.Empty);
            }

            if (eventArgsToSend != null)
            {
                RequestChangeTrackBarValue?.Invoke(this, eventArgsToSend);
            }

            RequestUpdateTableLayoutVisibility?.Invoke(this, System.EventArgs.Empty);

            // In LastValue mode the newest timestamp is announced as the selection, or null when
            // none is held.
            if (dataSettingMode == DataSettingMode.LastValue)
            {
                DateTime? lastTimestamp = null;

                _timestampsLock.EnterReadLock();

                try
                {
                    if (_timestamps.Any())
                    {
                        lastTimestamp = _timestamps.Last().Key;
                    }
                }
                finally
                {
                    _timestampsLock.ExitReadLock();
                }

                NotifySelectedTimestampChanged(lastTimestamp);
            }
        }

        /// <summary>
        /// Returns the stored timestamp nearest to value, and ties go to the later one: with
        /// 10:00:00 and 10:00:01 stored, 10:00:00.400 gives 10:00:00 and 10:00:00.500 gives
        /// 10:00:01. An exact match returns itself, an empty set returns value, and a value after
        /// the last timestamp returns the last one.
        /// </summary>
        private DateTime GetClosestDateTime(DateTime value)
        {
            _timestampsLock.EnterReadLock();

            try
            {
                var previousTime = _timestamps.Select(kvp => new DateTime?(kvp.Key)).LastOrDefault(dateTime => dateTime <= value);
                var nextTime = _timestamps.Select(kvp => new DateTime?(kvp.Key)).FirstOrDefault(dateTime => dateTime >= value);

                if (nextTime == null && previousTime == null)
                {
                    return value;
                }

                if (nextTime == null)
                {
                    return previousTime.Value;
                }

                // A value earlier than every stored timestamp yields default(DateTime).
                if (previousTime == null)
                {
                    return default(DateTime);
                }

                var valueTimeSpan = (value - previousTime.Value);
                return (nextTime.Value - value) > valueTimeSpan
                           ? previousTime.Value
                           : nextTime.Value;
            }
            finally
            {
                _timestampsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Registers each series and adds its timestamps, all under one write lock;
        /// HandleTimestampsModified runs afterwards, outside the lock, and only if some series had
        /// timestamps.
        /// </summary>
        private void HandleSeriesAdded(IEnumerable<ITimeNavigableSeries> series)
        {
            var modified = false;

            _timestampsLock.EnterWriteLock();

            try
            {
                series.ForEach(s =>
                               {
                                   _series.Add(s);
                                   RegisterSeriesEvents(s);

                                   if (s.Timestamps.Any())
                                   {
                                       modified = true;
                                       // Re-entering the write lock here works because the lock
                                       // supports recursion.
                                       HandleTimestampAdded(s.Timestamps);
                                   }
                               });
            }
            finally
            {
                _timestampsLock.ExitWriteLock();
            }

            if (modified)
            {
                HandleTimestampsModified();
            }
        }

        /// <summary>
        /// Unsubscribes each series and subtracts its timestamps from the counts under one write
        /// lock, then refreshes derived state if any were removed.
        /// </summary>
        private void HandleSeriesRemoving(IEnumerable<ITimeNavigableSeries> series)
        {
            bool modified = false;

            _timestampsLock.EnterWriteLock();

            try
            {
                series.ForEach(s =>
                               {
                                   UnregisterSeriesEvents(s);
                                   _series.Remove(s);

                                   if (s.Timestamps.Any())
                                   {
                                       modified = true;
                                       HandleTimestampRemoved(s.Timestamps);
                                   }
                               }
                    );
            }
            finally
            {
                _timestampsLock.ExitWriteLock();
            }

            if (modified)
            {
                HandleTimestampsModified();
            }
        }

        /// <summary>
        /// Always calls HandleTimestampsModified, which sets NumberOfTimestamps to null now that
        /// the set is empty.
        /// </summary>
        private void HandleAllSeriesRemoved()
        {
            _timestampsLock.EnterWriteLock();

            try
            {
                _series.ForEach(UnregisterSeriesEvents);
                _series.Clear();
                _timestamps.Clear();
            }
            finally
            {
                _timestampsLock.ExitWriteLock();
            }

            HandleTimestampsModified();
        }

        /// <summary>
        /// Adds one reference per timestamp: a timestamp shared by two series gets count 2 and
        /// stays after one of them is removed. A duplicate within one sequence is counted twice.
        /// </summary>
        private void HandleTimestampAdded(IEnumerable<DateTime> timestamps)
        {
            _timestampsLock.EnterWriteLock();

            try
            {
                foreach (var timestamp in timestamps)
                {
                    if (_timestamps.ContainsKey(timestamp))
                    {
                        ++_timestamps[timestamp];
                    }
                    else
                    {
                        _timestamps.Add(timestamp, 1);
                    }
                }
            }
            finally
            {
                _timestampsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Decrements counts and drops an entry when its count reaches zero; timestamps that are
        /// not held are ignored.
        /// </summary>
        private void HandleTimestampRemoved(IEnumerable<DateTime> timestamps)
        {
            if (!timestamps.Any()) return;

            _timestampsLock.EnterWriteLock();

            try
            {
                foreach (var timestamp in timestamps)
                {
                    if (_timestamps.ContainsKey(timestamp))
                    {
                        --_timestamps[timestamp];

                        if (_timestamps[timestamp] == 0)
                        {
                            _timestamps.Remove(timestamp);
                        }
                    }
                }
            }
            finally
            {
                _timestampsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Null when no index is set or no timestamps are held.
        /// </summary>
        private DateTime? GetCurrentDateTime()
        {
            return CurrentIndex == null
                       ? null
                       : GetDateTimeFromIndex(CurrentIndex.Value);
        }

        /// <summary>
        /// Inverse of GetIndexFromDateTime: index 5 with first timestamp 10:00:00 gives
        /// 10:00:00.500.
        /// </summary>
        private DateTime? GetDateTimeFromIndex(int index)
        {
            _timestampsLock.EnterReadLock();

            try
            {
                if (_timestamps.Any())
                {
                    var tmpDateTime = _timestamps.First().Key;
                    return tmpDateTime.AddMilliseconds(index * 100d);
                }

                return null;
            }
            finally
            {
                _timestampsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Whole 100 ms steps from the first timestamp, truncated toward zero: 250 ms later gives
        /// 2, 50 ms earlier gives 0 and 150 ms earlier gives -1. Null when no timestamps are held.
        /// </summary>
        private int? GetIndexFromDateTime(DateTime dateTime)
        {
            _timestampsLock.EnterReadLock();

            try
            {
                if (_timestamps.Any())
                {
                    var tmpDateTime = _timestamps.First().Key;

                    var delta = dateTime - tmpDateTime;
                    return (int)(delta.TotalMilliseconds / 100d);
                }

                return null;
            }
            finally
            {
                _timestampsLock.ExitReadLock();
            }
        }

        #region Model Events Handlers

        /// <summary>
        /// Follows a cursor moved elsewhere: takes the time value from the sync arguments and moves
        /// CurrentIndex to it, or keeps it as the requested timestamp when it cannot be mapped yet.
        /// </summary>
        private void OnModelSyncCursorPositionChanged(SeriesDocumentModel sender, CursorSyncEventArgs cursorSyncEventArgs)
        {
            // Syncs aimed only at data cursors are ignored.
            if (cursorSyncEventArgs.SyncDataCursorsOnly) return;

            DateTime? syncTimestamp = null;

            // A live, time-based cursor bound to the end sends the track bar to the last step.
            if (cursorSyncEventArgs.BoundToEnd && _model.IsLiveData && Equals(cursorSyncEventArgs.SeriesDimensionType, SeriesDimensionType.Time))
            {
                CurrentIndex = NumberOfTimestamps;
                RequestChangeTrackBarValue?.Invoke(this, new RequestChangeTrackBarValueEventArgs(NumberOfTimestamps.GetValueOrDefault(), false, true, true));
                return;
            }

            if (Equals(cursorSyncEventArgs.SeriesDimensionType, SeriesDimensionType.Time))
            {
                // A time dimension must come with DateTime arguments; any other argument type
                // throws NotSupportedException.
                var specificEventArgs = cursorSyncEventArgs as CursorSyncEventArgs<DateTime>;

                if (specificEventArgs == null)
                {
                    throw new NotSupportedException(Resources.CursorSyncEventArgsTypeNotSupported);
                }

                syncTimestamp = specificEventArgs.CursorValue;
            }
            else
            {
                // For two-index cursors, the second dimension supplies the time when it is the
                // time dimension; otherwise syncTimestamp stays null and nothing happens.
                var singleCursor2IndexesArgs = cursorSyncEventArgs as ISingleCursorSync2IndexesEventArgs;
                if (singleCursor2IndexesArgs != null && Equals(singleCursor2IndexesArgs.SeriesDimensionType2, SeriesDimensionType.Time))
                {
                    var specificEventArgs = cursorSyncEventArgs as SingleCursorSync2IndexesEventArgs<float, DateTime>;

                    if (specificEventArgs == null)
                    {
                        throw new NotSupportedException(Resources.CursorSyncEventArgsTypeNotSupported);
                    }

                    syncTimestamp = specificEventArgs.CursorValue2;
                }
            }

            if (syncTimestamp != null)
            {
                _timestampsLock.EnterReadLock();

                try
                {
                    var correspondingIndex = GetIndexFromDateTime(syncTimestamp.Value);

                    // A null index (no timestamps) or a negative one (before the first timestamp)
                    // cannot be shown, so the time is stored for HandleTimestampsModified to place
                    // the next time the timestamps change.
                    if (correspondingIndex != null && correspondingIndex.Value >= 0)
                    {
                        CurrentIndex = correspondingIndex;
                        RequestChangeTrackBarValue?.Invoke(this, new RequestChangeTrackBarValueEventArgs(CurrentIndex.Value, false, false, true));
                    }
                    else
                    {
                        _requestedTimestamp = syncTimestamp.Value;
                    }
                }
                finally
                {
                    _timestampsLock.ExitReadLock();
                }
            }
        }

        private void NotifySelectedTimestampChanged(DateTime? timestamp)
        {
            SelectedTimestampChanged?.Invoke(this, new EventArgs<DateTime?>(timestamp));
        }

        private void OnModelSeriesAdded(SeriesDocumentModel sender, SeriesAddedEventArgs args)
        {
            // Only series implementing ITimeNavigableSeries are tracked; others are ignored.
            var s = args.Series.OfType<ITimeNavigableSeries>();

            HandleSeriesAdded(s);
        }

        /// <summary>
        /// Subscribed to BeforeSeriesRemoved, so the timestamps are subtracted while the series are
        /// still in the model.
        /// </summary>
        private void OnModelSeriesRemoving(SeriesDocumentModel sender, SeriesRemovedEventArgs args)
        {
            HandleSeriesRemoving(args.Series.OfType<ITimeNavigableSeries>());
        }

        private void OnModelAllSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args)
        {
            HandleAllSeriesRemoved();
        }

        /// <summary>
        /// Forwarded unchanged to this view model's own subscribers, as is the last-data request
        /// below.
        /// </summary>
        private void OnModelSetFirstDataRequested(SeriesDocumentModel sender, System.EventArgs args)
        {
            SetFirstDataRequested?.Invoke(this, System.EventArgs.Empty);
        }

        private void OnModelSetLastDataRequested(SeriesDocumentModel sender, System.EventArgs args)
        {
            SetLastDataRequested?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Previous and next requests are handled here directly instead of being forwarded.
        /// </summary>
        private void OnModelSetPreviousDataRequested(SeriesDocumentModel sender, System.EventArgs args)
        {
            SetPreviousData();
        }

        private void OnModelSetNextDataRequested(SeriesDocumentModel sender, System.EventArgs args)
        {
            SetNextData();
        }

        #endregion Model Events Handlers

        #region Registrations Methods

        /// <summary>
        /// Every handler added here is removed in UnregisterModelEvents, so the two lists must stay
        /// in step.
        /// </summary>
        private void RegisterModelEvents()
        {
            _model.SeriesAdded += OnModelSeriesAdded;
            _model.BeforeSeriesRemoved += OnModelSeriesRemoving;
            _model.AllSeriesRemoved += OnModelAllSeriesRemoved;

            _model.SetFirstDataRequested += OnModelSetFirstDataRequested;
            _model.SetLastDataRequested += OnModelSetLastDataRequested;
            _model.SetPreviousDataRequested += OnModelSetPreviousDataRequested;
            _model.SetNextDataRequested += OnModelSetNextDataRequested;

            _model.SyncCursorPositionChanged += OnModelSyncCursorPositionChanged;
        }

        private void UnregisterModelEvents()
        {
            if (_model != null)
            {
                _model.SeriesAdded -= OnModelSeriesAdded;
                _model.BeforeSeriesRemoved -= OnModelSeriesRemoving;
                _model.AllSeriesRemoved -= OnModelAllSeriesRemoved;

                _model.SetFirstDataRequested -= OnModelSetFirstDataRequested;
                _model.SetLastDataRequested -= OnModelSetLastDataRequested;
                _model.SetPreviousDataRequested -= OnModelSetPreviousDataRequested;
                _model.SetNextDataRequested -= OnModelSetNextDataRequested;

                _model.SyncCursorPositionChanged -= OnModelSyncCursorPositionChanged;
            }
        }

        private void RegisterSeriesEvents(ITimeNavigableSeries series)
        {
            series.TimestampsModified += OnSeriesTimestampsModified;
        }

        private void UnregisterSeriesEvents(ITimeNavigableSeries series)
        {
            series.TimestampsModified -= OnSeriesTimestampsModified;
        }

        /// <summary>
        /// Applies additions before removals under one write lock, then refreshes derived state;
        /// events carrying no changes return early.
        /// </summary>
        private void OnSeriesTimestampsModified(ITimeNavigableSeries sender, TimestampsModifiedEventArgs args)
        {
            if (!args.RemovedTimestamps.Any() && !args.AddedTimestamps.Any()) return;

            _timestampsLock.EnterWriteLock();

            try
            {
                HandleTimestampAdded(args.AddedTimestamps);
                HandleTimestampRemoved(args.RemovedTimestamps);
            }
            finally
            {
                _timestampsLock.ExitWriteLock();
            }

            HandleTimestampsModified();
        }

        #endregion Registrations Methods

        #endregion Methodes Privees
    }
}
