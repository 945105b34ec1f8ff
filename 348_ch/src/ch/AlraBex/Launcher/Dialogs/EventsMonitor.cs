/*
 * Keeps a bounded, time-ordered buffer of at most 100 event items for the system and configuration
 * event entities of the active configuration. It first loads the history since server start, then
 * follows a live group. Start sets a starting flag and hands ProcessStart to a monitored task;
 * ProcessStart rechecks that flag under m_sync before each server step, so a Stop in between makes
 * it quit. Historical batches and live notifications both pass through AddEvent, UpdateEvent and
 * RemoveEvent under a lock on m_eventItems, collecting added, updated and removed sets.
 * ProcessNotifications then raises them outside that lock.
 */
namespace ch.AlraBex.Launcher.Dialogs
{
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Client.DataInterfaces;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;
    using ch.AlraBex.Lantaria.Threading;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Threading;


    internal class EventsMonitor : IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Comparer class used for sorting EventItems.
        /// </summary>
        private class EventItemIdentifierComparer : IComparer<ILantariaEventItemIdentifier>
        {
            /// <summary>
            /// Orders by TimeStamp; distinct identifiers with equal timestamps are ordered by
            /// hash code so they stay separate keys in the sorted dictionary.
            /// </summary>
            public int Compare(ILantariaEventItemIdentifier x, ILantariaEventItemIdentifier y)
            {
                // Items are ordered oldest first, so the dictionary's first key is always the
                // oldest buffered item.
                int result = x.TimeStamp.CompareTo(y.TimeStamp);
                // Two identifiers that are not Equal but share a timestamp must not compare as 0,
                // or the sorted dictionary would treat them as one key.
                if (result == 0 && !x.Equals(y))
                {
                    // For example, identifiers at the same timestamp with hash codes 5 and 9 give
                    // a negative result, so the first sorts before the second. If the hash codes
                    // also match, the result stays 0 and the dictionary treats them as the same
                    // key.
                    result = x.GetHashCode().CompareTo(y.GetHashCode());
                }
                return result;
            }
        }

        #region EventHandlers
        /// <summary>
        /// Raised from ProcessNotifications with items newly placed in the buffer, on whichever
        /// thread delivered the historical or live data.
        /// </summary>
        public event EventHandler<EventsMonitor, EventArgs<ILantariaEventItem[]>> EventsAdded;

        /// <summary>
        /// Raised with items that replaced an entry already held under the same identifier.
        /// </summary>
        public event EventHandler<EventsMonitor, EventArgs<ILantariaEventItem[]>> EventsUpdated;

        /// <summary>
        /// Raised with identifiers dropped from the buffer, either by deletion or by eviction of
        /// the oldest item.
        /// </summary>
        public event EventHandler<EventsMonitor, EventArgs<ILantariaEventItemIdentifier[]>> EventsRemoved;
        #endregion

        #region Number Of Event Constants
        /// <summary>
        /// Capacity of m_eventItems; AddEvent evicts the oldest entries to stay within it.
        /// </summary>
        private const int EVENT_MAX_BUFFER_SIZE = 100;
        #endregion


        /// <summary>
        /// Guarded by locking the dictionary itself, not m_sync.
        /// </summary>
        private readonly SortedDictionary<ILantariaEventItemIdentifier, ILantariaEventItem> m_eventItems;

        private readonly IServerDataInterface m_serverDataInterface;
        /// <summary>
        /// Assigned during start and set to null by Stop; while it is null, Stop skips all server
        /// calls.
        /// </summary>
        private IEventsProvider m_eventsProvider;

        /// <summary>
        /// Guards the starting and running flags and the provider and live group fields across
        /// Start, ProcessStart and Stop.
        /// </summary>
        private readonly object m_sync = new object();
        /// <summary>
        /// Stays Empty until a live group is created; the catch block in ProcessStart removes the
        /// group only when this is set.
        /// </summary>
        private Guid m_liveGroupId;
        /// <summary>
        /// Non-empty only while GetHistoricalEvents waits for history; the packet handler ignores
        /// packets carrying any other request id.
        /// </summary>
        private Guid m_historicalRequestId;

