/*
 * Holds one DataEntityItemCollection per entity Id and spreads item batches, buffer limits,
 * deletion marking and clearing across those collections. _entitiesLock guards the dictionary, and
 * _itemsLock serializes the batch operations, whose per-collection work runs in parallel. Item
 * changes follow a fixed order: InitializeItemsNotification resets three accumulators and raises
 * NotificationsBegin, the collections push their changes into the accumulators, and
 * FinalizeItemsNotification hands the combined lists to the set's consumers and raises
 * NotificationsEnd. Adding or removing entities raises EntitiesAdded or EntitiesRemoved instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet;

internal partial class DataItemSet : IDataItemSet, IItemCollection<ILantariaDataItem>, IEnumerable<ILantariaDataItem>, IEnumerable<IDataEntityItemCollection>
{
    /// <summary>
    /// Keyed by the entity Id. Each collection has its own lock, so _entitiesLock protects only
    /// this dictionary.
    /// </summary>
    private readonly Dictionary<Guid, DataEntityItemCollection> _entities = new();
    /// <summary>
    /// Recursion is allowed. AddEntity and the removal methods raise events while still holding the
    /// upgradeable lock, so handlers that call back into the set can take the read lock again.
    /// </summary>
    private readonly ReaderWriterLockSlim _entitiesLock = new(LockRecursionPolicy.SupportsRecursion);
    /// <summary>
    /// Serializes SetRange, ClearData, FlagForDeletion, FlushItemFlaggedForDeletion and the
    /// collection clearing in Clear, so these operations don't interleave across collections.
    /// </summary>
    private readonly object _itemsLock = new();

    /// <summary>
    /// Each accumulator has its own lock because collections append to them from Parallel worker
    /// threads.
    /// </summary>
    private readonly object _addedItemsLock = new();
    private readonly object _updatedItemsLock = new();
    private readonly object _removedItemsLock = new();

    private readonly HashSet<IDataEntityItemsConsumer<ILantariaDataItem>> _dataEntityItemsConsumers = new();

    /// <summary>
    /// True while SetRange is discarding batches. It lets each switch between dropping and
    /// accepting be logged once.
    /// </summary>
    private bool _isDropping;
    private BufferLimitationMode _limitationMode;

    /// <summary>
    /// Last non-null value given to the setter; new collections copy it.
    /// </summary>
    private int? _bufferSize;
    private TimeSpan? _bufferDuration;

    /// <summary>
    /// Filled between InitializeItemsNotification and FinalizeItemsNotification. Null means nothing
    /// was collected in the current round.
    /// </summary>
    private List<ILantariaDataItem> _addedItems;
    private List<ILantariaDataItem> _updatedItems;
    private List<ILantariaDataItem> _removedItems;

    public bool DropItemsWhenStressed { get; set; }

    public IEnumerable<IDataEntity> Entities
    {
        get
        {
            _entitiesLock.EnterReadLock();
            try
            {
                // Returns an array taken under the read lock.
                return _entities.Values
                    .Select(c => c.ActiveEntity)
                    .ToArray();
            }
            finally
            {
                _entitiesLock.ExitReadLock();
            }
        }
    }

    public IDataEntityItemCollection this[ILantariaDataEntityIdentifier identifier]
    {
        get
        {
            _entitiesLock.EnterReadLock();
            try
            {
                // The Dictionary indexer throws KeyNotFoundException for an unknown Id.
                return _entities[identifier.Id];
            }
            finally
            {
                _entitiesLock.ExitReadLock();
            }
        }
    }

    public int EntityCount
    {
        get
        {
            _entitiesLock.EnterReadLock();
            try
            {
                return _entities.Count;
            }
            finally
            {
                _entitiesLock.ExitReadLock();
            }
        }
    }

    public int ItemCount
    {
        get
        {
            _entitiesLock.EnterReadLock();
            try
            {
                // Each collection's Count takes that collection's own lock, so the sum is not one
                // atomic snapshot across collections.
                return _entities.Select(e => e.Value.Count).Sum();
            }
            finally
            {
                _entitiesLock.ExitReadLock();
            }
        }
    }

    int IItemCollection<ILantariaDataItem>.Count => ItemCount;

    public DateTime? MinTimestamp
    {
        get
        {
            _entitiesLock.EnterReadLock();
            try
            {
                // Empty collections report null and are left out. The result is null only when no
                // collection holds items.
                var minDuration = _entities
                    .Values
                    .Select(c => c.MinTimestamp)
                    .Where(t => t != null);

                return (minDuration.Any())
                           ? minDuration.Min()
                           : null;
            }
            finally
            {
                _entitiesLock.ExitReadLock();
            }
        }
    }

    public DateTime? MaxTimestamp
    {
        get
        {
            _entitiesLock.EnterReadLock();
            try
            {
                var minDuration = _entities
                    .Values
                    .Select(c => c.MaxTimestamp)
                    .Where(t => t.HasValue);

                return (minDuration.Any())
                           ? minDuration.Max()
                           : null;
            }
            finally
            {
                _entitiesLock.ExitReadLock();
            }
        }
    }

    public BufferLimitationMode LimitationMode
    {
        get => _limitationMode;
        set
        {
            // The field is stored before propagation so collections created later inherit the
            // mode.
            _limitationMode = value;
            SetEntityCommonProperty<BufferLimitationMode>(value, (e, v) => e.LimitationMode = v);
        }
    }

    public int? BufferSize
    {
        // Returns null unless the mode is ByItemCount, even when a size is stored.
        // CreateDataEntityItemCollection relies on this to copy the size only in that mode.
        get => _limitationMode.Equals(BufferLimitationMode.ByItemCount) ? _bufferSize : null;

        set
        {
            // A null value leaves the stored size unchanged, and SetEntityCommonProperty then
            // throws NotSupportedException.
            if (value.HasValue)
                _bufferSize = value;

            SetEntityCommonProperty(value, (e, v) => e.BufferSize = v);
        }
    }

    public void FlagForDeletion()
    {
        _entitiesLock.EnterReadLock();
        try
        {
            lock (_itemsLock)
            {
                // Each collection captures its current timestamps. An exception in one collection
                // is logged and the others still run.
                Parallel.ForEach(_entities.Values, c =>
                {
                    try
                    {
                        c.FlagForDeletion();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, Properties.Resources.ErrorWhileFlaggingADataItem);
                    }
                });
            }
        }

        finally
        {
            _entitiesLock.ExitReadLock();
        }
    }

    /// <summary>
    /// Removes, in each collection, the items that were flagged and not received again by SetRange
    /// since then, all within one notification round.
    /// </summary>
    public void FlushItemFlaggedForDeletion()
    {
        InitializeItemsNotification();

        // One list per entity is created before the parallel loop, so workers only read the
        // dictionary and each appends to its own list.
        var removedItems = new Dictionary<Guid, List<ILantariaDataItem>>(_entities.Count);

        _entitiesLock.EnterReadLock();
        try
        {
            _entities.ForEach(e => removedItems.Add(e.Key, new List<ILantariaDataItem>()));

            lock (_itemsLock)
            {
                Parallel.ForEach(_entities,
                                 c =>
                                 {
                                     try
                                     {
                                         removedItems[c.Key].AddRange(c.Value.FlushItemFlaggedForDeletion());
                                     }
                                     catch (Exception ex)
                                     {
                                         _logger.Error(ex, Properties.Resources.ErrorWhileFlushingFlaggedForDeletiondata);
                                     }
                                 });
            }
        }
        finally
        {
            _entitiesLock.ExitReadLock();
        }

        NotifyItemsRemoved(removedItems
                          .SelectMany(c => c.Value));

        FinalizeItemsNotification();
    }

    /// <summary>
    /// Empties every collection but keeps the entities. RemovingAllItems is raised before and
    /// AllItemsRemoved after, and the removals reach consumers through FinalizeItemsNotification.
    /// </summary>
    public void ClearData()
    {
        NotifyRemovingAllItems();

        InitializeItemsNotification();

        _entitiesLock.EnterReadLock();
        try
        {
            lock (_itemsLock)
            {
                Parallel.ForEach(_entities.Values, c =>
                {
                    try
                    {
                        c.Clear();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, Properties.Resources.ErrorWhileFlushingFlaggedForDeletiondata);
                    }
                });
            }
        }
        finally
        {
            _entitiesLock.ExitReadLock();
        }

        FinalizeItemsNotification();

        NotifyAllItemsRemoved();
    }

    public TimeSpan? BufferDuration
    {
        get => _bufferDuration;
        set
        {
            if (value.HasValue)
                _bufferDuration = value;

            SetEntityCommonProperty(value, (e, v) => e.BufferDuration = v);
        }
    }

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once RedundantAssignment
    public event EventHandler<IDataItemSet, DataEntityItemCollectionEventArgs> EntitiesAdded;

    /// <summary>
    /// Returns false, raising no event, when the Id is already present. The upgradeable lock keeps
    /// the existence check and the insert together against other writers.
    /// </summary>
    public bool AddEntity(IDataEntity dataEntity)
    {
        if (dataEntity == null)
            throw new ArgumentNullException(Properties.Resources.DataEntityAndEntityAreTheSame);

        _entitiesLock.EnterUpgradeableReadLock();
        try
        {
            if (!_entities.ContainsKey(dataEntity.Id))
            {
                DataEntityItemCollection newCollection;

                _entitiesLock.EnterWriteLock();
                try
                {
                    newCollection = CreateDataEntityItemCollection(dataEntity);
                    _entities.Add(dataEntity.Id, newCollection);
                }
                finally
                {
                    _entitiesLock.ExitWriteLock();
                }

                // Raised after the write lock is released but while the upgradeable lock is still
                // held.
                NotifyEntitiesAdded(new[] { newCollection });

                return true;
            }
        }
        finally
        {
            _entitiesLock.ExitUpgradeableReadLock();
        }

        return false;
    }

    /// <summary>
    /// Enumerates the input twice: first to count and to reject nulls before anything changes, then
    /// to insert. The result has one flag per input in order; a repeated Id gets true the first
    /// time and false after. Example: [A, B, A] with B already present gives [true, false, false].
    /// </summary>
    public IEnumerable<bool> AddEntities(IEnumerable<IDataEntity> dataEntities)
    {
        var nbAdded = 0;
        foreach (var entity in dataEntities)
        {
            nbAdded++;
            if (entity == null)
                throw new ArgumentException(Properties.Resources.DataEntityAndEntityAreTheSame);
        }

        var newCollections                 = default(List<IDataEntityItemCollection>);
        var result                         = new List<bool>(nbAdded);
        // An empty input returns an empty list without taking the lock.
        if (nbAdded > 0)
        {
            _entitiesLock.EnterUpgradeableReadLock();
            try
            {
                _entitiesLock.EnterWriteLock();
                try
                {
                    foreach (var entity in dataEntities)
                    {
                        var added = !_entities.ContainsKey(entity.Id);
                        if (added)
                        {
                            var c = CreateDataEntityItemCollection(entity);
                            _entities.Add(entity.Id, c);
                            if (newCollections == null)
                                newCollections = new List<IDataEntityItemCollection>(nbAdded);

                            newCollections.Add(c);
                        }

                        result.Add(added);
                    }
                }
                finally
                {
                    _entitiesLock.ExitWriteLock();
                }

                if (newCollections != null)
                    NotifyEntitiesAdded(newCollections);
            }
            finally
            {
                _entitiesLock.ExitUpgradeableReadLock();
            }
        }

        return result;
    }

    /// <summary>
    /// Returns false, raising no event, when the Id is not present.
    /// </summary>
    public bool RemoveEntity(IDataEntity dataEntity)
    {
        if (dataEntity == null)
            throw new ArgumentNullException(Properties.Resources.DataEntityIdentifierIsNull);

        _entitiesLock.EnterUpgradeableReadLock();
        try
        {
            DataEntityItemCollection removedCollection;
            _entitiesLock.EnterWriteLock();
            try
            {
                if (_entities.TryGetValue(dataEntity.Id, out removedCollection))
                    _entities.Remove(dataEntity.Id);
            }
            finally
            {
                _entitiesLock.ExitWriteLock();
            }

            if (removedCollection != null)
            {
                NotifyEntitiesRemoved(new[] { removedCollection });

                return true;
            }
        }
        finally
        {
            _entitiesLock.ExitUpgradeableReadLock();
        }

        return false;
    }

    /// <summary>
    /// Behaves like the entity overload but looks up the identifier's Id.
    /// </summary>
    public bool RemoveEntity(ILantariaDataEntityIdentifier dataEntityIdentifier)
    {
        if (dataEntityIdentifier == null)
            throw new ArgumentNullException(Properties.Resources.DataEntityIdentifierIsNull);

        _entitiesLock.EnterUpgradeableReadLock();
        try
        {
            DataEntityItemCollection removedCollection;
            _entitiesLock.EnterWriteLock();
            try
            {
                if (_entities.TryGetValue(dataEntityIdentifier.Id, out removedCollection))
                    _entities.Remove(dataEntityIdentifier.Id);
            }
            finally
            {
                _entitiesLock.ExitWriteLock();
            }

            if (removedCollection != null)
            {
                NotifyEntitiesRemoved(new[] { removedCollection });

                return true;
            }
        }
        finally
        {
            _entitiesLock.ExitUpgradeableReadLock();
        }

        return false;
    }

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once RedundantAssignment
    public event EventHandler<IDataItemSet, DataEntityItemCollectionEventArgs> EntitiesRemoved;

    public void RegisterDataEntityItemConsumer(IDataEntityItemsConsumer<ILantariaDataItem> consumer)
    {
        // Consumers registered here receive the combined batches from FinalizeItemsNotification,
        // not the per-collection notifications.
        _dataEntityItemsConsumers.Add(consumer);
    }

    public void UnregisterDataEntityItemConsumer(IDataEntityItemsConsumer<ILantariaDataItem> consumer)
    {
        _dataEntityItemsConsumers.Remove(consumer);
    }

    public bool CanConsumersAcceptMoreChanges()
    {
        // Returns true unless DropItemsWhenStressed is set. Otherwise every collection, plus any
        // consumer that is itself an item collection, must accept; Distinct avoids asking the same
        // object twice.
        if (DropItemsWhenStressed)
        {
            return _entities.Values.Concat<IItemCollection<ILantariaDataItem>>(_dataEntityItemsConsumers.OfType<IItemCollection<ILantariaDataItem>>()).Distinct()
                            .All
                                (c => c.CanConsumersAcceptMoreChanges());
        }

        return true;
    }

    public IEnumerable<bool> RemoveEntities(IEnumerable<IDataEntity> dataEntities)
    {
        // Every entity is checked for null before any removal. Removal then goes by Identifier.Id.
        foreach (var entity in dataEntities)
        {
            if (entity == null)
                throw new ArgumentException(Properties.Resources.DataEntityAndEntityAreTheSame);
        }

        return RemoveEntities(dataEntities.Select(d => d.Identifier.Id)
                                          .ToArray());
    }

    /// <summary>
    /// Gives one result per Id in input order; a repeated Id yields false after its first removal.
    /// EntitiesRemoved is raised once for the whole batch.
    /// </summary>
    public IEnumerable<bool> RemoveEntities(IEnumerable<Guid> dataEntityIdentifiers)
    {
        var nbToRemove                     = dataEntityIdentifiers.Count();
        var removedEntities                = default(List<IDataEntityItemCollection>);
        var result                         = new List<bool>(nbToRemove);

        if (nbToRemove > 0)
        {
            _entitiesLock.EnterUpgradeableReadLock();
            try
            {
                _entitiesLock.EnterWriteLock();
                try
                {
                    foreach (var identifier in dataEntityIdentifiers)
                    {
                        if (_entities.TryGetValue(identifier, out var removedCollection))
                        {
                            _entities.Remove(identifier);
                            if (removedEntities == null)
                                removedEntities = new List<IDataEntityItemCollection>(nbToRemove);

                            removedEntities.Add(removedCollection);
                            result.Add(true);
                        }
                        else
                        {
                            result.Add(false);
                        }
                    }
                }
                finally
                {
                    _entitiesLock.ExitWriteLock();
                }

                if (removedEntities != null)
                    NotifyEntitiesRemoved(removedEntities);
            }
            finally
            {
                _entitiesLock.ExitUpgradeableReadLock();
            }
        }

        return result;
    }

    public bool Contains(ILantariaDataEntityIdentifier identifier)
    {
        // A null identifier returns false rather than throwing.
        if (identifier != null)
        {
            _entitiesLock.EnterReadLock();
            try
            {
                return _entities.ContainsKey(identifier.Id);
            }
            finally
            {
                _entitiesLock.ExitReadLock();
            }
        }

        return false;
    }

    IEnumerator<IDataEntityItemCollection> IEnumerable<IDataEntityItemCollection>.GetEnumerator()
    {
        _entitiesLock.EnterReadLock();
        try
        {
            // ToList copies the values under the read lock, so later changes to the dictionary
            // don't affect the enumerator.
            return _entities.Values.Cast<IDataEntityItemCollection>().ToList().GetEnumerator();
        }
        finally
        {
            _entitiesLock.ExitReadLock();
        }
    }

    /// <summary>
    /// Routes a batch to the collections of the entities it names, and silently drops items for
    /// unknown entities. Example: two items for A, one for B and one for an unregistered C give
    /// groupings for A and B, and C's item is lost.
    /// </summary>
    public void SetRange(IEnumerable<ILantariaDataItem> items)
    {
        // A null item fails the whole batch before anything is stored.
        if (items.Any(i => (i == null)))
            throw new ArgumentException(Properties.Resources.lantariaItemsContainsNullItems);

        if (!items.Any())
            return;

        _entitiesLock.EnterUpgradeableReadLock();
        IGrouping<Guid, ILantariaDataItem>[] groupings;
        DataEntityItemCollection[] entities;
        try
        {
            // ToArray runs the grouping and the ContainsKey filter while the lock is held.
            groupings = items
                       .GroupBy(i => i.EntityIdentifier.Id)
                       .Where(g => _entities.ContainsKey(g.Key))
                       .ToArray();

            entities = new DataEntityItemCollection[groupings.Length];

            _entitiesLock.EnterWriteLock();
            try
            {
                for (int i = 0; i < groupings.Length; i++)
                {
                    if (_entities.TryGetValue(groupings[i].Key, out var entity))
                        entities[i] = entity;
                }
            }
            finally
            {
                _entitiesLock.ExitWriteLock();
            }
        }
        finally
        {
            _entitiesLock.ExitUpgradeableReadLock();
        }

        lock (_itemsLock)
        {
            // Under stress the whole batch is discarded, not queued. _isDropping makes the start
            // and the end of a dropping phase each log once.
            if (!DropItemsWhenStressed || CanConsumersAcceptMoreChanges())
            {
                if (_isDropping)
                {
                    _isDropping = false;
                    _logger.Information(Properties.Resources.AcceptedLantariaItems);
                }

                InitializeItemsNotification();

                // Fills the collections in parallel with doUpdates false, so existing timestamps
                // keep their old items. An exception in one collection is logged and the rest
                // continue.
                Parallel.For(0,
                             groupings.Length,
                             i =>
                             {
                                 try
                                 {
                                     entities[i]
                                        .SetRange(groupings[i], false);
                                 }
                                 catch (Exception ex)
                                 {
                                     _logger.Error(ex, Properties.Resources.ErrorWhileSettingTheValueOfSomedata);
                                 }
                             });

                // Runs after Parallel.For returns, by which point every collection's changes are
                // in the accumulators.
                FinalizeItemsNotification();
            }
            else
            {
                if (!_isDropping)
                {
                    _isDropping = true;
                    _logger.Warning(Properties.Resources.StartDroppingLantariaItems);
                }
            }
        }
    }

    /// <summary>
    /// Unlike ClearData, also removes every entity. The order is RemovingAllItems, clear each
    /// collection, empty the dictionary, then AllItemsRemoved and EntitiesRemoved with the removed
    /// collections.
    /// </summary>
    public void Clear()
    {
        _entitiesLock.EnterUpgradeableReadLock();

        try
        {
            NotifyRemovingAllItems();

            DataEntityItemCollection[] entities;
            _entitiesLock.EnterWriteLock();
            try
            {
                lock (_itemsLock)
                {
                    _entities.Values.ForEach(e => e.Clear());
                }

                entities = _entities.Values.ToArray();
                _entities.Clear();
            }
            finally
            {
                _entitiesLock.ExitWriteLock();
            }

            NotifyAllItemsRemoved();
            NotifyEntitiesRemoved(entities);
        }
        finally
        {
            _entitiesLock.ExitUpgradeableReadLock();
        }
    }

    IEnumerator<ILantariaDataItem> IEnumerable<ILantariaDataItem>.GetEnumerator()
    {
        var sorted = new List<ILantariaDataItem>();
        _entitiesLock.EnterReadLock();
        try
        {
            foreach (var collection in _entities.Values)
            {
                foreach (var item in collection)
                    sorted.Add(item);
            }
        }
        finally
        {
            _entitiesLock.ExitReadLock();
        }

        // OrderBy is stable, so items with equal timestamps keep the order in which the
        // collections were enumerated.
        return sorted.OrderBy(i => i.TimeStamp).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return ((IEnumerable<ILantariaDataItem>)this).GetEnumerator();
    }

    /// <summary>
    /// The mode is set first, on a still-empty collection, so its trimming has nothing to remove.
    /// BufferSize is copied only in ByItemCount mode, and BufferDuration whenever one has been set.
    /// </summary>
    private DataEntityItemCollection CreateDataEntityItemCollection(IDataEntity dataEntity)
    {
        var dataItemCollection = new DataEntityItemCollection(dataEntity, this)
        {
            LimitationMode = _limitationMode
        };

        if (BufferSize.HasValue)
            dataItemCollection.BufferSize = BufferSize.Value;
        if (BufferDuration.HasValue)
            dataItemCollection.BufferDuration = BufferDuration.Value;

        return dataItemCollection;
    }

    /// <summary>
    /// Must run before the per-collection work. Resetting the accumulators to null drops anything
    /// left from an earlier round.
    /// </summary>
    private void InitializeItemsNotification()
    {
        lock (_addedItemsLock)
            _addedItems = null;

        lock (_updatedItemsLock)
            _updatedItems = null;

        lock (_removedItemsLock)
            _removedItems = null;

        NotifyNotificationBegin();
    }

    /// <summary>
    /// Copies each accumulator under its lock, then calls consumers only when something changed.
    /// NotificationsEnd is raised either way.
    /// </summary>
    private void FinalizeItemsNotification()
    {
        ILantariaDataItem[] lantariaAddedItems = null;
        ILantariaDataItem[] lantariaUpdatedItems = null;
        ILantariaDataItem[] lantariaRemovedItems = null;

        lock (_addedItemsLock)
        {
            if (_addedItems != null)
                lantariaAddedItems = _addedItems.ToArray();
        }

        lock (_updatedItemsLock)
        {
            if (_updatedItems != null)
                lantariaUpdatedItems = _updatedItems.ToArray();
        }

        lock (_removedItemsLock)
        {
            if (_removedItems != null)
                lantariaRemovedItems = _removedItems.ToArray();
        }

        lantariaAddedItems   = lantariaAddedItems   ?? new ILantariaDataItem[0];
        lantariaRemovedItems = lantariaRemovedItems ?? new ILantariaDataItem[0];
        lantariaUpdatedItems = lantariaUpdatedItems ?? new ILantariaDataItem[0];

        if (lantariaAddedItems.Any() || lantariaRemovedItems.Any() || lantariaUpdatedItems.Any())
        {
            // Every set-level consumer gets the same three arrays.
            _dataEntityItemsConsumers.ForEach(
                                              c => c.HandleDataItemsChanges(this,
                                                                            lantariaAddedItems,
                                                                            lantariaRemovedItems,
                                                                            lantariaUpdatedItems));
        }

        NotifyNotificationEnd();
    }

    /// <summary>
    /// The first call in a round copies the items into a new list, and later calls append to it.
    /// Collections reach this through their NotifyItemsChanged.
    /// </summary>
    private void NotifyItemsAdded(IEnumerable<ILantariaDataItem> addedItems)
    {
        lock (_addedItemsLock)
        {
            if (_addedItems == null)
                _addedItems = new List<ILantariaDataItem>(addedItems);
            else
                _addedItems.AddRange(addedItems);
        }
    }

    private void NotifyItemsUpdated(IEnumerable<ILantariaDataItem> updatedItems)
    {
        lock (_updatedItemsLock)
        {
            if (_updatedItems == null)
                _updatedItems = new List<ILantariaDataItem>(updatedItems);
            else
                _updatedItems.AddRange(updatedItems);
        }
    }

    private void NotifyItemsRemoved(IEnumerable<ILantariaDataItem> removedItems)
    {
        lock (_removedItemsLock)
        {
            if (_removedItems == null)
                _removedItems = new List<ILantariaDataItem>(removedItems);
            else
                _removedItems.AddRange(removedItems);
        }
    }

    private void NotifyRemovingAllItems()
    {
        RemovingAllItems?.Invoke(this, EventArgs.Empty);
    }

    private void NotifyAllItemsRemoved()
    {
        AllItemsRemoved?.Invoke(this, EventArgs.Empty);
    }

    // ReSharper disable once RedundantAssignment
    public event EventHandler<IItemCollection<ILantariaDataItem>, EventArgs> AllItemsRemoved;

    // ReSharper disable once RedundantAssignment
    public event EventHandler<IItemCollection<ILantariaDataItem>, EventArgs> RemovingAllItems;

    // ReSharper disable once RedundantAssignment
    public event EventHandler<IDataItemSet, EventArgs> NotificationsBegin;

    // ReSharper disable once RedundantAssignment
    public event EventHandler<IDataItemSet, EventArgs> NotificationsEnd;

    private void NotifyNotificationBegin()
    {
        NotificationsBegin?.Invoke(this, EventArgs.Empty);
    }

    private void NotifyNotificationEnd()
    {
        NotificationsEnd?.Invoke(this, EventArgs.Empty);
    }

    private void NotifyEntitiesAdded(IEnumerable<IDataEntityItemCollection> addedEntities)
    {
        EntitiesAdded?.Invoke(this, new DataEntityItemCollectionEventArgs(addedEntities));
    }

    private void NotifyEntitiesRemoved(IEnumerable<IDataEntityItemCollection> removedEntities)
    {
        EntitiesRemoved?.Invoke(this, new DataEntityItemCollectionEventArgs(removedEntities));
    }

    /// <summary>
    /// Applies the value to every existing collection under the read lock. Each setter takes that
    /// collection's write lock and may notify its consumers. A null value throws
    /// NotSupportedException.
    /// </summary>
    private void SetEntityCommonProperty<T>(T? value, Action<DataEntityItemCollection, T> action)
        where T : struct
    {
        if (value.HasValue)
        {
            _entitiesLock.EnterReadLock();
            try
            {
                _entities.ForEach(e => action(e.Value, value.Value));
            }
            finally
            {
                _entitiesLock.ExitReadLock();
            }
        }
        else
        {
            throw new NotSupportedException();
        }
    }

    private static Lantaria.Logger _logger = LoggerProvider.GetLogger(typeof(DataItemSet));
}
