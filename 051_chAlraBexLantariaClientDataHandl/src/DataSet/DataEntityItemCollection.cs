/*
 * Keeps one entity's data items in a list sorted by timestamp, trims that list to an item count or
 * a time window, and reports every add, update and removal. SetRange inserts or replaces items and
 * trims them through Clean. Once its lock section ends, it tells its own registered consumers and
 * pushes the same changes into the owning DataItemSet's accumulators. FlagForDeletion and
 * FlushItemFlaggedForDeletion work as a mark-and-sweep pair: keys captured by the first are
 * removed by the second unless SetRange received them again in between. Every read or write of
 * m_items happens under m_itemsLock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet;

internal partial class DataItemSet
{
    /// <summary>
    /// Nested in DataItemSet so it can call that set's private notification accumulators. The set
    /// keeps one instance per entity Id.
    /// </summary>
    private class DataEntityItemCollection : IDataEntityItemCollection, IItemCollection<ILantariaDataItem>, IEnumerable<ILantariaDataItem>
    {
        private readonly DataItemSet m_dataItemSet;

        /// <summary>
        /// Timestamps captured by FlagForDeletion. Null until the first flag. SetRange removes each
        /// timestamp it receives, so refreshed items survive the flush.
        /// </summary>
        private HashSet<DateTime> m_itemsKeyWaitedToBeDeleted;
        /// <summary>
        /// Keyed by item TimeStamp, so index 0 is the oldest item and the last index the newest,
        /// and two items with the same timestamp cannot both be held.
        /// </summary>
        private readonly SortedList<DateTime, ILantariaDataItem> m_items = new();

        /// <summary>
        /// Enforced only in ByItemCount mode, where it also becomes the list's Capacity.
        /// </summary>
        private int m_bufferSize = 1;
        /// <summary>
        /// Width of the kept window, measured back from the newest timestamp. Enforced only in
        /// ByTimeSpan mode.
        /// </summary>
        private TimeSpan m_bufferDuration = TimeSpan.FromSeconds(1.0);

        /// <summary>
        /// Recursion is allowed because SetRange holds the write lock while Clean enters it again.
        /// </summary>
        private readonly ReaderWriterLockSlim m_itemsLock = new(LockRecursionPolicy.SupportsRecursion);

        private readonly HashSet<IDataEntityItemsConsumer<ILantariaDataItem>> m_dataConsumers = new();
        // use a separate lock because multiple collection can have the same consumer
        private readonly object m_consumersLock = new();

        /// <summary>
        /// Starts at the enum's default value. Changing it through LimitationMode trims at once.
        /// </summary>
        private BufferLimitationMode m_limitationMode;

        public DataEntityItemCollection(IDataEntity entity, DataItemSet dataItemSet)
        {
            ActiveEntity  = entity;
            m_dataItemSet = dataItemSet;
        }

        public IDataItemSet DataItemSet => m_dataItemSet;

        public IEnumerable<ILantariaDataItem> DataItems
        {
            get
            {
                m_itemsLock.EnterReadLock();
                try
                {
                    // Copied under the read lock so callers can enumerate after the lock is
                    // released.
                    return m_items.Values.ToArray();
                }
                finally
                {
                    m_itemsLock.ExitReadLock();
                }
            }
        }

        public void RegisterDataEntityItemConsumer(IDataEntityItemsConsumer<ILantariaDataItem> consumer)
        {
            lock (m_consumersLock)
                m_dataConsumers.Add(consumer);
        }

        public void UnregisterDataEntityItemConsumer(IDataEntityItemsConsumer<ILantariaDataItem> consumer)
        {
            lock (m_consumersLock)
                m_dataConsumers.Remove(consumer);
        }

        public IDataEntity ActiveEntity { get; }

        public int Count
        {
            get
            {
                m_itemsLock.EnterReadLock();
                try
                {
                    return m_items.Count;
                }
                finally
                {
                    m_itemsLock.ExitReadLock();
                }
            }
        }

        public DateTime? MinTimestamp
        {
            get
            {
                m_itemsLock.EnterReadLock();
                try
                {
                    // Keys are sorted ascending, so the first key is the oldest timestamp. The
                    // result is null when the collection is empty.
                    return m_items.Any() ? m_items.Keys.First() : null;
                }
                finally
                {
                    m_itemsLock.ExitReadLock();
                }
            }
        }

        public DateTime? MaxTimestamp
        {
            get
            {
                m_itemsLock.EnterReadLock();
                try
                {
                    return m_items.Any() ? m_items.Keys.Last() : null;
                }
                finally
                {
                    m_itemsLock.ExitReadLock();
                }
            }
        }

        public BufferLimitationMode LimitationMode
        {
            get => m_limitationMode;
            set
            {
                // Stays null when nothing is trimmed, which suppresses the notification below. In
                // ByTimeSpan mode with items present, CleanByDuration returns an empty list rather
                // than null, so consumers are still called.
                IList<ILantariaDataItem> removedItems = null;
                m_itemsLock.EnterWriteLock();
                try
                {
                    m_limitationMode = value;

                    switch (value)
                    {
                        case BufferLimitationMode.ByItemCount:
                            CleanBySize(out removedItems);
                            // Capacity is set after trimming because SortedList rejects a capacity
                            // below its current Count.
                            m_items.Capacity = m_bufferSize;
                            break;
                        case BufferLimitationMode.ByTimeSpan:
                            CleanByDuration(out removedItems);
                            break;
                        case BufferLimitationMode.Unlimited:
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }
                finally
                {
                    m_itemsLock.ExitWriteLock();
                }

                // Uses NotifyDataConsumers, not NotifyItemsChanged, so only this collection's
                // consumers hear of the removals; the owning set's accumulators do not. The call
                // runs after the write lock is released.
                if (removedItems != null)
                    NotifyDataConsumers(new ILantariaDataItem[0], removedItems, new ILantariaDataItem[0]);
            }
        }

        public int BufferSize
        {
            get => m_bufferSize;
            // Example: in ByItemCount mode with 5 items, setting 3 removes and reports the two
            // oldest. In other modes the value is only stored.
            set
            {
                IList<ILantariaDataItem> removedItems = null;
                m_itemsLock.EnterWriteLock();

                try
                {
                    m_bufferSize = value;

                    if (m_limitationMode == BufferLimitationMode.ByItemCount)
                    {
                        CleanBySize(out removedItems);
                        m_items.Capacity = m_bufferSize;
                    }
                }
                finally
                {
                    m_itemsLock.ExitWriteLock();
                }

                if (removedItems != null)
                    NotifyDataConsumers(new ILantariaDataItem[0], removedItems, new ILantariaDataItem[0]);
            }
        }

        public TimeSpan BufferDuration
        {
            get => m_bufferDuration;
            // Trims only in ByTimeSpan mode; otherwise the value is kept for a later switch to
            // that mode.
            set
            {
                IList<ILantariaDataItem> removedItems = null;
                m_itemsLock.EnterWriteLock();
                try
                {
                    m_bufferDuration = value;

                    if (m_limitationMode == BufferLimitationMode.ByTimeSpan)
                        CleanByDuration(out removedItems);
                }
                finally
                {
                    m_itemsLock.ExitWriteLock();
                }

                if (removedItems != null)
                    NotifyDataConsumers(new ILantariaDataItem[0], removedItems,  new ILantariaDataItem[0]);
            }
        }

        // ReSharper disable once InconsistentNaming
        // ReSharper disable once RedundantAssignment
        public event EventHandler<IItemCollection<ILantariaDataItem>, EventArgs> AllItemsRemoved;
        
        // ReSharper disable once InconsistentNaming
        // ReSharper disable once RedundantAssignment
        public event EventHandler<IItemCollection<ILantariaDataItem>, EventArgs> RemovingAllItems;

        public IEnumerable<ILantariaDataItem> FlushItemFlaggedForDeletion()
        {
            // Returns an empty array when FlagForDeletion was never called.
            if (m_itemsKeyWaitedToBeDeleted == null)
                return new ILantariaDataItem[0];

            var removedItems      = new List<ILantariaDataItem>(m_itemsKeyWaitedToBeDeleted.Count);
            // The upgradeable read lock lets it collect the items to remove first, then upgrade to
            // write for the removals without another writer getting in between.
            m_itemsLock.EnterUpgradeableReadLock();
            var items = m_items;
            try
            {
                foreach (var pair in m_itemsKeyWaitedToBeDeleted)
                {
                    // Flagged timestamps that are no longer present, for instance because Clean
                    // trimmed them, are skipped.
                    if (items.TryGetValue(pair, out var value))
                        removedItems.Add(value);
                }

                m_itemsLock.EnterWriteLock();
                try
                {
                    foreach (var pair in m_itemsKeyWaitedToBeDeleted)
                        items.Remove(pair);
                }
                finally
                {
                    m_itemsLock.ExitWriteLock();
                }
            }
            finally
            {
                m_itemsLock.ExitUpgradeableReadLock();
            }

            // Reports through NotifyItemsChanged, so the owning set's removed-items accumulator
            // also receives these items.
            if (removedItems.Any())
                NotifyItemsChanged(new ILantariaDataItem[0], removedItems, new ILantariaDataItem[0]);
            return removedItems;
        }

        /// <summary>
        /// Marks every current key; SetRange later unmarks the keys it receives again.
        /// </summary>
        public void FlagForDeletion()
        {
            // This snapshot is taken under m_itemsLock, like other reads of m_items.
            m_itemsLock.EnterWriteLock();
            try
            {
                m_itemsKeyWaitedToBeDeleted = new HashSet<DateTime>(m_items.Keys);
            }
            finally
            {
                m_itemsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// An existing timestamp is replaced only when doUpdates is true; otherwise the incoming
        /// item is ignored. Example: with keys {1,2} and a batch {2,3} with doUpdates false, 3 is
        /// added, 2 is ignored, and both are unmarked from deletion. A second item in one batch
        /// with an already seen timestamp counts as existing.
        /// </summary>
        public void SetRange(IEnumerable<ILantariaDataItem> items, bool doUpdates = false)
        {
            var newItems = new List<ILantariaDataItem>();
            var updatedItems = new List<ILantariaDataItem>();
            IList<ILantariaDataItem> removedItems = null;

            m_itemsLock.EnterWriteLock();
            try
            {
                foreach (var item in items)
                {
                    if (m_items.ContainsKey(item.TimeStamp))
                    {
                        if (doUpdates)
                        {
                            m_items[item.TimeStamp] = item;
                            updatedItems.Add(item);
                        }
                    }
                    else
                    {
                        m_items.Add(item.TimeStamp, item);
                        newItems.Add(item);
                    }

                    // Every received timestamp, whether added, updated or ignored, is taken off
                    // the pending-deletion set.
                    m_itemsKeyWaitedToBeDeleted?.Remove(item.TimeStamp);
                }

                // Trimming runs only when something was added. A new item older than the rest can
                // be trimmed at once and then appears in both the added and the removed lists.
                if (newItems.Any())
                    Clean(out removedItems);
            }
            finally
            {
                m_itemsLock.ExitWriteLock();
            }

            // CleanBySize yields null when nothing is trimmed, hence the fallback to an empty
            // array.
            if (newItems.Any() || updatedItems.Any())
                NotifyItemsChanged(newItems, removedItems ?? new ILantariaDataItem[0], updatedItems);
        }

        public void Clear()
        {
            List<ILantariaDataItem> removedItems = null;

            m_itemsLock.EnterUpgradeableReadLock();
            try
            {
                // An empty collection raises no notification.
                if (m_items.Any())
                {
                    m_itemsLock.EnterWriteLock();
                    try
                    {
                        removedItems = new List<ILantariaDataItem>(m_items.Values);
                        m_items.Clear();
                    }
                    finally
                    {
                        m_itemsLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                m_itemsLock.ExitUpgradeableReadLock();
            }

            if (removedItems != null)
                NotifyItemsChanged(new ILantariaDataItem[0], removedItems, new ILantariaDataItem[0]);
        }

        IEnumerator<ILantariaDataItem> IEnumerable<ILantariaDataItem>.GetEnumerator()
        {
            // This enumerates a copy taken under the lock.
            ILantariaDataItem[] snapshot;
            m_itemsLock.EnterReadLock();
            try
            {
                snapshot = m_items.Values.ToArray();
            }
            finally
            {
                m_itemsLock.ExitReadLock();
            }

            return ((IEnumerable<ILantariaDataItem>)snapshot).GetEnumerator();
        }

        public bool CanConsumersAcceptMoreChanges()
        {
            // All is true over an empty set, so a collection with no consumers always accepts.
            lock (m_consumersLock)
                return m_dataConsumers.All(c => c.CanAcceptMoreChanges());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<ILantariaDataItem>)this).GetEnumerator();
        }

        /// <summary>
        /// Re-enters the write lock its caller already holds, which the recursion policy permits.
        /// In Unlimited mode it reports an empty array instead of null.
        /// </summary>
        private void Clean(out IList<ILantariaDataItem> removedItems)
        {
            m_itemsLock.EnterWriteLock();
            try
            {
                switch (m_limitationMode)
                {
                    case BufferLimitationMode.ByItemCount:
                        CleanBySize(out removedItems);
                        break;
                    case BufferLimitationMode.ByTimeSpan:
                        CleanByDuration(out removedItems);
                        break;
                    case BufferLimitationMode.Unlimited:
                        removedItems = new ILantariaDataItem[0];
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
            finally
            {
                m_itemsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Expects the write lock to be held. It drops index 0, the oldest item, until Count equals
        /// m_bufferSize; for example, size 3 with 5 items removes the two oldest. Returns null when
        /// the list is within the limit.
        /// </summary>
        private void CleanBySize(out IList<ILantariaDataItem> removedItems)
        {
            if (m_items.Count > m_bufferSize)
            {
                var removals = new List<ILantariaDataItem>(m_items.Count - m_bufferSize);
                while (m_items.Count > m_bufferSize)
                {
                    removals.Add(m_items[m_items.Keys[0]]);
                    m_items.RemoveAt(0);
                }

                removedItems = removals.AsReadOnly();
            }
            else
            {
                removedItems = null;
            }
        }

        private void CleanByDuration(out IList<ILantariaDataItem> removedItems)
        {
            removedItems = null;
            if (m_items.Count > 0)
            {
                var removals = new List<ILantariaDataItem>();
                // Example: a newest key of 10:00:05 with a one-second duration gives minKeep
                // 10:00:04. Items strictly before that go, and one at exactly 10:00:04 stays. With
                // a non-negative duration the newest item always stays.
                var minKeep  = m_items.Keys[m_items.Count - 1].Subtract(m_bufferDuration);
                while (m_items.Count > 0 &&
                       m_items.Keys[0] < minKeep)
                {
                    removals.Add(m_items[m_items.Keys[0]]);
                    m_items.RemoveAt(0);
                }

                removedItems = removals.AsReadOnly();
            }
        }

        /// <summary>
        /// Tells this collection's own consumers first, then appends each non-empty list to the
        /// owning set's accumulators, which FinalizeItemsNotification later delivers.
        /// </summary>
        private void NotifyItemsChanged(IEnumerable<ILantariaDataItem> addedItems, IEnumerable<ILantariaDataItem> removedItems, IEnumerable<ILantariaDataItem> updatedItems)
        {
            NotifyDataConsumers(addedItems, removedItems, updatedItems);

            if (addedItems.Any())
                m_dataItemSet.NotifyItemsAdded(addedItems);
            if (updatedItems.Any())
                m_dataItemSet.NotifyItemsUpdated(updatedItems);
            if (removedItems.Any())
                m_dataItemSet.NotifyItemsRemoved(removedItems);
        }

        private void NotifyDataConsumers(IEnumerable<ILantariaDataItem> addedDataItems, IEnumerable<ILantariaDataItem> removedDataItems, IEnumerable<ILantariaDataItem> updatedItems)
        {
            // Copies the consumer set under m_consumersLock and calls the consumers outside it, so
            // a consumer can register or unregister during its own callback.
            IDataEntityItemsConsumer<ILantariaDataItem>[] consumers;
            lock (m_consumersLock)
                consumers = m_dataConsumers.ToArray();

            foreach (var consumer in consumers)
                consumer.HandleDataItemsChanges(this, addedDataItems, removedDataItems, updatedItems);
        }
    }
}
