/*
 * Tracks which owners hold each entity id and keeps an id registered as long as at least one owner
 * still holds it. Every public method takes a reader-writer lock: writes are exclusive and
 * ContainsEntity is shared. The private helpers run inside that lock and do not lock again. Adding
 * the same owner twice for an id, or removing an owner that does not hold it, throws
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataHandling;

public class EntitiesReferenceCounter
{
    /// <summary>
    /// Maps each entity id to its owners. A key is removed as soon as its list empties, so a
    /// present key always has at least one owner.
    /// </summary>
    private readonly Dictionary<Guid, List<object>> _entities = new Dictionary<Guid, List<object>>();
    private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();

    public void AddEntities(object owner, IEnumerable<Guid> entityIds)
    {
        _lock.EnterWriteLock();
        try
        {
            // Ids are not deduplicated here, so an id listed twice for the same owner throws on
            // the second occurrence. Ids processed before the failure stay registered.
            entityIds.ForEach(e => AddEntity(owner, e));
        }
        finally
        {
            _lock.ExitWriteLock();
        }
    }

    public void RemoveEntities(object owner, IEnumerable<Guid> entityIds)
    {
        _lock.EnterWriteLock();
        try
        {
            // Distinct makes a repeated id count as a single removal instead of throwing on the
            // second pass.
            entityIds.Distinct().ForEach(e => RemoveDataEntity(owner, e));
        }
        finally
        {
            _lock.ExitWriteLock();
        }
    }

    public void UpdateEntityIds(object owner, IEnumerable<UpdateEntityIdInfo> updateDataEntityIdInfoList)
    {
        _lock.EnterWriteLock();
        try
        {
            // Each entry moves the owner's hold from PreviousId to NewId. When both ids are equal,
            // the state ends unchanged.
            foreach (var updateDataEntityIdInfo in updateDataEntityIdInfoList)
            {
                RemoveDataEntity(owner, updateDataEntityIdInfo.PreviousId);
                AddEntity(owner, updateDataEntityIdInfo.NewId);
            }
        }
        finally
        {
            _lock.ExitWriteLock();
        }
    }

    public bool ContainsEntity(Guid entityId)
    {
        _lock.EnterReadLock();
        try
        {
            return _entities.ContainsKey(entityId);
        }
        finally
        {
            _lock.ExitReadLock();
        }
    }

    public void Clear()
    {
        _lock.EnterWriteLock();
        try
        {
            _entities.Clear();
        }
        finally
        {
            _lock.ExitWriteLock();
        }
    }

    private void AddEntity(object owner, Guid entityId)
    {
        List<object> ownersList;
        if (!_entities.TryGetValue(entityId, out ownersList))
        {
            ownersList = new List<object>();
            _entities.Add(entityId, ownersList);
        }

        // Owners are compared with the list's default equality, that is, Equals.
        if (ownersList.Contains(owner))
        {
            throw new InvalidOperationException("Subscription for data entity already exists");
        }

        ownersList.Add(owner);
    }

    private void RemoveDataEntity(object owner, Guid dataEntityId)
    {
        List<object> ownersList;
        if (!_entities.TryGetValue(dataEntityId, out ownersList))
        {
            throw new InvalidOperationException("Subscription for data entity does not exist");
        }

        if (ownersList.Remove(owner) == false)
        {
            throw new InvalidOperationException("Subscription for data entity does not exist");
        }

        // Example: owners A and B hold id X. Removing A keeps X, and removing B then drops the
        // key, so ContainsEntity(X) returns false.
        if (ownersList.Any() == false)
        {
            _entities.Remove(dataEntityId);
        }
    }
}