        private bool m_isStarting;
        private bool m_isRunning;

        public ILantariaEventItem[] EventItems
        {
            get
            {
                lock (m_eventItems)
                {
                    // Returns a copy in timestamp order, so callers can iterate it while the
                    // buffer keeps changing.
                    return m_eventItems.Values.ToArray();
                }
            }
        }



        public EventsMonitor(IServerDataInterface serverDataInterface)
        {
            m_eventItems = new SortedDictionary<ILantariaEventItemIdentifier, ILantariaEventItem>(Singleton<EventItemIdentifierComparer>.Instance);

            m_serverDataInterface = serverDataInterface;

            m_isStarting = false;
            m_isRunning = false;
        }


        /// <summary>
        /// Starts monitoring events.
        /// </summary>
        public void Start()
        {
            lock (m_sync)
            {
                // Throws when start is already in progress or finished; a new start is only
                // allowed after Stop has cleared both flags.
                if (m_isStarting)
                {
                    throw new InvalidOperationException("EventsMonitor is already starting");
                }

                if (m_isRunning)
                {
                    throw new InvalidOperationException("EventsMonitor is already starting");
                }

                m_isStarting = true;
                // m_isStarting stays true while ProcessStart runs on the monitored task; Stop sets
                // it to false, and ProcessStart checks for that.
                MonitoredTask.ExecuteTask(ProcessStart, "EventsMonitor-Start");
            }
        }

        private void ProcessStart()
        {
            IEnumerable<ResultInfo> resultInfo;
            IConfigurationSourceMetadata configurationMetadata;
            List<ILantariaEventEntity> eventEntities = null;
            try
            {
                // Reset first, so a failure before a live group exists does not try to remove a
                // stale group.
                m_liveGroupId = Guid.Empty;

                LantariaConfiguration activeConfiguration = m_serverDataInterface.ConfigurationProvider.GetActiveConfiguration(out resultInfo, out configurationMetadata);

                // A null configuration leaves eventEntities null. Only entities in the System or
                // Configuration domain are kept.
                eventEntities = activeConfiguration?.GetEventEntities().Where(e => e.DataDomain == DataDomain.System || e.DataDomain == DataDomain.Configuration).ToList();

                // A null list makes this comparison false, so with no configuration or no matching
                // entities the monitor goes straight to running without subscribing.
                if (eventEntities?.Count > 0)
                {
                    ILantariaEventEntityIdentifier[] ids = eventEntities.Select(e => e.Identifier).ToArray();

                    lock (m_sync)
                    {
                        // Stop was called while the configuration was being fetched; returning
                        // leaves m_isRunning false.
                        if (!m_isStarting)
                        {
                            return;
                        }
                        m_eventsProvider = m_serverDataInterface.EventsProvider;
                    }
                    // Blocks for up to one minute, outside m_sync, so Stop can still take the lock
                    // and cancel the history request meanwhile.
                    GetHistoricalEvents(ids);

                    lock (m_sync)
                    {
                        if (!m_isStarting)
                        {
                            return;
                        }
                        m_liveGroupId = m_eventsProvider.AddLiveGroup();
                        m_eventsProvider.AddLiveIdentifiers(m_liveGroupId, ids);
                        // Subscribed only after the identifiers are registered. A failed group
                        // start is logged only, and the monitor still becomes running.
                        m_eventsProvider.LiveEventsReceived += OnLiveEventsReceived;
                        if (!m_eventsProvider.TryStartLiveGroup(m_liveGroupId))
                        {
                            _logger.Error("Failed to start live group");
                        }
                    }
                }

                lock (m_sync)
                {
                    // Becomes running only if no Stop intervened. In either case the starting
                    // phase ends here.
                    if (m_isStarting)
                    {
                        m_isRunning = true;
                    }
                    m_isStarting = false;
                }
            }
            catch
            {
                lock (m_sync)
                {
                    // Removes a live group that was created before the failure. Errors during that
                    // removal are swallowed so that the original exception is the one rethrown.
                    if (!m_liveGroupId.Equals(Guid.Empty))
                    {
                        try
                        {
                            m_serverDataInterface.EventsProvider.RemoveLiveGroup(m_liveGroupId);
                        }
                        catch
                        {
                        }
                    }

                    m_isRunning = false;
                    m_isStarting = false;
                }

                throw;
            }
        }

