/*
 * Keeps a registry of events providers keyed by data interface identifier, plus a set of groups
 * keyed by Guid. Every provider that is added, removed or re-keyed is mirrored into each group,
 * and new groups are seeded with all current providers, so each group sees the same providers as
 * the facade. One ReaderWriterLockSlim guards both dictionaries. Membership checks run under an
 * upgradeable read lock, and only the mutating steps take the write lock. Group removal and
 * disposal stop running groups and dispose them, logging failures instead of propagating them.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using System;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public class LiveEventsFacade : IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveEventsFacade));

        internal void HandleDataInterfaceIdentifierChanged(IDataInterfaceIdentifier oldIdentifier, IDataInterfaceIdentifier newIdentifier)
        {
            _lock.EnterWriteLock();
            try
            {
                // The facade's own map and every group are re-keyed under the same write lock, so
                // no reader sees them disagree.
                _eventsProviders.MoveItemsSafely(oldIdentifier, newIdentifier);
                _groups.Values.ForEach(g => g.HandleDataInterfaceIdentifierChanged(oldIdentifier, newIdentifier));
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        internal void AddEventsProvider(IDataInterfaceIdentifier dataInterfaceIdentifier, IEventsProvider eventsProvider)
        {
            _lock.EnterUpgradeableReadLock();
            try
            {
                // A duplicate identifier is ignored silently, so the first provider registered for
                // it stays in place and is not replaced.
                if (_eventsProviders.ContainsKey(dataInterfaceIdentifier))
                    return;
                // Only one thread can hold the upgradeable lock at a time, so nothing can add the
                // same key between the check above and this upgrade.
                _lock.EnterWriteLock();
                try
                {
                    _eventsProviders.Add(dataInterfaceIdentifier, eventsProvider);
                    _groups.Values.ForEach(g => g.AddEventsProvider(dataInterfaceIdentifier, eventsProvider));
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
        } // AddEventsProvider()

        /// <summary>
        /// Returns false for an unknown identifier. Groups are detached from the provider before
        /// the facade drops its own entry.
        /// </summary>
        internal bool RemoveEventsProvider(IDataInterfaceIdentifier dataInterfaceIdentifier)
        {
            _lock.EnterUpgradeableReadLock();
            try
            {
                if (!_eventsProviders.ContainsKey(dataInterfaceIdentifier))
                    return false;
                _lock.EnterWriteLock();
                try
                {
                    _groups.Values.ForEach(g => g.RemoveEventsProvider(dataInterfaceIdentifier));
                    return _eventsProviders.Remove(dataInterfaceIdentifier);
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
        } // RemoveEventsProvider()

        public LiveEventsFacadeGroup AddNewGroup()
        {
            // The group is built outside the lock. Seeding and registration share one write
            // section, so a provider added concurrently is either seeded here or mirrored by
            // AddEventsProvider, never missed.
            LiveEventsFacadeGroup group = new LiveEventsFacadeGroup();

            _lock.EnterWriteLock();
            try
            {
                _eventsProviders.ForEach(p => group.AddEventsProvider(p.Key, p.Value));
                _groups.Add(group.Id, group);
            }
            finally
            {
                _lock.ExitWriteLock();
            }

            return group;
        } // public AddNewGroup

        public void RemoveGroup(Guid groupId)
        {
            _lock.EnterUpgradeableReadLock();
            try
            {
                if (!_groups.TryGetValue(groupId, out LiveEventsFacadeGroup group))
                {
                    // doesn't exist
                    return;
                }

                // Stop runs before the write lock is taken. A failure is only logged, so the group
                // is still unregistered and disposed.
                if (group.IsRunning)
                {
                    try
                    {
                        group.Stop();
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e);
                    }
                }

                _lock.EnterWriteLock();
                try
                {
                    _groups.Remove(groupId);
                    // The group is removed from the map first, so later provider changes are no
                    // longer mirrored into it, and is then stripped of every provider it was
                    // seeded with.
                    _eventsProviders.ForEach(p => group.RemoveEventsProvider(p.Key));
                }
                finally
                {
                    _lock.ExitWriteLock();
                }

                try
                {
                    // Disposal happens after the write lock is released. Errors are logged so the
                    // caller's removal still completes.
                    group.Dispose();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }
        } // public RemoveGroup()

        public void Dispose()
        {
            _lock.EnterUpgradeableReadLock();
            try
            {
                // The upgradeable read lock excludes writers, so _groups cannot change while it is
                // enumerated here.
                foreach (LiveEventsFacadeGroup group in _groups.Values)
                {
                    if (group.IsRunning)
                    {
                        try
                        {
                            group.Stop();
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e);
                        }
                    }

                    try
                    {
                        group.Dispose();
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e);
                    }
                }

                _lock.EnterWriteLock();
                try
                {
                    _groups.Clear();
                    _eventsProviders.Clear();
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
        } // Dispose()

        private readonly Dictionary<IDataInterfaceIdentifier, IEventsProvider> _eventsProviders = new Dictionary<IDataInterfaceIdentifier, IEventsProvider>();
        private readonly Dictionary<Guid, LiveEventsFacadeGroup> _groups = new Dictionary<Guid, LiveEventsFacadeGroup>();
        /// <summary>
        /// The recursion policy lets a thread that already holds a mode of this lock enter it again
        /// without an exception.
        /// </summary>
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    }
}
