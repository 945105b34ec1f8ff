/*
 * Keeps one state item per identifier in a dictionary that a reader-writer lock guards, and prunes
 * it according to the limitation mode. In item-count mode it drops the items whose identifier has
 * the earliest begin timestamp. In time-span mode it drops closed items that ended too long before
 * the newest timestamp. Every change collects what it added, updated or removed while holding the
 * lock, and raises the matching events only after releasing it, so handlers run without the lock
 * held. Set and SetRange use UpdateRequired to decide whether an incoming item replaces the stored
 * one, and they prune only when something new was inserted. Reads hand out copies rather than the
 * live dictionary.
 */
using System.Collections;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet
{
    public class StateItemCollection : IEnumerable<ILantariaStateItem>
    {
        public StateItemCollection()
        {
        }

        /// <summary>
        /// Positional access walks the dictionary's values with ElementAt, so it costs time
        /// proportional to i and follows the dictionary's enumeration order; an index outside
        /// 0..Count-1 throws.
        /// </summary>
        public ILantariaStateItem this[int i]
        {
            get
            {
                _itemsLock.EnterReadLock();
                try
                {
                    return _items.Values.ElementAt(i);
                }
                finally
                {
                    _itemsLock.ExitReadLock();
                }
            }
        }

        public int Count
        {
            get
            {
                _itemsLock.EnterReadLock();
                try
                {
                    return _items.Count;
                }
                finally
                {
                    _itemsLock.ExitReadLock();
                }
            }
        }

        public BufferLimitationMode LimitationMode
        {
            get => _limitationMode;
            // The new mode is stored before the lock is taken and pruning runs at once under it;
            // Unlimited removes nothing, and an unknown value throws NotSupportedException after
            // the field is already set.
            set
            {
                _limitationMode = value;
                IEnumerable<ILantariaStateItem>? removedItems = null;

                _itemsLock.EnterWriteLock();
                try
                {
                    switch (value)
                    {
                        case BufferLimitationMode.ByItemCount:
                            CleanBySize(out removedItems);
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
                    _itemsLock.ExitWriteLock();
                }

                if (removedItems != null && removedItems.Any())
                {
                    NotifyItemsRemoved(removedItems);
                }
            }
        }

        public int BufferSize
        {
            get => _bufferSize;
            // A new size prunes immediately only in item-count mode; in other modes it is just
            // stored and applies once that mode is selected.
            set
            {
                _bufferSize = value;
                IEnumerable<ILantariaStateItem>? removedItems = null;

                _itemsLock.EnterWriteLock();
                try
                {
                    if (_limitationMode == BufferLimitationMode.ByItemCount)
                    {
                        CleanBySize(out removedItems);
                    }
                }
                finally
                {
                    _itemsLock.ExitWriteLock();
                }

                if (removedItems != null && removedItems.Any())
                {
                    NotifyItemsRemoved(removedItems);
                }
            }
        }

        public TimeSpan BufferDuration
        {
            get => _bufferDuration;
            // A new duration prunes immediately only in time-span mode; in other modes it is just
            // stored until that mode is selected.
            set
            {
                _bufferDuration = value;
                IEnumerable<ILantariaStateItem>? removedItems = null;

                _itemsLock.EnterWriteLock();
                try
                {
                    if (_limitationMode == BufferLimitationMode.ByTimeSpan)
                    {
                        CleanByDuration(out removedItems);
                    }
                }
                finally
                {
                    _itemsLock.ExitWriteLock();
                }

                if (removedItems != null && removedItems.Any())
                {
                    NotifyItemsRemoved(removedItems);
                }
            }
        }

        public IEnumerable<ILantariaStateItem> StateItems
        {
            get
            {
                _itemsLock.EnterReadLock();
                try
                {
                    // Returns an array copied under the read lock, so callers can enumerate it
                    // while other threads change the collection.
                    return _items.Values.ToArray();
                }
                finally
                {
                    _itemsLock.ExitReadLock();
                }
            }
        }

        public event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>>? ItemsAdded;
        public event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>>? ItemsRemoved;
        public event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>>? ItemsUpdated;
        public event EventHandler<StateItemCollection, EventArgs>? ItemsCleared;

        /// <summary>
        /// An upgradeable read lock lets the lookup run alongside readers, and the write lock is
        /// taken only when the dictionary actually changes.
        /// </summary>
        public void Set(ILantariaStateItem item, EventType eventType)
        {
            var hasOutdatedItemsRemoved = false;
            var itemAdded = false;
            var removedItems = Enumerable.Empty<ILantariaStateItem>();

            _itemsLock.EnterUpgradeableReadLock();
            try
            {
                // A known identifier is replaced only when UpdateRequired says so; a stale item is
                // dropped silently and raises no event.
                if (_items.TryGetValue(item.Identifier, out var existingItem))
                {
                    if (UpdateRequired(item, existingItem))
                    {
                        _itemsLock.EnterWriteLock();
                        try
                        {
                            _items[item.Identifier] = item;
                            itemAdded = true;
                        }
                        finally
                        {
                            _itemsLock.ExitWriteLock();
                        }
                    }
                }
                else
                {
                    _itemsLock.EnterWriteLock();
                    try
                    {
                        // Only an insertion can push the collection past its limit, so Clean runs
                        // here and not after a replacement.
                        _items.Add(item.Identifier, item);
                        Clean(out removedItems);
                        hasOutdatedItemsRemoved = true;
                    }
                    finally
                    {
                        _itemsLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                _itemsLock.ExitUpgradeableReadLock();
            }

            if (itemAdded)
            {
                NotifyItemsUpdated([item], eventType);
            }

            // ItemsAdded is raised when nothing was pruned, or when at least one pruned item has
            // another identifier; if the only pruned item is the new one itself, listeners see no
            // addition, and any removals are reported after the addition.
            if (hasOutdatedItemsRemoved)
            {
                if (removedItems.Any())
                {
                    if (removedItems.Any(i => !Equals(i.Identifier, item.Identifier)))
                    {
                        NotifyItemsAdded([item], eventType);
                    }

                    NotifyItemsRemoved(removedItems);
                }
                else
                {
                    NotifyItemsAdded([item], eventType);
                }
            }
        }

        /// <summary>
        /// The whole batch runs under one write lock, and every change is recorded as an (type,
        /// item) pair so that events can be raised after the lock is released.
        /// </summary>
        public void SetRange(IEnumerable<ILantariaStateItem> items, EventType eventType)
        {
            var notifications = new List<(LantariaItemNotificationType, ILantariaStateItem)>();

            _itemsLock.EnterWriteLock();
            try
            {
                foreach (var item in items)
                {
                    // Repeated identifiers within the batch are checked against the earlier one,
                    // so a later entry only replaces it when UpdateRequired holds.
                    if (_items.TryGetValue(item.Identifier, out var existingItem))
                    {
                        if (UpdateRequired(item, existingItem))
                        {
                            _items[item.Identifier] = item;
                            notifications.Add((LantariaItemNotificationType.Update, item));
                        }
                    }
                    else
                    {
                        _items.Add(item.Identifier, item);
                        notifications.Add((LantariaItemNotificationType.Addition, item));
                    }
                }

                // Pruning runs once, after all inserts, and only if at least one item was new; the
                // items it drops are appended as Deletion entries after the additions and updates.
                if (notifications.Any(n => n.Item1 == LantariaItemNotificationType.Addition))
                {
                    Clean(out var removedItems);
                    removedItems.ForEach(removedItem => notifications.Add((LantariaItemNotificationType.Deletion, removedItem)));
                }
            }
            finally
            {
                _itemsLock.ExitWriteLock();
            }

            var addedItemNotifications = notifications.Where(n => n.Item1 == LantariaItemNotificationType.Addition);
            var removedItemNotifications = notifications.Where(n => n.Item1 == LantariaItemNotificationType.Deletion);
            if (addedItemNotifications.Any() && removedItemNotifications.Any())
            {
                var itemsToReAdd = addedItemNotifications.Select(n => n.Item2)
                    .Intersect(removedItemNotifications.Select(n => n.Item2), Singleton<LantariaItemEqualityComparer<ILantariaStateItem>>.Instance)
                    .ToArray();

                for (var i = 0; i < itemsToReAdd.Length; i++)
                {
                    var item = itemsToReAdd[i];
                    addedItemNotifications = addedItemNotifications
                        .Where(n => !Equals(n.Item2.Identifier, item.Identifier))
                        .ToArray();
                    removedItemNotifications = removedItemNotifications
                        .Where(n => !Equals(n.Item2.Identifier, item.Identifier))
                        .ToArray();
                }
            }

            // Each recorded entry raises its own single-item event, in the order it was recorded.
            notifications.ForEach(notification =>
            {
                switch (notification.Item1)
                {
                    case LantariaItemNotificationType.Addition:
                        NotifyItemsAdded([notification.Item2], eventType);
                        break;
                    case LantariaItemNotificationType.Update:
                        NotifyItemsUpdated([notification.Item2], eventType);
                        break;
                    case LantariaItemNotificationType.Deletion:
                        NotifyItemsRemoved([notification.Item2]);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            });
        }

        /// <summary>
        /// The lookup is by identifier, so the event reports the stored instance, which may be a
        /// different object from the argument; an unknown identifier changes nothing and raises no
        /// event.
        /// </summary>
        public void Remove(ILantariaStateItem item)
        {
            ILantariaStateItem? removedItem;

            _itemsLock.EnterWriteLock();
            try
            {
                if (_items.TryGetValue(item.Identifier, out removedItem))
                {
                    _items.Remove(item.Identifier);
                }
            }
            finally
            {
                _itemsLock.ExitWriteLock();
            }

            if (removedItem != null)
            {
                NotifyItemsRemoved([removedItem]);
            }
        }

        /// <summary>
        /// The filter is evaluated on a snapshot under the read lock, and the removal then takes a
        /// separate write lock. Items already gone by then are skipped by RemoveRange.
        /// </summary>
        public void RemoveAll(Func<ILantariaStateItem, bool> filter)
        {
            IEnumerable<ILantariaStateItem> itemsToRemove;

            _itemsLock.EnterReadLock();
            try
            {
                itemsToRemove = _items.Values.Where(filter).ToArray();
            }
            finally
            {
                _itemsLock.ExitReadLock();
            }

            RemoveRange(itemsToRemove);
        }

        /// <summary>
        /// As in Remove, matching is by identifier and the stored instances are reported;
        /// ItemsRemoved is raised once for the whole set, and only if something was removed.
        /// </summary>
        public void RemoveRange(IEnumerable<ILantariaStateItem> items)
        {
            var removedItems = new List<ILantariaStateItem>();

            _itemsLock.EnterWriteLock();
            try
            {
                foreach (var item in items)
                {
                    if (_items.TryGetValue(item.Identifier, out var existingItem))
                    {
                        _items.Remove(item.Identifier);
                        removedItems.Add(existingItem);
                    }
                }
            }
            finally
            {
                _itemsLock.ExitWriteLock();
            }

            if (removedItems.Any())
            {
                NotifyItemsRemoved(removedItems);
            }
        }

        /// <summary>
        /// Listeners get ItemsCleared instead of ItemsRemoved, so the removed items are not passed
        /// along.
        /// </summary>
        public void Clear()
        {
            _itemsLock.EnterWriteLock();
            try
            {
                _items.Clear();
            }
            finally
            {
                _itemsLock.ExitWriteLock();
            }

            NotifyItemsCleared();
        }

        /// <summary>
        /// Every item whose IsClosed is true is removed, and ItemsRemoved is raised afterwards even
        /// when the list is empty.
        /// </summary>
        public void RemoveClosedStates()
        {
            IEnumerable<ILantariaStateItem> removedItems;

            _itemsLock.EnterWriteLock();
            try
            {
                var outdatedItems = _items.Where(i => i.Value.IsClosed)
                    .ToList();
                outdatedItems.ForEach(i => _items.Remove(i.Key));
                removedItems = outdatedItems.Select(i => i.Value)
                    .ToList();
            }
            finally
            {
                _itemsLock.ExitWriteLock();
            }

            NotifyItemsRemoved(removedItems);
        }

        /// <summary>
        /// Enumeration runs over a list copied under the read lock, so it neither holds the lock
        /// nor fails when the collection changes later.
        /// </summary>
        IEnumerator<ILantariaStateItem> IEnumerable<ILantariaStateItem>.GetEnumerator()
        {
            _itemsLock.EnterReadLock();
            try
            {
                return _items.Values.ToList().GetEnumerator();
            }
            finally
            {
                _itemsLock.ExitReadLock();
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable<ILantariaStateItem>)this).GetEnumerator();

        /// <summary>
        /// Replacement happens when the closed flag differs, whatever the timestamps, or when the
        /// flag is equal and the new end timestamp is strictly later. Example: both open, stored
        /// end 10:00:00, incoming end 10:00:05 gives a replacement; an equal end does not.
        /// </summary>
        private static bool UpdateRequired(ILantariaStateItem newItem, ILantariaStateItem existingItem)
        {
            return (newItem.IsClosed == existingItem.IsClosed && newItem.TimeStampEnd > existingItem.TimeStampEnd) ||
                   newItem.IsClosed != existingItem.IsClosed;
        }

        /// <summary>
        /// Callers must already hold the write lock; this dispatches to the pruning for the current
        /// mode and returns an empty sequence for Unlimited.
        /// </summary>
        private void Clean(out IEnumerable<ILantariaStateItem> removedItems)
        {
            switch (_limitationMode)
            {
                case BufferLimitationMode.ByItemCount:
                    CleanBySize(out removedItems);
                    break;
                case BufferLimitationMode.ByTimeSpan:
                    CleanByDuration(out removedItems);
                    break;
                case BufferLimitationMode.Unlimited:
                    removedItems = Enumerable.Empty<ILantariaStateItem>();
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Keys are ordered by their begin timestamp, and the earliest are removed until Count is
        /// at most _bufferSize. Example: size 3 with 5 items removes the two that began earliest; a
        /// size of 0 empties the collection.
        /// </summary>
        private void CleanBySize(out IEnumerable<ILantariaStateItem> removedItems)
        {
            if (_items.Count > _bufferSize)
            {
                var localRemovedItems = new List<ILantariaStateItem>(_items.Count - _bufferSize);
                var itemsToRemove = _items.Keys
                    .OrderBy(i => i.TimestampBegin)
                    .ToList();

                while (_items.Count > _bufferSize)
                {
                    localRemovedItems.Add(_items[itemsToRemove[0]]);
                    _items.Remove(itemsToRemove[0]);
                    itemsToRemove.RemoveAt(0);
                }

                removedItems = localRemovedItems;
            }
            else
            {
                removedItems = Enumerable.Empty<ILantariaStateItem>();
            }
        }

        /// <summary>
        /// The reference time is the newest timestamp over all items, taking the end for closed
        /// items and the begin for open ones. Only closed items that ended before that time minus
        /// _bufferDuration are removed, so open items stay regardless of age.
        /// </summary>
        private void CleanByDuration(out IEnumerable<ILantariaStateItem> removedItems)
        {
            if (_items.Count > 0)
            {
                var maxTimestamp = _items.Values.Select(item => item.IsClosed ? item.TimeStampEnd : item.TimeStampBegin) .Max();
                // Example: duration 1 s and newest timestamp 12:00:10; a closed item ending
                // 12:00:08.5 is removed, while one ending 12:00:09.5 stays.
                removedItems = _items.Values.Where(item => item.IsClosed && item.TimeStampEnd < maxTimestamp - _bufferDuration).ToArray();
                if (removedItems.Any())
                {
                    removedItems.ForEach(removedItem => _items.Remove(removedItem.Identifier));
                }
            }
            else
            {
                removedItems = Enumerable.Empty<ILantariaStateItem>();
            }
        }

        private void NotifyItemsAdded(IEnumerable<ILantariaStateItem> addedItems, EventType eventType)
        {
            ItemsAdded?.Invoke(this, new ItemsEventArgs<ILantariaStateItem>(addedItems, eventType));
        }

        private void NotifyItemsUpdated(IEnumerable<ILantariaStateItem> updatedItems, EventType eventType)
        {
            ItemsUpdated?.Invoke(this, new ItemsEventArgs<ILantariaStateItem>(updatedItems, eventType));
        }

        /// <summary>
        /// Removal events always carry EventType.Undefined, because removals here are not tied to
        /// an incoming event type.
        /// </summary>
        private void NotifyItemsRemoved(IEnumerable<ILantariaStateItem> removedItems)
        {
            ItemsRemoved?.Invoke(this, new ItemsEventArgs<ILantariaStateItem>(removedItems, EventType.Undefined));
        }

        private void NotifyItemsCleared()
        {
            ItemsCleared?.Invoke(this, EventArgs.Empty);
        }

        private BufferLimitationMode _limitationMode;
        private readonly Dictionary<ILantariaStateItemIdentifier, ILantariaStateItem> _items = new();
        /// <summary>
        /// With the defaults, item-count mode keeps a single item, and time-span mode keeps closed
        /// items up to one second older than the newest timestamp.
        /// </summary>
        private int _bufferSize = 1;
        private TimeSpan _bufferDuration = TimeSpan.FromSeconds(1);
        /// <summary>
        /// The lock is created with a policy that allows one thread to re-enter it, and Set moves
        /// from an upgradeable read lock to the write lock.
        /// </summary>
        private readonly ReaderWriterLockSlim _itemsLock = new(LockRecursionPolicy.SupportsRecursion);
    }

}