        /// <summary>
        /// Stops the monitoring.
        /// </summary>
        public void Stop()
        {
            lock (m_sync)
            {
                // Server calls are made only while connected and after start has obtained a
                // provider. Each call has its own empty catch, so a failure never prevents the
                // flags from being reset.
                if (m_serverDataInterface.IsConnected && m_eventsProvider != null)
                {
                    try
                    {
                        if (!(m_historicalRequestId.Equals(Guid.Empty)))
                        {
                            // Cancels a history query that GetHistoricalEvents may still be
                            // waiting on.
                            m_eventsProvider.CancelRequest(m_historicalRequestId);
                        }
                    }
                    catch { }
                    try
                    {
                        m_eventsProvider.LiveEventsReceived -= OnLiveEventsReceived;
                        if (!m_eventsProvider.TryStopLiveGroup(m_liveGroupId))
                        {
                            _logger.Error("Failed to stop live group");
                        }
                        m_eventsProvider.RemoveLiveGroup(m_liveGroupId);
                    }
                    catch { }

                    m_eventsProvider = null;
                }

                // Clearing m_isStarting here is what makes an in-flight ProcessStart return at its
                // next check.
                m_isStarting = false;
                m_isRunning = false;
            }
        }

        void IDisposable.Dispose()
        {
            this.Stop();
        }

        #region Historical Values
        private void GetHistoricalEvents(IEnumerable<ILantariaEventEntityIdentifier> entities)
        {
            // Copied to a local so that Stop setting the field to null does not affect the request
            // and unsubscription below.
            IEventsProvider eventsProvider = m_eventsProvider;
            if (eventsProvider == null)
            {
                return;
            }
            EventFilter eventFilter = new EventFilter();
            entities.ForEach(e => eventFilter.EntityIdentifiers.Add(e));
            // Limits the query to the given entities and to the period from server start onward,
            // with no upper bound.
            eventFilter.Constraints.Add(new AbsoluteTimeConstraint(new TimeRange[] { new TimeRange(m_serverDataInterface.ServerManagementProvider.GetServerStartTime(), DateTime.MaxValue) }));

            List<ILantariaEventItem> historicalEventItems = new List<ILantariaEventItem>();
            int currentPacketSum = 0;
            int? total = null;

            using (var eventHandler = new AutoResetEvent(false))
            {
                // Collects the items of every packet for the current request and signals the wait
                // once IsAllPacketReceived reports completion.
                EventHandler<HistoricalItemReceivedEventArgs<ILantariaEventItem>> onHistoricalItemReceived = (object sender, HistoricalItemReceivedEventArgs<ILantariaEventItem> args) =>
                {
                    if (m_historicalRequestId.Equals(args.RequestId))
                    {
                        historicalEventItems.AddRange(args.Items ?? new List<ILantariaEventItem>());

                        if (IsAllPacketReceived(args.PacketNumber, ref currentPacketSum, ref total, args.PacketId))
                        {
                            eventHandler.Set();
                        }
                    }
                };
                // The handler is attached before the request is sent, so early packets are not
                // missed.
                eventsProvider.HistoricalItemReceived += onHistoricalItemReceived;

                m_historicalRequestId = Guid.NewGuid();
                eventsProvider.GetEventsAsync(m_historicalRequestId, eventFilter);

                // The result is ignored; after the one-minute timeout, whatever items have arrived
                // so far are processed.
                eventHandler.WaitOne(TimeSpan.FromMinutes(1));
                // Clearing the id makes the handler ignore any late packets for this request.
                m_historicalRequestId = Guid.Empty;
                eventsProvider.HistoricalItemReceived -= onHistoricalItemReceived;
            }

            HashSet<ILantariaEventItem> addedEvents = new HashSet<ILantariaEventItem>(Singleton<EventItemEqualityComparer>.Instance);
            HashSet<ILantariaEventItem> updatedEvents = new HashSet<ILantariaEventItem>(Singleton<EventItemEqualityComparer>.Instance);
            HashSet<ILantariaEventItemIdentifier> removedEvents = new HashSet<ILantariaEventItemIdentifier>();

            // History goes through AddEvent like live additions, so the buffer limit also applies
            // to it.
            lock (m_eventItems)
            {
                foreach (ILantariaEventItem eventItem in historicalEventItems)
                {
                    AddEvent(eventItem, addedEvents, updatedEvents, removedEvents);
                }
            }

            ProcessNotifications(addedEvents, updatedEvents, removedEvents);
        }

