/*
 * Keeps at most one event item per identifier, guards the dictionary with a reader-writer lock,
 * and trims the oldest entries by identifier timestamp, either down to an item count or to a time
 * window. Items are trimmed only when new identifiers are added or when the mode or limit setters
 * run, so updates to existing entries never trim. Every mutating member changes the dictionary
 * under the write lock, collects what changed, and raises ItemsAdded, ItemsUpdated or ItemsRemoved
 * only after the lock is released. As a result, handlers never run while the lock is held.
 */
namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet;

using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Threading;

/// <summary>
/// Defines the <see cref="EventItemCollection" />.
/// </summary>
public class EventItemCollection : IEnumerable<ILantariaEventItem>
{
    #region Static Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(16655));

    #endregion

    #region Fields

    /// <summary>
    /// Keyed by the item's identifier, so adding an item with a known identifier replaces the
    /// stored entry instead of duplicating it; the identifier's TimeStamp also decides which
    /// entries are oldest when trimming.
    /// </summary>
    private readonly Dictionary<ILantariaEventItemIdentifier, ILantariaEventItem> m_items = [];

    private BufferLimitationMode m_limitationMode;
    /// <summary>
    /// Defaults to one item and one second, so the buffer limits apply even before the setters are
    /// called.
    /// </summary>
    private int m_bufferSize = 1;
    private TimeSpan m_bufferDuration = TimeSpan.FromSeconds(1);

    /// <summary>
    /// Set takes an upgradeable read lock and then nests a write lock inside it, which is why the
    /// lock must allow re-entry from the same thread.
    /// </summary>
    private readonly ReaderWriterLockSlim m_itemsLock = new(LockRecursionPolicy.SupportsRecursion);

    #endregion

    #region Events

    /// <summary>
    /// The ItemsAdded.
    /// </summary>
    public event EventHandler<EventItemCollection, ItemsEventArgs<ILantariaEventItem>> ItemsAdded;

    /// <summary>
    /// The ItemsRemoved.
    /// </summary>
    public event EventHandler<EventItemCollection, ItemsEventArgs<ILantariaEventItem>> ItemsRemoved;

    /// <summary>
    /// The ItemsUpdated.
    /// </summary>
    public event EventHandler<EventItemCollection, ItemsEventArgs<ILantariaEventItem>> ItemsUpdated;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the Count.
    /// </summary>
    public int Count
    {
        get
        {
            try
            {
                this.m_itemsLock.EnterReadLock();

                return this.m_items.Count;
            }
            finally
            {
                this.m_itemsLock.ExitReadLock();
            }
        }
    }

    /// <summary>
    /// Gets the Items.
    /// </summary>
    public IEnumerable<ILantariaEventItem> Items
    {
        get
        {
            try
            {
                this.m_itemsLock.EnterReadLock();

                // Returns an array copy taken under the read lock, so callers can enumerate it
                // while other threads modify the collection.
                return this.m_items.Values.ToArray();
            }
            finally
            {
                this.m_itemsLock.ExitReadLock();
            }
        }
    }

