using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Server.Core.LiveData;

/// <summary>
/// Buffers values per entity between timer ticks and hands them to the group in one batch per tick.
/// A tick is skipped while more than 10 earlier sends are still running, so values keep
/// accumulating instead of piling up threads.
/// </summary>
class LiveDataGroupStreamingController : ILiveDataListener
{
    /// <summary>
    ///     Dictionary of entity identifier and corresponding values.
    /// </summary>
    private readonly Dictionary<ILantariaDataEntityIdentifier, List<ILantariaDataItem>> _valuesToSend;

    /// <summary>
    ///     Timer that trigger value sending.
    /// </summary>
    private readonly Timer _timer;

    /// <summary>
    ///     Group that is in use.
    /// </summary>
    private readonly LiveDataGroup _group;

    /// <summary>
    ///     Logger.
    /// </summary>
    private readonly Logger _logger;

    /// <summary>
    ///     Number of currently pending callback.
    /// </summary>
    private int _pendingCallbackCount;

    /// <summary>
    ///     Synchronisation object.
    /// </summary>
    private readonly object _sync = new object();

    /// <summary>
    ///     Initializes a new instance of the <see cref="LiveDataGroupStreamingController" /> class.
    /// </summary>
    /// <param name="group">Group. Cannot be <code>null</code>.</param>
    /// <param name="logger">Logger.</param>
    public LiveDataGroupStreamingController(LiveDataGroup group, Logger logger)
    {
        _group = @group ?? throw new ArgumentNullException("group");
        _logger = logger;
        _pendingCallbackCount = 0;
        // The timer is created stopped (infinite due time) and only begins ticking once
        // OnGroupStarted is called.
        _timer = new Timer(SendValues, null, TimeSpan.FromMilliseconds(-1), _group.UpdateRate);
        _valuesToSend = new Dictionary<ILantariaDataEntityIdentifier, List<ILantariaDataItem>>();
    }

    /// <summary>
    ///     Method called when an entity has been added to the group.
    /// </summary>
    /// <param name="identifier">Entity identifier. Cannot be <code>null</code>.</param>
    public void OnEntityAdded(ILantariaDataEntityIdentifier identifier)
    {
        // Adding an identifier that is already present throws.
        lock (_sync)
        {
            _valuesToSend.Add(identifier, new List<ILantariaDataItem>());
        }
    }

    /// <summary>
    ///     Method called when an entity has been removed from the group.
    /// </summary>
    /// <param name="identifier">Entity identifier. Cannot be <code>null</code>.</param>
    public void OnEntityRemoved(ILantariaDataEntityIdentifier identifier)
    {
        lock (_sync)
        {
            _valuesToSend.Remove(identifier);
        }
    }

    /// <summary>
    ///     Method called when entities has been cleared from the group.
    /// </summary>
    public void OnEntitiesCleared()
    {
        lock (_sync)
        {
            _valuesToSend.Clear();
        }
    }

    /// <summary>
    ///     Method called when the group has been started.
    /// </summary>
    public void OnGroupStarted()
    {
        // A due time of zero sends the first batch at once, after which sends repeat at the
        // group's update rate.
        _timer.Change(TimeSpan.Zero, _group.UpdateRate);
    }

    /// <summary>
    ///     Method called when the group has been stopped.
    /// </summary>
    public void OnGroupStopped()
    {
        // An infinite due time halts the timer while keeping the period, so a later start resumes
        // it; values received while stopped stay buffered.
        _timer.Change(TimeSpan.FromMilliseconds(-1), _group.UpdateRate);
    }

    /// <summary>
    ///     Method called when new values are available for an entity.
    /// </summary>
    /// <param name="timeStamp">Time stamp of the values.</param>
    /// <param name="items">New values. Cannot be <code>null</code>.</param>
    public void OnUpdated(DateTime timeStamp, IEnumerable<ILantariaDataItem> items)
    {
        lock (_sync)
        {
            foreach (ILantariaDataItem i in items)
            {
                // Values for entities that are not in the group are dropped without notice.
                if (_valuesToSend.TryGetValue(i.EntityIdentifier, out List<ILantariaDataItem> list))
                {
                    list.Add(i);
                }
            }
        }
    }

    /// <summary>
    ///     Disposes current object.
    /// </summary>
    public void Dispose()
    {
        _timer.Dispose();
        _valuesToSend.Clear();
    }

    /// <summary>
    ///     Sends values to group.
    /// </summary>
    /// <param name="state">Ignored.</param>
    private void SendValues(object state)
    {
        lock (_sync)
        {
            // Because the counter changes only under the lock, at most 11 sends can be in flight.
            // With 11 pending, a tick logs the backlog and returns before taking any values.
            if ((_pendingCallbackCount > 10))
            {
                _logger.Debug(
                    "Wait for last callback to complete before sending data again (there is {0} pending items)",
                    _valuesToSend.Sum(i => i.Value.Count));

                return;
            }

            ++_pendingCallbackCount;
        }

        try
        {
            // The buffers are drained under the lock, but Send runs outside it so that a slow send
            // does not block OnUpdated.
            List<ILantariaDataItem> itemsToUpdate;
            lock (_sync)
            {
                // Presizing to the total pending count, for example 3 entities holding 2, 0 and 5
                // values gives 7, avoids regrowing the list while copying.
                itemsToUpdate = new List<ILantariaDataItem>(_valuesToSend.Sum(i => i.Value.Count));
                foreach (List<ILantariaDataItem> pendingValues in _valuesToSend.Values)
                {
                    itemsToUpdate.AddRange(pendingValues);
                    // Clearing each list but keeping it as the dictionary value means the entity
                    // stays registered for later updates.
                    pendingValues.Clear();
                }
            }

            _group.Send(itemsToUpdate);
        }
        catch (Exception e) when (!ExceptionHelper.IsUnwrappable(e))
        {
            _logger.Error(e);
        }

        // This decrement runs whether the send succeeded or was caught and logged. An exception
        // that the filter lets through skips it, and the slot stays taken.
        lock (_sync)
        {
            --_pendingCallbackCount;
        }
    }
}
