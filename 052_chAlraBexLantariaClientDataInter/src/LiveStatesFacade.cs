/*
 * Keeps a registry of states providers keyed by data interface identifier and a set of
 * LiveStatesFacadeGroup instances, and mirrors every provider change into each group. Providers
 * are added, removed or re-keyed through the internal methods, which pass the change on to all
 * groups under the write lock. AddNewGroup seeds a new group with the current providers, while
 * RemoveGroup and Dispose stop, detach and dispose groups. One ReaderWriterLockSlim guards both
 * dictionaries, so a group cannot miss a provider change that happens while it is being
 * registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
   public class LiveStatesFacade : IDisposable
   {
      //---------------------------- Declarations ----------------------------

      private static readonly Logger _logger = LoggerProvider.GetLogger("DataInterface");
      private readonly Dictionary<IDataInterfaceIdentifier, IStatesProvider> _statesProviders = new Dictionary<IDataInterfaceIdentifier, IStatesProvider>();
      private readonly Dictionary<Guid, LiveStatesFacadeGroup> _groups = new Dictionary<Guid, LiveStatesFacadeGroup>();
      /// <summary>
      /// Recursion is allowed because the upgradeable read lock is followed by a write lock on the
      /// same thread; upgradeable mode also admits only one thread at a time, so the
      /// check-then-modify sequences below cannot interleave.
      /// </summary>
      private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

      //---------------------------- Methods ----------------------------

      internal void HandleDataInterfaceIdentifierChanged(IDataInterfaceIdentifier oldIdentifier, IDataInterfaceIdentifier newIdentifier)
      {
         _lock.EnterWriteLock();
         try
         {
            _statesProviders.MoveItemsSafely(oldIdentifier, newIdentifier);

            // The facade's own map is handled first, then every group gets the same old and new
            // identifier so its per-provider entries stay aligned with the facade.
            _groups.Values.ForEach(g => g.HandleDataInterfaceIdentifierChanged(oldIdentifier, newIdentifier));
         }
         finally
         {
            _lock.ExitWriteLock();
         }
      }

      internal void AddStatesProvider(IDataInterfaceIdentifier dataInterfaceIdentifier, IStatesProvider statesProvider)
      {
         _lock.EnterUpgradeableReadLock();
         try
         {
            // A second provider for an identifier that is already present is ignored: the first
            // registration stays and the groups are not touched.
            if (_statesProviders.ContainsKey(dataInterfaceIdentifier))
            {
               return;
            }

            _lock.EnterWriteLock();
            try
            {
               _statesProviders.Add(dataInterfaceIdentifier, statesProvider);
               // Each existing group receives the provider so it can create its own live group on
               // it; groups created later get the provider from AddNewGroup instead.
               _groups.Values.ForEach(g => g.AddStatesProvider(dataInterfaceIdentifier, statesProvider));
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

      internal bool RemoveStatesProvider(IDataInterfaceIdentifier dataInterfaceIdentifier)
      {
         _lock.EnterUpgradeableReadLock();
         try
         {
            if (!_statesProviders.ContainsKey(dataInterfaceIdentifier))
            {
               // An unknown identifier returns false without taking the write lock or touching any
               // group.
               return false;
            }

            _lock.EnterWriteLock();
            try
            {
               //first remove stateProvider from all groups and then remove the provider itself
               _groups.Values.ForEach(g => g.RemoveStatesProvider(dataInterfaceIdentifier));

               return _statesProviders.Remove(dataInterfaceIdentifier);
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

      public LiveStatesFacadeGroup AddNewGroup()
      {
         // The group is built outside the lock; only seeding and registration must happen
         // together, so that no AddStatesProvider call can slip in between them.
         var group = new LiveStatesFacadeGroup();

         _lock.EnterWriteLock();
         try
         {
            // must add all existing providers, since the group does not exist yet and the AddStatesProvider event does not get fired.
            _statesProviders.ForEach(p => group.AddStatesProvider(p.Key, p.Value));
            _groups.Add(group.Id, group);
         }
         finally
         {
            _lock.ExitWriteLock();
         }
         return group;
      }

      public void RemoveGroup(Guid groupId)
      {
         _lock.EnterUpgradeableReadLock();
         try
         {
            if (!_groups.TryGetValue(groupId, out LiveStatesFacadeGroup? group))
            {
               return;
            }

            if (group.IsRunning)
            {
               try
               {
                  // A running group is stopped before it is detached; a failing Stop is only
                  // logged, so removal and disposal still go ahead.
                  group.Stop();
               }
               catch (Exception ex)
               {
                  _logger.Error(ex);
               }
            }

            _lock.EnterWriteLock();
            try
            {
               _groups.Remove(groupId);
               // Once it is out of the map, the group is detached from every provider the facade
               // knows, which stops and removes the live groups it created on them.
               _statesProviders.ForEach(p => group.RemoveStatesProvider(p.Key));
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
               _logger.Error(ex);
            }
         }
         finally
         {
            _lock.ExitUpgradeableReadLock();
         }


      }

      public void Dispose()
      {
         _lock.EnterUpgradeableReadLock();
         try
         {
            foreach (LiveStatesFacadeGroup group in _groups.Values)
            {
               if (group.IsRunning)
               {
                  try
                  {
                     group.Stop();
                  }
                  catch (Exception ex)
                  {
                     _logger.Error(ex);
                  }
               }

               try
               {
                  // Each group is stopped and disposed in its own try blocks, so one failing group
                  // does not keep the rest from being released.
                  group.Dispose();
               }
               catch (Exception ex)
               {
                  _logger.Error(ex);
               }
            }

            _lock.EnterWriteLock();
            try
            {
               _groups.Clear();
               // Both maps are emptied only after all groups are disposed; the providers
               // themselves are not disposed here.
               _statesProviders.Clear();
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

   }
}