        /// <summary>
        /// Checks if the packet being received is the last packet. Increments the current packet sum then checks the total
        /// with the packetNumber of current packet and depending on packetIdentifier. 
        /// </summary>
        /// <param name="packetNumber"> The packetNumber of the current packet being received.</param>
        /// <param name="currentPacketSum">The sum of packet numbers received so far.</param>
        /// <param name="total"> The sum of packet numbers when all packets are received </param>
        /// <param name="packetIdentifier"> The packet progress identifier, used to decide if the current packet in the last one </param>
        public static bool IsAllPacketReceived(int packetNumber, ref int currentPacketSum, ref int? total, DataPacketIdentifier packetIdentifier)
        {
            // Packets are numbered from 1, and completion means the sum of the received packet
            // numbers equals 1 + 2 + ... + n.
            currentPacketSum += packetNumber;

            if ((packetIdentifier & DataPacketIdentifier.IntermediatePacket) == DataPacketIdentifier.IntermediatePacket)
            {
                // For example, packets 2, 3 (flagged intermediate) and 1 arriving in that order
                // give sums 2, 5 and 6. The total is set to 3*4/2 = 6 when packet 3 arrives, so
                // the method returns true on the third packet despite the disorder.
                total = packetNumber * (packetNumber + 1) / 2;  // sum of natural numbers from 1 to (packetNumber)
            }
            else if (((packetIdentifier & DataPacketIdentifier.LastPacket) == DataPacketIdentifier.LastPacket) || ((packetIdentifier & DataPacketIdentifier.CancelPacket) == DataPacketIdentifier.CancelPacket))
            {
                return true;
            }

            return total.HasValue && currentPacketSum == total.Value;
        }
        #endregion

