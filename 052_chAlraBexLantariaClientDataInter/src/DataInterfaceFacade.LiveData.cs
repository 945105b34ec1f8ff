/*
 * Keeps one shared map of live data providers keyed by data interface identifier and a set of
 * groups keyed by Guid, and keeps every registered group's provider set matching that map.
 * AddNewGroup copies the current providers into a new group. Adding, removing or re-keying a
 * provider is passed on to every registered group. Removing a group or disposing the facade stops
 * and disposes groups, logging failures instead of throwing. A single reader-writer lock guards
 * both maps, and each check is followed by its change under that lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces;

/// <summary>
/// Represents the main facade for live data.
/// </summary>
public class LiveDataFacade : IDisposable
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="LiveDataFacade"/> class. 
    /// </summary>
    /// <param name="configurationFacade">
    /// The corresponding <see cref="ConfigurationFacade"/>.
    /// </param>
    public LiveDataFacade(ConfigurationFacade configurationFacade)
    {
        _configurationFacade = configurationFacade;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Add a new <see cref="LiveDataFacadeGroup"/>.
    /// </summary>
    /// <returns>
    /// The new <see cref="LiveDataFacadeGroup"/> object.
    /// </returns>
    public LiveDataFacadeGroup AddNewGroup()
    {
        // The group is built outside the lock; only copying providers into it and registering it
        // need exclusive access.
        LiveDataFacadeGroup group = new LiveDataFacadeGroup(_configurationFacade);

        // Copying and registering under one write lock means a provider added by another thread is
        // either copied here or, once the group is in _groups, forwarded by AddLiveDataProvider,
        // and never both.
        _lock.EnterWriteLock();
        try
        {
            _liveDataProviders.ForEach(p => group.AddLiveDataProvider(p.Key, p.Value));
            _groups.Add(group.Id, group);
        }
        finally
        {
            _lock.ExitWriteLock();
        }

        return group;
    }

    /// <summary>
    /// Remove a <see cref="LiveDataFacadeGroup"/> with the specified
    /// <paramref name="groupId"/>.
    /// </summary>
    /// <param name="groupId">
    /// The ID of the <see cref="LiveDataFacadeGroup"/>.
    /// </param>
    public void RemoveGroup(Guid groupId)
    {
        // Only one thread can hold the upgradeable lock at a time, so the lookup and the later
        // removal cannot be interleaved with another RemoveGroup or provider change, while plain
        // readers are not blocked during Stop.
        _lock.EnterUpgradeableReadLock();
        try
        {
            if (!_groups.TryGetValue(groupId, out LiveDataFacadeGroup group))
            {
                return;
            }

            // A failure to stop is only logged, so the group is still removed and disposed.
            if (group.IsRunning)
            {
                try
                {
                    group.Stop();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Failed to stop a LiveDataFacadeGroup.");
                }
            }

            _lock.EnterWriteLock();
            try
            {
                _groups.Remove(groupId);
                // The group is detached from every provider the facade knows before it is
                // disposed.
                _liveDataProviders.ForEach(p => group.RemoveLiveDataProvider(p.Key));
            }
            finally
            {
                _lock.ExitWriteLock();
            }

            try
            {
                group.Dispose();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Failed to dispose a LiveDataFacadeGroup.");
            }
        }
        finally
        {
            _lock.ExitUpgradeableReadLock();
        }
    }

    #endregion

    #region IDisposable

    /// <inheritdoc />
    public void Dispose()
    {
        // Groups are stopped and disposed one by one, with each failure logged, so one faulty
        // group does not keep the rest from being released.
        _lock.EnterUpgradeableReadLock();
        try
        {
            foreach (LiveDataFacadeGroup group in _groups.Values)
            {
                if (group.IsRunning)
                {
                    try
                    {
                        group.Stop();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Failed to stop a LiveDataFacadeGroup.");
                    }
                }

                try
                {
                    group.Dispose();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Failed to dispose a LiveDataFacadeGroup.");
                }
            }

            // Both maps are cleared only after every group has been handled, under an exclusive
            // lock.
            _lock.EnterWriteLock();
            try
            {
                _groups.Clear();
                _liveDataProviders.Clear();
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
    }

    #endregion

    #region Private methods

    internal void HandleDataInterfaceIdentifierChanged(
        IDataInterfaceIdentifier oldIdentifier,
        IDataInterfaceIdentifier newIdentifier)
    {
        _lock.EnterWriteLock();
        try
        {
            // The provider map and every group receive the identifier change under one write lock,
            // so no group sees a different identifier from the facade.
            _liveDataProviders.MoveItemsSafely(oldIdentifier, newIdentifier);
            _groups.Values.ForEach(g => g.HandleDataInterfaceIdentifierChanged(oldIdentifier, newIdentifier));
        }
        finally
        {
            _lock.ExitWriteLock();
        }
    }

    internal void AddLiveDataProvider(
        IDataInterfaceIdentifier dataInterfaceIdentifier,
        ILiveDataProvider liveDataProvider)
    {
        _lock.EnterUpgradeableReadLock();
        try
        {
            // A provider whose identifier is already registered is ignored, and the earlier
            // provider stays in place.
            if (_liveDataProviders.ContainsKey(dataInterfaceIdentifier))
            {
                return;
            }

            _lock.EnterWriteLock();
            try
            {
                _liveDataProviders.Add(dataInterfaceIdentifier, liveDataProvider);
                // Groups receive the same provider instance that is stored in the map.
                _groups.Values.ForEach(g => g.AddLiveDataProvider(dataInterfaceIdentifier, liveDataProvider));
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
    }

    internal bool RemoveLiveDataProvider(
        IDataInterfaceIdentifier dataInterfaceIdentifier)
    {
        _lock.EnterUpgradeableReadLock();
        try
        {
            // Returns false for an unknown identifier without taking the write lock.
            if (!_liveDataProviders.ContainsKey(dataInterfaceIdentifier))
            {
                return false;
            }

            _lock.EnterWriteLock();
            try
            {
                // Groups are detached first; the result is that of removing the entry from the
                // map, which is present at this point.
                _groups.Values.ForEach(g => g.RemoveLiveDataProvider(dataInterfaceIdentifier));
                return _liveDataProviders.Remove(dataInterfaceIdentifier);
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
    }

    private readonly ConfigurationFacade _configurationFacade;

    /// <summary>
    /// Holds the providers that every new group starts with and every registered group is kept in
    /// step with.
    /// </summary>
    private readonly Dictionary<IDataInterfaceIdentifier, ILiveDataProvider> _liveDataProviders =
        new Dictionary<IDataInterfaceIdentifier, ILiveDataProvider>();

    /// <summary>
    /// Keyed by each group's Id, which RemoveGroup looks up.
    /// </summary>
    private readonly Dictionary<Guid, LiveDataFacadeGroup> _groups = new Dictionary<Guid, LiveDataFacadeGroup>();
    /// <summary>
    /// Recursion is allowed, so a thread that already holds this lock can enter it again without a
    /// LockRecursionException.
    /// </summary>
    private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

    private static readonly Logger _logger = LoggerProvider.GetLogger(LoggerNames.LiveData);

    #endregion
}
