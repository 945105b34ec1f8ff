/*
 * Groups incoming data and state items by timestamp into time slots cloned from a reference slot
 * that lists the expected entities, and raises TimeSlotSynchronized when a slot is full or its
 * timeout has passed. SetConsumedData keeps only items whose entity is in the reference slot,
 * inserts them through ProcessItemsInserted and registers a deadline for each timestamp not yet
 * pending. A background thread started in the constructor waits on _timeSlotTimeouts and marks
 * slots as timed out when their deadline passes. A completed slot is released together with every
 * earlier pending slot, and the last released timestamp becomes the boundary below which arrivals
 * are ignored. Dispose stops and joins that thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Items;

public class ItemsSynchronizer : IDisposable
{
    /// <summary>
    /// Initial capacity of the deadline list and the base of the overload warning: with the
    /// hysteresis of 25 the warning turns on above 325 pending slots and off again below 275.
    /// </summary>
    private static readonly int _defaultCapacity = 300;
    private static readonly int _warningTimeslotCountHysterisis = 25;

    /// <summary>
    /// Ordered by timestamp; ProcessTimeSlotSynchronized and InsertStateItems depend on iterating
    /// Values in ascending order.
    /// </summary>
    private readonly SortedDictionary<DateTime, TimeSlot> _pendingTimeSlots;
    /// <summary>
    /// Template holding every expected entity, with the default DateTime as timestamp; AddTimeSlot
    /// clones it for each new timestamp, and SetConsumedData filters against its keys.
    /// </summary>
    private readonly TimeSlot _referenceTimeSlot;
    private readonly string _name;
    /// <summary>
    /// Maps each deadline (now plus _timeout) to the slot timestamps that expire then; being
    /// sorted, Keys[0] is always the earliest deadline. It is also the monitor object the checker
    /// thread waits on.
    /// </summary>
    private readonly SortedList<DateTime, List<DateTime>> _timeSlotTimeouts;
    private readonly MonitoredThread _timeoutChecker;
    private readonly TimeSpan _timeout;
    /// <summary>
    /// True for data entities: then a timestamp equal to the last removed one is rejected instead
    /// of accepted, and late arrivals are logged as warnings rather than debug messages.
    /// </summary>
    private readonly bool _dataEntityMode;

    private bool _running = true;
    /// <summary>
    /// Late arrivals are only logged once RemoveTimeSlot has released at least one slot.
    /// </summary>
    private bool _atLeastOneTimeSlotRemoved = false;
    /// <summary>
    /// The default DateTime means nothing has been inserted since construction or ClearData;
    /// ProcessItemsInserted then takes the first timestamp as the boundary.
    /// </summary>
    private DateTime _lastRemovedTimestamp = DateTime.MinValue;
    /// <summary>
    /// Latches the overload warning so it is logged once per crossing instead of on every added
    /// slot.
    /// </summary>
    private bool _dataOverload = false;

    private static Logger _logger = LoggerProvider.GetLogger(nameof(ItemsSynchronizer));

    public event EventHandler<SynchronizationEventArgs> TimeSlotSynchronized;

    /// <summary>
    /// Rejects timeouts above 30 seconds and starts the checker thread at once; with no deadlines
    /// registered it waits until SetConsumedData pulses the monitor.
    /// </summary>
    private ItemsSynchronizer([NotNull] string name, TimeSpan timeout)
    {
        if (timeout > TimeSpan.FromSeconds(30))
        {
            throw new ArgumentException("Maximum timeout value need to be set to 30 seconds!");
        }

        _pendingTimeSlots = new SortedDictionary<DateTime, TimeSlot>();

        _timeout = timeout;
        _name = name;

        _timeSlotTimeouts = new SortedList<DateTime, List<DateTime>>(_defaultCapacity);
        _timeoutChecker = new MonitoredThread(CheckTimeouts, "Timeout checker for timeslots of items synchronizer " + name, true);
        _timeoutChecker.Thread.Start();
    }

    public ItemsSynchronizer([NotNull][ItemNotEmpty] IEnumerable<IDataEntity> dataEntities, [CanBeNull] string name, TimeSpan timeout)
        : this(name, timeout)
    {
        // The template's timestamp is irrelevant since Clone gives each copy its own.
        _referenceTimeSlot = new TimeSlot(new DateTime(), dataEntities);
        _dataEntityMode = true;
    }

    public ItemsSynchronizer([NotNull][ItemNotEmpty] IEnumerable<ILantariaStateEntity> stateEntities, [CanBeNull] string name, TimeSpan timeout)
        : this(name, timeout)
    {
        _referenceTimeSlot = new TimeSlot(new DateTime(), stateEntities);
        _dataEntityMode = false;
    }

    /// <summary>
    /// The pending check runs before the insert, so a deadline is added only for the call that
    /// creates a slot. Example: first call for T at time N with a 5 s timeout registers N+5s → T; a
    /// second call for T finds the slot and adds none. If the slot fills and is released before
    /// N+5s, OnTimeoutPulsed finds no slot for T and skips it.
    /// </summary>
    public void SetConsumedData([NotNull] IConsumedData consumedData)
    {
        var handledDataItems = consumedData.Data.Where(d => _referenceTimeSlot.DataItems.ContainsKey(d.EntityIdentifier)).ToArray();
        if (handledDataItems.Any())
        {
            var cachedReferenceTimeSlot = ContainsTimeSlot(consumedData.TimeStamp);
            InsertDataItems(consumedData.TimeStamp, handledDataItems);

            if (!cachedReferenceTimeSlot)
            {
                lock (_timeSlotTimeouts)
                {
                    AddTimeSlotTimeout(LantariaEnvironment.Instance.Now.Add(_timeout), consumedData.TimeStamp);
                    // Wakes the checker so it recomputes its wait against a deadline that may be
                    // earlier than the one it sleeps on.
                    Monitor.Pulse(_timeSlotTimeouts);
                }
            }
        }

        // State notifications are matched by the identifier of their item and inserted one at a
        // time, since each may target a different slot.
        var handledState = consumedData.States.Where(d => _referenceTimeSlot.StateItems.ContainsKey(d.Item.EntityIdentifier)).ToArray();
        if (handledState.Any())
        {
            var cachedReferenceTimeSlot = ContainsTimeSlot(consumedData.TimeStamp);

            foreach (var handledNotification in handledState)
            {
                InsertStateItems(consumedData.TimeStamp, handledNotification);
            }

            if (!cachedReferenceTimeSlot)
            {
                lock (_timeSlotTimeouts)
                {
                    AddTimeSlotTimeout(LantariaEnvironment.Instance.Now.Add(_timeout), consumedData.TimeStamp);
                    Monitor.Pulse(_timeSlotTimeouts);
                }
            }
        }
    }

    /// <summary>
    /// Takes _timeSlotTimeouts before _pendingTimeSlots, the same order the checker thread uses
    /// through OnTimeoutPulsed. Resetting the boundary makes the next insert start a fresh
    /// sequence.
    /// </summary>
    public void ClearData()
    {
        lock (_timeSlotTimeouts)
        lock (_pendingTimeSlots)
        {
            _lastRemovedTimestamp = default(DateTime);
            _atLeastOneTimeSlotRemoved = false;
            _pendingTimeSlots.Clear();
            _timeSlotTimeouts.Clear();
        }
    }

    /// <summary>
    /// Clearing _running and pulsing lets the checker leave its wait and its loop; Join then blocks
    /// until the thread has ended.
    /// </summary>
    public void Dispose()
    {
        try
        {
            _running = false;

            lock (_timeSlotTimeouts)
            {
                Monitor.PulseAll(_timeSlotTimeouts);
            }

            _timeoutChecker.Thread.Join();
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Could not stop the timeout checker of the items synchronizer");
        }
    }

    /// <summary>
    /// Several slot timestamps can share one deadline, so they are collected in a list per key.
    /// Callers hold the _timeSlotTimeouts lock.
    /// </summary>
    private void AddTimeSlotTimeout(DateTime timeout, DateTime timeStamp)
    {
        if (_timeSlotTimeouts.TryGetValue(timeout, out List<DateTime> timeouts))
        {
            timeouts.Add(timeStamp);
        }
        else
        {
            _timeSlotTimeouts.Add(timeout, new List<DateTime>(1) { timeStamp });
        }
    }

    /// <summary>
    /// Thread body: holds the _timeSlotTimeouts lock throughout, releasing it only inside
    /// Monitor.Wait, which is where SetConsumedData and Dispose get in to pulse.
    /// </summary>
    private void CheckTimeouts()
    {
        try
        {
            lock (_timeSlotTimeouts)
            {
                while (_running)
                {
                    TimeSpan timeout = TimeSpan.Zero;
                    List<DateTime> timestamps;

                    // Pops every due deadline, earliest first. Afterwards timeout holds the
                    // positive time left to the next deadline, or a non-positive value when the
                    // list is empty, which leads to an unbounded wait. Example: next deadline 2 s
                    // away gives Wait(2 s).
                    while (_timeSlotTimeouts.Count > 0 && (timeout = _timeSlotTimeouts.Keys[0].Subtract(LantariaEnvironment.Instance.Now)) <= TimeSpan.Zero)
                    {
                        timestamps = _timeSlotTimeouts[_timeSlotTimeouts.Keys[0]];
                        OnTimeoutPulsed(timestamps);
                        _timeSlotTimeouts.Remove(_timeSlotTimeouts.Keys[0]);
                    }

                    if (timeout > TimeSpan.Zero)
                    {
                        Monitor.Wait(_timeSlotTimeouts, timeout);
                    }
                    else
                    {
                        Monitor.Wait(_timeSlotTimeouts);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex, null);
        }
    }

    /// <summary>
    /// Rejects an empty collection or one holding null, then inserts all items into the single slot
    /// for timeStamp.
    /// </summary>
    private void InsertDataItems(DateTime timeStamp, [ItemNotEmpty] IEnumerable<ILantariaDataItem> items)
    {
        if (!items.Any())
        {
            throw new ArgumentException("Cannot insert an empty collection of data items", nameof(items));
        }

        if (items.Any(i => i is null))
        {
            throw new ArgumentException("There are elements being null inside the collection", nameof(items));
        }

        ProcessItemsInserted(timeStamp, (ts) => ts.Insert(items));
    }

    /// <summary>
    /// An item goes into the pending slot whose timestamp equals its TimeStampBegin for an
    /// addition, or its TimeStampEnd for an update or deletion, and then into the slot for the
    /// consumed timestamp unless that same slot was completed here.
    /// </summary>
    private void InsertStateItems(DateTime timeStamp, StateItemNotification stateItemNotification)
    {
        var replayedTs = false;
        var completedTimeSlots = new List<TimeSlot>();
        lock (_pendingTimeSlots)
        {
            DateTime dataNotificationTimeStamp;
            switch (stateItemNotification.NotificationInformation.NotificationType)
            {
                case LantariaItemNotificationType.Addition:
                    dataNotificationTimeStamp = stateItemNotification.Item.TimeStampBegin;
                    break;
                case LantariaItemNotificationType.Update:
                case LantariaItemNotificationType.Deletion:
                    dataNotificationTimeStamp = stateItemNotification.Item.TimeStampEnd;
                    break;
                default:
                    throw new NotSupportedException("Unknown state item notification type");
            }

            // Ascending order lets the loop skip earlier slots and stop at the first later one;
            // keys are unique, so at most one slot matches.
            foreach (var ts in _pendingTimeSlots.Values)
            {
                if (ts.TimeStamp < dataNotificationTimeStamp)
                {
                    continue;
                }
                else if (ts.TimeStamp > dataNotificationTimeStamp)
                {
                    break;
                }

                ts.Insert(stateItemNotification.Item);

                if (ts.IsFull)
                {
                    // Slots are only collected here because removing entries from
                    // _pendingTimeSlots while enumerating its Values would invalidate the
                    // enumerator; RemoveTimeSlot runs after the loop.
                    ProcessTimeSlotSynchronized(ref completedTimeSlots, false);

                    if (ts.TimeStamp.Equals(timeStamp))
                    {
                        replayedTs = true;
                    }
                }
            }

            RemoveTimeSlot(completedTimeSlots);
        }

        // Handlers are called after the lock is released.
        foreach (var ts in completedTimeSlots)
        {
            NotifyTimeSlotSynchronized(ts);
        }

        if (!replayedTs)
        {
            ProcessItemsInserted(timeStamp, (ts) => ts.Insert(stateItemNotification.Item));
        }
    }

    private bool ContainsTimeSlot(DateTime timestamp)
    {
        lock (_pendingTimeSlots)
        {
            return _pendingTimeSlots.ContainsKey(timestamp);
        }
    }

    /// <summary>
    /// Four cases: first insert sets the boundary and adds the slot; an existing slot is updated; a
    /// timestamp after the boundary adds a slot; otherwise the item is dropped and, once a slot has
    /// been released, logged as late. Example: boundary 10:00:05 and a new 10:00:05 is dropped in
    /// data entity mode but added in state mode.
    /// </summary>
    private void ProcessItemsInserted(DateTime timeStamp, Action<TimeSlot> inserter)
    {
        var removedTimeSlots = new List<TimeSlot>();

        lock (_pendingTimeSlots)
        {
            if (_lastRemovedTimestamp == default(DateTime))
            {
                _lastRemovedTimestamp = timeStamp;
                AddTimeSlot(timeStamp, inserter, ref removedTimeSlots);
            }
            else if (_pendingTimeSlots.TryGetValue(timeStamp, out TimeSlot timeSlot))
            {
                UpdateTimeSlot(timeStamp, inserter, ref removedTimeSlots, timeSlot);
            }
            else if ((_dataEntityMode && timeStamp > _lastRemovedTimestamp) || (!_dataEntityMode && timeStamp >= _lastRemovedTimestamp))
            {
                AddTimeSlot(timeStamp, inserter, ref removedTimeSlots);
            }
            else if (_atLeastOneTimeSlotRemoved)
            {
                var message = $"{_name} - Late Arrival: time slot {timeStamp:o} late arrived (boundary {_lastRemovedTimestamp:o})";

                if (_dataEntityMode)
                {
                    _logger.Warning(message);
                }
                else
                {
                    _logger.Debug(message);
                }

                _logger.Trace("Late Arrival - Synchronizer [{0}] time stamp [{1}] boundary [{2}]", _name, timeStamp, _lastRemovedTimestamp);
            }
        }

        // Events fire outside the lock, in the order the slots were released.
        foreach (TimeSlot timeSlot in removedTimeSlots)
        {
            NotifyTimeSlotSynchronized(timeSlot);
        }
    }

    /// <summary>
    /// Called with _pendingTimeSlots already locked by ProcessItemsInserted; the nested lock is
    /// reentrant. A slot that is full right after insertion is released immediately.
    /// </summary>
    private void AddTimeSlot(DateTime timeStamp, Action<TimeSlot> inserter, ref List<TimeSlot> removedTimeSlots)
    {
        _logger.Trace("Synchronizer [{0}] add time slot {1:o}", _name, timeStamp);

        TimeSlot cachedReferenceTimeSlot = _referenceTimeSlot.Clone(timeStamp);

        inserter(cachedReferenceTimeSlot);

        lock (_pendingTimeSlots)
        {
            _pendingTimeSlots.Add(timeStamp, cachedReferenceTimeSlot);
        }

        if (cachedReferenceTimeSlot.IsFull)
        {
            ProcessTimeSlotSynchronized(ref removedTimeSlots);
        }

        if (!_dataOverload && _pendingTimeSlots.Count > _defaultCapacity + _warningTimeslotCountHysterisis)
        {
            _logger.Warning($"{_name}: synchronizer exceeds the default capacity of {_defaultCapacity - _warningTimeslotCountHysterisis} time slots!");
            _dataOverload = true;
        }
    }

    private void UpdateTimeSlot(DateTime timeStamp, Action<TimeSlot> inserter, ref List<TimeSlot> removedTimeSlots, TimeSlot timeSlot)
    {
        _logger.Trace("Synchronizer [{0}] update time slot {1:o}", _name, timeStamp);

        inserter(timeSlot);

        if (timeSlot.IsFull)
        {
            ProcessTimeSlotSynchronized(ref removedTimeSlots);
        }
    }

    /// <summary>
    /// Handler exceptions are logged so they do not propagate into the inserting caller or the
    /// timeout thread.
    /// </summary>
    private void NotifyTimeSlotSynchronized(TimeSlot timeSlot)
    {
        try
        {
            TimeSlotSynchronized?.Invoke(this, new SynchronizationEventArgs(timeSlot));
        }
        catch (Exception ex)
        {
            _logger.Error(ex, $"{_name}: synchronizer catch exceptions while notifier handler is processing time slot {timeSlot.TimeStamp:o}");
        }
    }

    /// <summary>
    /// Collects slots in ascending order up to the end of the first run of full or timed-out slots,
    /// so earlier incomplete slots are released with it. Example: A incomplete, B full, C timed
    /// out, D incomplete collects A, B and C.
    /// </summary>
    private void ProcessTimeSlotSynchronized(ref List<TimeSlot> removedTimeSlots, bool removeSlots = true)
    {
        var timeSlots = new List<TimeSlot>();

        lock (_pendingTimeSlots)
        {
            bool fullFound = false;

            foreach (TimeSlot ts in _pendingTimeSlots.Values)
            {
                if (ts.IsFull || ts.HasTimeout)
                {
                    fullFound = true;
                }
                else if (fullFound)
                {
                    break;
                }

                timeSlots.Add(ts);
            }
        }

        // InsertStateItems passes false because it is still enumerating _pendingTimeSlots and
        // removes the slots itself afterwards.
        if (removeSlots)
        {
            RemoveTimeSlot(timeSlots);
        }

        removedTimeSlots.AddRange(timeSlots);
    }

    /// <summary>
    /// Slots arrive in ascending order, so _lastRemovedTimestamp ends at the latest released
    /// timestamp.
    /// </summary>
    private void RemoveTimeSlot(IEnumerable<TimeSlot> timeSlots)
    {
        if (timeSlots.Any())
        {
            _atLeastOneTimeSlotRemoved = true;
            lock (_pendingTimeSlots)
            {
                foreach (TimeSlot ts in timeSlots)
                {
                    _pendingTimeSlots.Remove(ts.TimeStamp);
                    _lastRemovedTimestamp = ts.TimeStamp;
                }
            }

            if (_dataOverload && _pendingTimeSlots.Count < _defaultCapacity - _warningTimeslotCountHysterisis)
            {
                _logger.Warning($"{_name}: synchronizer is in the default capacity of {_defaultCapacity - _warningTimeslotCountHysterisis} time slots!");
                _dataOverload = false;
            }
        }
    }

    /// <summary>
    /// Runs on the checker thread with _timeSlotTimeouts locked. Each still-pending slot is marked
    /// as timed out and released together with the slots before it; timestamps no longer pending
    /// are skipped.
    /// </summary>
    private void OnTimeoutPulsed(IEnumerable<DateTime> timestamps)
    {
        var fullTimeSlots = new List<TimeSlot>();

        lock (_pendingTimeSlots)
        {
            foreach (var timestamp in timestamps)
            {
                if (_pendingTimeSlots.TryGetValue(timestamp, out TimeSlot ts))
                {
                    ts.NotifyTimeout();
                    ProcessTimeSlotSynchronized(ref fullTimeSlots);
                }
            }
        }

        foreach (TimeSlot ts in fullTimeSlots)
        {
            _logger.Trace($"{_name}: synchronizer raise time out for time slot {ts.TimeStamp:o}");
            NotifyTimeSlotSynchronized(ts);
        }
    }
}

/// <summary>
/// Carries a released slot to handlers; SynchronizedSuccessfully is false for a slot released by
/// timeout or released as an earlier incomplete slot.
/// </summary>
public class SynchronizationEventArgs : EventArgs
{
    public DateTime TimeStamp { get; }

    public bool SynchronizedSuccessfully { get; }

    public IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> DataItems { get; }

    public IDictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> StateItems { get; }

    internal SynchronizationEventArgs(TimeSlot timeSlot)
    {
        TimeStamp = timeSlot.TimeStamp;
        DataItems = timeSlot.DataItems;
        StateItems = timeSlot.StateItems;
        // Reflects the slot's state at the moment it was released.
        SynchronizedSuccessfully = timeSlot.IsFull;
    }
}