        #region Live Data
        private void OnLiveEventsReceived(object sender, LiveEventsReceivedEventArgs args)
        {
            HashSet<ILantariaEventItem> addedEvents = new HashSet<ILantariaEventItem>(Singleton<EventItemEqualityComparer>.Instance);
            HashSet<ILantariaEventItem> updatedEvents = new HashSet<ILantariaEventItem>(Singleton<EventItemEqualityComparer>.Instance);
            HashSet<ILantariaEventItemIdentifier> removedEvents = new HashSet<ILantariaEventItemIdentifier>();

            lock (m_eventItems)
            {
                foreach (EventItemNotification notification in args.EventItemNotifications)
                {
                    // An unknown notification type throws NotSupportedException out of this live
                    // event handler.
                    switch (notification.NotificationInformation.NotificationType)
                    {
                        case LantariaItemNotificationType.Addition:
                            AddEvent(notification.Item, addedEvents, updatedEvents, removedEvents);
                            break;
                        case LantariaItemNotificationType.Update:
                            // Updates apply only to identifiers still in the buffer; updates for
                            // unknown or evicted items are dropped.
                            UpdateEvent(notification.Item, updatedEvents);
                            break;
                        case LantariaItemNotificationType.Deletion:
                            RemoveEvent(notification.Item.Identifier, addedEvents, updatedEvents, removedEvents);
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }
            }

            ProcessNotifications(addedEvents, updatedEvents, removedEvents);
        }
        #endregion

        /// <summary>
        /// Handlers run synchronously in the order removed, added, updated, after the buffer lock
        /// has been released, so a handler may read EventItems.
        /// </summary>
        private void ProcessNotifications(HashSet<ILantariaEventItem> addedEvents, HashSet<ILantariaEventItem> updatedEvents, HashSet<ILantariaEventItemIdentifier> removedEvents)
        {
            if (EventsRemoved != null && removedEvents != null && removedEvents.Count > 0)
            {
                EventsRemoved.Invoke(this, new EventArgs<ILantariaEventItemIdentifier[]>(removedEvents.ToArray()));
            }

            if (EventsAdded != null && addedEvents != null && addedEvents.Count > 0)
            {
                EventsAdded.Invoke(this, new EventArgs<ILantariaEventItem[]>(addedEvents.ToArray()));
            }

            if (EventsUpdated != null && updatedEvents != null && updatedEvents.Count > 0)
            {
                EventsUpdated.Invoke(this, new EventArgs<ILantariaEventItem[]>(updatedEvents.ToArray()));
            }
        }

        private void AddEvent(ILantariaEventItem item, HashSet<ILantariaEventItem> addedEvents, HashSet<ILantariaEventItem> updatedEvents, HashSet<ILantariaEventItemIdentifier> removedEvents)
        {
            // buffer the lastest items only, older ones are removed.
            // the list is ordered by timestamp.

            if (m_eventItems.Count >= EVENT_MAX_BUFFER_SIZE && item.TimeStamp < m_eventItems.Keys.First().TimeStamp)
            {
                return;
            }

            // Evicts the oldest entries until there is room. For example, at 100 items a newer
            // item evicts one, leaving 99, and is then added to make 100 again.
            while (m_eventItems.Count >= EVENT_MAX_BUFFER_SIZE)
            {
                var item2 = m_eventItems.Values.First();
                if (m_eventItems.Remove(item2.Identifier))
                {
                    // An item that was added and evicted within the same batch is simply dropped
                    // from addedEvents, so listeners never see it at all.
                    if (addedEvents.Contains(item2))
                    {
                        addedEvents.Remove(item2);
                    }
                    else
                    {
                        removedEvents.Add(item2.Identifier);
                    }
                }
            }

            // An identifier that is already buffered is replaced and reported as an update, not as
            // an addition.
            if (m_eventItems.ContainsKey(item.Identifier))
            {
                m_eventItems[item.Identifier] = item;
                updatedEvents.Add(item);
            }
            else
            {
                m_eventItems.Add(item.Identifier, item);
                addedEvents.Add(item);
            }
        }

        private void UpdateEvent(ILantariaEventItem item, HashSet<ILantariaEventItem> updatedEvents)
        {
            if (m_eventItems.ContainsKey(item.Identifier))
            {
                m_eventItems[item.Identifier] = item;
                updatedEvents.Add(item);
            }
        }

        private void RemoveEvent(ILantariaEventItemIdentifier identifier, HashSet<ILantariaEventItem> addedEvents, HashSet<ILantariaEventItem> updatedEvents, HashSet<ILantariaEventItemIdentifier> removedEvents)
        {
            // Only identifiers that were actually buffered are reported as removed.
            if (m_eventItems.Remove(identifier))
            {
                removedEvents.Add(identifier);

                // Also removes the item from this batch's added and updated sets, so no item is
                // reported both as changed and as removed.
                addedEvents.RemoveWhere(i => i.Identifier.Equals(identifier));
                updatedEvents.RemoveWhere(i => i.Identifier.Equals(identifier));
            }
        }
    }
}