    /// <summary>
    /// Gets or sets the LimitationMode.
    /// </summary>
    public BufferLimitationMode LimitationMode
    {
        get => this.m_limitationMode;
        set
        {
            List<ILantariaEventItem> removedItems;

            try
            {
                this.m_itemsLock.EnterWriteLock();

                // The mode is stored before trimming so that the clean method for the new mode
                // runs at once; a value other than the two supported modes throws and leaves the
                // stored mode unchanged.
                switch (value)
                {
                    case BufferLimitationMode.ByItemCount:
                        this.m_limitationMode = value;
                        this.CleanBySize(out removedItems);
                        break;
                    case BufferLimitationMode.ByTimeSpan:
                        this.m_limitationMode = value;
                        this.CleanByDuration(out removedItems);
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
            finally
            {
                this.m_itemsLock.ExitWriteLock();
            }

            if (removedItems != null && removedItems.Any())
            {
                this.NotifyItemsRemoved(removedItems);
            }
        }
    }

    /// <summary>
    /// Gets or sets the BufferSize.
    /// </summary>
    public int BufferSize
    {
        get => this.m_bufferSize;
        set
        {
            // The field is written before the lock is taken, and trimming only happens in
            // item-count mode. A size of 0 removes every entry, and in Set the new item is then
            // dropped again at once.
            this.m_bufferSize = value;

            List<ILantariaEventItem> removedItems = null;

            try
            {
                this.m_itemsLock.EnterWriteLock();

                if (this.m_limitationMode == BufferLimitationMode.ByItemCount)
                {
                    this.CleanBySize(out removedItems);
                }
            }
            finally
            {
                this.m_itemsLock.ExitWriteLock();
            }

            if (removedItems != null && removedItems.Any())
            {
                this.NotifyItemsRemoved(removedItems);
            }
        }
    }

    /// <summary>
    /// Gets or sets the BufferDuration.
    /// </summary>
    public TimeSpan BufferDuration
    {
        get => this.m_bufferDuration;
        set
        {
            // The new window is measured from the newest entry's timestamp, not from the current
            // time, and is applied immediately only in time-span mode.
            this.m_bufferDuration = value;

            List<ILantariaEventItem> removedItems = null;

            try
            {
                this.m_itemsLock.EnterWriteLock();

                if (this.m_limitationMode == BufferLimitationMode.ByTimeSpan)
                {
                    this.CleanByDuration(out removedItems);
                }
            }
            finally
            {
                this.m_itemsLock.ExitWriteLock();
            }

            if (removedItems != null && removedItems.Any())
            {
                this.NotifyItemsRemoved(removedItems);
            }
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// The upgradeable read lock lets the lookup run alongside plain readers while keeping out
    /// other writers, so nothing can slip in between the lookup and the write that follows.
    /// </summary>
    public void Set(ILantariaEventItem item, EventType eventType)
    {
        var newItemAdded = false;
        var updated = false;
        List<ILantariaEventItem> removedItems = null;

        try
        {
            this.m_itemsLock.EnterUpgradeableReadLock();

            if (this.m_items.TryGetValue(item.Identifier, out ILantariaEventItem existingItem))
            {
                // A replacement needs a strictly newer LastUpdate; equal or older items are
                // ignored without any event or log entry, unlike SetRange.
                if (item.LastUpdate > existingItem.LastUpdate)
                {
                    try
                    {
                        this.m_itemsLock.EnterWriteLock();

                        this.m_items[item.Identifier] = item;
                        updated = true;
                    }
                    finally
                    {
                        this.m_itemsLock.ExitWriteLock();
                    }
                }
            }
            else
            {
                try
                {
                    this.m_itemsLock.EnterWriteLock();

                    this.m_items.Add(item.Identifier, item);

                    // Trimming runs only on this branch, because only a new identifier can grow
                    // the dictionary past its limit.
                    this.Clean(out removedItems);

                    newItemAdded = true;
                }
                finally
                {
                    this.m_itemsLock.ExitWriteLock();
                }
            }
        }
        finally
        {
            this.m_itemsLock.ExitUpgradeableReadLock();
        }

        // The update event is raised after the lock is released; an update never adds or removes
        // anything, so the code returns before the added and removed handling.
        if (updated)
        {
            this.NotifyItemsUpdated([item], eventType);
        }

        if (!newItemAdded)
        {   
            return;
        }

        if (removedItems != null)
        {
            // If the new item was removed by the cleanup itself, it was never visible to
            // listeners. It is dropped from the removed list, and the added event is raised only
            // when the new item was not removed.
            if (removedItems.RemoveAll(i => Equals(i.Identifier, item.Identifier)) == 0)
            {
                this.NotifyItemsAdded([item], eventType);
            }

            this.NotifyItemsRemoved(removedItems);

            return;
        }

        this.NotifyItemsAdded([item], eventType);
    }

    /// <summary>
    /// The whole batch is applied under a single write lock, so readers see either none of it or
    /// all of it. If the input repeats an identifier, its first occurrence counts as added and any
    /// later occurrence with an equal or newer LastUpdate counts as an update.
    /// </summary>
    public void SetRange(IEnumerable<ILantariaEventItem> items, EventType eventType)
    {
        List<ILantariaEventItem> addedItems = new List<ILantariaEventItem>();
        List<ILantariaEventItem> updatedItems = new List<ILantariaEventItem>();
        List<ILantariaEventItem> removedItems = null;

        try
        {
            this.m_itemsLock.EnterWriteLock();

            foreach (ILantariaEventItem item in items)
            {
                if (this.m_items.TryGetValue(item.Identifier, out ILantariaEventItem existingItem))
                {
                    // Unlike Set, an equal LastUpdate counts as an update here; only a strictly
                    // older item is rejected and logged with its hardware hierarchy and definition
                    // id.
                    if (item.LastUpdate >= existingItem.LastUpdate)
                    {
                        this.m_items[item.Identifier] = item;
                        updatedItems.Add(item);
                    }
                    else
                    {
                        _logger.Error(global::StringTable.Get(16521), item.Configuration.ConfigurationNode.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null), item.Configuration.DefinitionId);
                    }
                }
                else
                {
                    this.m_items.Add(item.Identifier, item);
                    addedItems.Add(item);
                }
            }

            // Trimming runs once, after the whole batch is added, instead of once per item.
            if (addedItems.Any())
            {
                this.Clean(out removedItems);
            }
        }
        finally
        {
            this.m_itemsLock.ExitWriteLock();
        }

        if (addedItems.Any())
        {
            if (removedItems != null)
            {
                // Items both added and trimmed in this call are removed from both lists, so
                // listeners never hear about an item they could not have seen. For example, with a
                // buffer size of 2, one stored item and two new items, trimming by timestamp may
                // drop one of the new items, which is then reported in neither list.
                foreach (ILantariaEventItem item in addedItems.Intersect(removedItems, Singleton<LantariaItemEqualityComparer<ILantariaEventItem>>.Instance).ToArray())
                {
                    addedItems.Remove(item);
                    removedItems.Remove(item);
                }

                this.NotifyItemsAdded(addedItems, eventType);
                this.NotifyItemsRemoved(removedItems);
            }
            else
            {
                this.NotifyItemsAdded(addedItems, eventType);
            }
        }

        // Updates are reported last, after the added and removed events for the same batch.
        if (updatedItems.Any())
        {
            this.NotifyItemsUpdated(updatedItems, eventType);
        }
    }

    /// <summary>
    /// The removed event carries the stored instance, not the argument, which only supplies the
    /// identifier.
    /// </summary>
    public void Remove(ILantariaEventItem item)
    {
        ILantariaEventItem itemToRemove;

        try
        {
            this.m_itemsLock.EnterWriteLock();

            if (this.m_items.TryGetValue(item.Identifier, out itemToRemove))
            {
                this.m_items.Remove(item.Identifier);
            }
        }
        finally
        {
            this.m_itemsLock.ExitWriteLock();
        }

        if (itemToRemove != null)
        {
            this.NotifyItemsRemoved([itemToRemove]);
        }
    }

    public void RemoveAll(Func<ILantariaEventItem, bool> filter)
    {
        IEnumerable<ILantariaEventItem> itemsToRemove;

        try
        {
            this.m_itemsLock.EnterReadLock();

            // Matching items are copied under a read lock, and RemoveRange then takes the write
            // lock separately. An item removed by another thread in between is skipped by
            // RemoveRange's lookup, so it is not reported twice.
            itemsToRemove = this.m_items.Values.Where(filter).ToArray();
        }
        finally
        {
            m_itemsLock.ExitReadLock();
        }

        this.RemoveRange(itemsToRemove);
    }

    public void RemoveRange(IEnumerable<ILantariaEventItem> items)
    {
        List<ILantariaEventItem> itemsToRemove = [];

        try
        {
            this.m_itemsLock.EnterWriteLock();

            // Identifiers that are not present are ignored; the removed event is raised only when
            // at least one item was actually removed.
            foreach (var item in items)
            {
                if (this.m_items.TryGetValue(item.Identifier, out ILantariaEventItem itemToRemove))
                {
                    this.m_items.Remove(item.Identifier);
                    itemsToRemove.Add(itemToRemove);
                }
            }
        }
        finally
        {
            this.m_itemsLock.ExitWriteLock();
        }

        if (itemsToRemove.Any())
        {
            this.NotifyItemsRemoved(itemsToRemove);
        }
    }

    public void Clear()
    {
        IEnumerable<ILantariaEventItem> itemsToRemove;

        try
        {
            this.m_itemsLock.EnterWriteLock();

            // The values are copied before Clear so that they can still be reported, and the
            // removed event is raised even when the collection was already empty.
            itemsToRemove = this.m_items.Values.ToArray();

            this.m_items.Clear();
        }
        finally
        {
            this.m_itemsLock.ExitWriteLock();
        }

        this.NotifyItemsRemoved(itemsToRemove);
    }

    #endregion

    #region Interface Implementations

    /// <summary>
    /// The GetEnumerator.
    /// </summary>
    /// <returns>The <see cref="IEnumerator"/>.</returns>
    IEnumerator<ILantariaEventItem> IEnumerable<ILantariaEventItem>.GetEnumerator()
    {
        try
        {
            this.m_itemsLock.EnterReadLock();

            // The enumerator runs over a snapshot taken under the lock, so iterating it is not
            // affected by concurrent changes.
            return ((IEnumerable<ILantariaEventItem>)this.m_items.Values.ToArray()).GetEnumerator();
        }
        finally
        {
            this.m_itemsLock.ExitReadLock();
        }
    }

    /// <summary>
    /// The IEnumerable&lt;ILantariaEventItem&gt;.GetEnumerator.
    /// </summary>
    /// <returns>The <see cref="IEnumerator"/>.</returns>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => ((IEnumerable<ILantariaEventItem>)this).GetEnumerator();

    #endregion

    #region Methods

    /// <summary>
    /// Must be called with the write lock held; it returns null when nothing was trimmed, which the
    /// callers use to skip the removal handling.
    /// </summary>
    private void Clean(out List<ILantariaEventItem> removedItems)
    {
        switch (this.m_limitationMode)
        {
            case BufferLimitationMode.ByItemCount:
                this.CleanBySize(out removedItems);
                break;
            case BufferLimitationMode.ByTimeSpan:
                this.CleanByDuration(out removedItems);
                break;
            default:
                throw new NotSupportedException();
        }
    }

    private void CleanBySize(out List<ILantariaEventItem> removedItems)
    {
        if (this.m_items.Count > this.m_bufferSize)
        {
            removedItems = new List<ILantariaEventItem>(this.m_items.Count - this.m_bufferSize);

            // Keys are sorted by their TimeStamp, so the oldest entries go first. For example,
            // with a size of 2 and timestamps 1, 2 and 3, only the entry with timestamp 1 is
            // removed.
            var orderedKeys = this.m_items.Keys.OrderBy(i => i.TimeStamp).ToList();

            while (this.m_items.Count > this.m_bufferSize)
            {
                removedItems.Add(this.m_items[orderedKeys[0]]);
                this.m_items.Remove(orderedKeys[0]);
                orderedKeys.RemoveAt(0);
            }
        }
        else
        {
            removedItems = null;
        }
    }

    private void CleanByDuration(out List<ILantariaEventItem> removedItems)
    {
        removedItems = null;

        if (this.m_items.Count <= 0)
        {
            return;
        }

        var orderedKeys = this.m_items.Keys.OrderBy(i => i.TimeStamp).ToList();

        // The cut-off is the newest timestamp minus the duration. For example, with 1 second and
        // timestamps 10:00:00, 10:00:00.5 and 10:00:02, the cut-off is 10:00:01, so the first two
        // entries are removed.
        DateTime minimumAllowedDate = orderedKeys[orderedKeys.Count - 1].TimeStamp.Subtract(this.m_bufferDuration);

        // The comparison is strict, so an entry exactly at the cut-off is kept; the list is
        // created only when the first entry is removed.
        while (this.m_items.Count > 0 && orderedKeys[0].TimeStamp < minimumAllowedDate)
        {
            removedItems ??= [];

            removedItems.Add(this.m_items[orderedKeys[0]]);
            this.m_items.Remove(orderedKeys[0]);
            orderedKeys.RemoveAt(0);
        }
    }

    private void NotifyItemsAdded(IEnumerable<ILantariaEventItem> addedItems, EventType eventType)
        => this.ItemsAdded?.Invoke(this, new ItemsEventArgs<ILantariaEventItem>(addedItems, eventType));

    private void NotifyItemsUpdated(IEnumerable<ILantariaEventItem> updatedItems, EventType eventType)
        => this.ItemsUpdated?.Invoke(this, new ItemsEventArgs<ILantariaEventItem>(updatedItems, eventType));

    /// <summary>
    /// Removal events always carry EventType.Undefined, because removals have no event type of
    /// their own.
    /// </summary>
    private void NotifyItemsRemoved(IEnumerable<ILantariaEventItem> removedItems)
        => this.ItemsRemoved?.Invoke(this, new ItemsEventArgs<ILantariaEventItem>(removedItems, EventType.Undefined));

    #endregion
}
