/*
 * Bundles one consumer's subscription to live state updates across all the states providers it is
 * given. For each provider it creates one live group on that provider, subscribes to the
 * provider's LiveStatesReceived event, and keeps the wanted entity identifiers in sync with each
 * connected provider's live group. Start stores a callback and starts the live groups; incoming
 * notifications are cached per entity in _lastValues and forwarded to the callback. Stop and
 * ClearEntityIdentifiers first push a closed version of every cached state that is still open. All
 * members lock on one static object, so every instance in the process serializes on the same lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
   public class LiveStatesFacadeGroup : IDisposable
   {
      //---------------------------- Declarations ----------------------------

      private static readonly object _syncLock = new object();
      private static readonly Logger _logger = LoggerProvider.GetLogger("LiveStatesFacadeGroup");
      private Action<IEnumerable<StateItemNotification>>? _callback;
      private readonly Dictionary<IDataInterfaceIdentifier, IStatesProvider> _statesProviders = new Dictionary<IDataInterfaceIdentifier, IStatesProvider>();
      /// <summary>
      /// Holds, per data interface, the provider and the id of the live group this instance created
      /// on it; a provider whose live group could not be created appears only in _statesProviders.
      /// </summary>
      private readonly Dictionary<IDataInterfaceIdentifier, (IStatesProvider StatesProvider, Guid StatesGroupId)> _liveStatesGroups = new Dictionary<IDataInterfaceIdentifier, (IStatesProvider StatesProvider, Guid StatesGroupId)>();
      /// <summary>
      /// Latest item per entity identifier taken from incoming notifications, used to emit closing
      /// notifications for states that were left open.
      /// </summary>
      private readonly Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> _lastValues = new Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem>();

      //---------------------------- Properties ----------------------------

      public Guid Id { get; }
      public bool IsRunning { get; private set; }
      public IEnumerable<ILantariaStateEntityIdentifier> Identifiers { get; private set; } = Array.Empty<ILantariaStateEntityIdentifier>();
      //---------------------------- Constructors ----------------------------

      public LiveStatesFacadeGroup()
      {
         Id = Guid.NewGuid();
      }

      //---------------------------- Methods ----------------------------

      internal void HandleDataInterfaceIdentifierChanged(IDataInterfaceIdentifier oldIdentifier, IDataInterfaceIdentifier newIdentifier)
      {
         _statesProviders.MoveItemsSafely(oldIdentifier, newIdentifier);
         _liveStatesGroups.MoveItemsSafely(oldIdentifier, newIdentifier);
      }
      internal void AddStatesProvider(IDataInterfaceIdentifier dataInterfaceIdentifier, IStatesProvider statesProvider)
      {
         lock (_syncLock)
         {
            // A duplicate identifier keeps the first provider, so no second live group or event
            // subscription is created.
            if (_statesProviders.ContainsKey(dataInterfaceIdentifier))
            {
               return;
            }

            _statesProviders.Add(dataInterfaceIdentifier, statesProvider);
            // If AddLiveGroup fails, the provider is still stored and subscribed, but without a
            // live group entry it is skipped by SetEntityIdentifiers, Start and Stop.
            if (TryCreateLiveStatesGroup(statesProvider, out Guid groupId))
            {
               _liveStatesGroups.Add(dataInterfaceIdentifier, (statesProvider, groupId));
            }
            statesProvider.LiveStatesReceived += OnLiveStatesReceived;
         }
      }

      internal bool RemoveStatesProvider(IDataInterfaceIdentifier dataInterfaceIdentifier)
      {
         lock (_syncLock)
         {
            if (!_statesProviders.TryGetValue(dataInterfaceIdentifier, out IStatesProvider? provider))
            {
               return false;
            }

            if (_liveStatesGroups.TryGetValue(dataInterfaceIdentifier, out (IStatesProvider, Guid) group))
            {
               // The stop result is ignored; a disconnected provider simply returns false and
               // removal continues.
               TryStopLiveStatesGroup(group.Item1, group.Item2);
               _liveStatesGroups.Remove(dataInterfaceIdentifier);

               // critical call, while this stateProvider is not add a new LiveStatesFacadeGroup the StateProvider will be in an inconsistent state
               group.Item1.RemoveLiveGroup(group.Item2);
            }

            // Unsubscribing happens whether or not a live group existed, matching the
            // unconditional subscription in AddStatesProvider.
            provider.LiveStatesReceived -= OnLiveStatesReceived;

            return _statesProviders.Remove(dataInterfaceIdentifier);
         }
      }

      public void SetEntityIdentifiers(IEnumerable<ILantariaStateEntityIdentifier> entityIdentifiers)
      {
         lock (_syncLock)
         {
            // A snapshot array is stored, so later changes to the caller's sequence have no effect
            // on this group.
            Identifiers = entityIdentifiers.ToArray();

            // Since every provider only creates ONE livedata group, clean it and then add the new identifiers
            foreach (KeyValuePair<IDataInterfaceIdentifier, (IStatesProvider StatesProvider, Guid StateGroupId)> liveStatesGroup in _liveStatesGroups)
            {
               try
               {
                  IStatesProvider stateProvider = liveStatesGroup.Value.StatesProvider;

                  // A disconnected provider keeps its previous identifiers and only a warning is
                  // logged; an exception from one provider is logged without stopping the loop for
                  // the others. Unlike ClearEntityIdentifiers, no closing notifications are sent
                  // for identifiers that drop out.
                  if (stateProvider.IsConnected)
                  {
                     UpdateEntityIdentifiersOnProviderGroups(stateProvider, liveStatesGroup.Value.StateGroupId);
                  }
                  else
                  {
                     _logger.Warning("The ClearEntityIdentifiers function could not be called on the connected data interface" + liveStatesGroup.Key.UniqueName + "because it is not connected, therefore the unregister identifier function could not be called on the provider.");
                  }
               }
               catch (Exception exception)
               {
                  _logger.Error(exception);
               }
            }
         }
      }

      public void ClearEntityIdentifiers()
      {
         lock (_syncLock)
         {
            // Close all previously running states
            CloseAllStates();

            // Identifiers is reset only after CloseAllStates, which walks the current Identifiers;
            // in the reverse order nothing would be closed.
            Identifiers = Enumerable.Empty<ILantariaStateEntityIdentifier>();

            foreach (KeyValuePair<IDataInterfaceIdentifier, (IStatesProvider StatesProvider, Guid StateGroupId)> liveStatesGroup in _liveStatesGroups)
            {
               try
               {
                  IStatesProvider stateProvider = liveStatesGroup.Value.StatesProvider;

                  if (stateProvider.IsConnected)
                  {
                     // The provider's live group stays in place with no identifiers, so a later
                     // SetEntityIdentifiers can fill it again.
                     stateProvider.ClearLiveIdentifiers(liveStatesGroup.Value.StateGroupId);
                  }
                  else
                  {
                     _logger.Warning("The ClearEntityIdentifiers function could not be called on the connected data interface " + liveStatesGroup.Key.UniqueName + " because it is not connected.");
                  }
               }
               catch (Exception exception)
               {
                  _logger.Error(exception);
               }
            }
         }
      }

      public void Start(Action<IEnumerable<StateItemNotification>> callback)
      {
         if (callback == null)
         {
            // The null check runs before the lock, so a bad argument changes no state.
            throw new ArgumentNullException(nameof(callback));
         }

         lock (_syncLock)
         {
            // Clear collection to have a fresh start
            _lastValues.Clear();

            // The cache is emptied before this check, so a rejected second Start still discards
            // the cached states.
            if (IsRunning)
            {
               throw new InvalidOperationException("The LiveStatesFacadeGroup is already running");
            }

            // Only connected providers are started; the filter is lazy and is evaluated again by
            // Any and by ForEach.
            IEnumerable<KeyValuePair<IDataInterfaceIdentifier, (IStatesProvider StatesProvider, Guid StatesGroupId)>> connectedLiveStatesGroups = _liveStatesGroups.Where(g => g.Value.StatesProvider.IsConnected);

            if (!connectedLiveStatesGroups.Any())
            {
               throw new InvalidOperationException("No group is connected. Unable to start");
            }

            // The callback is stored before any live group starts, so the first notifications
            // already have a target.
            _callback = callback;
            connectedLiveStatesGroups.ForEach(group =>
            {
               if (!TryStartLiveStatesGroup(group.Value.StatesProvider, group.Value.StatesGroupId))
               {
                  _logger.Error("Unable to start live state, provider does not allow to start a live group");
               }
            });
            // IsRunning becomes true even if every start attempt failed, as long as at least one
            // provider was connected.
            IsRunning = true;
         }
      }

      public void Stop()
      {
         lock (_syncLock)
         {
            // Close all previously running states
            CloseAllStates();

            // CloseAllStates runs before this check while _callback is still set, so closing
            // notifications reach the consumer; on a group that is not running it only empties the
            // cache before throwing.
            if (!IsRunning)
            {
               throw new InvalidOperationException("The LiveStatesFacadeGroup is not running");
            }

            IsRunning = false;
            // With the callback cleared, later provider events still update the cache but are no
            // longer forwarded.
            _callback = null;

            _liveStatesGroups.Values.ForEach(group =>
            {
               if (!TryStopLiveStatesGroup(group.Item1, group.Item2))
               {
                  _logger.Error("Unable to stop live state, provider does not allow to stop a live group");
               }
            });
         }
      }

      public void Dispose()
      {
         lock (_syncLock)
         {
            if (IsRunning)
            {
               Stop();
            }

            // Only the live groups this group created are removed from their providers.
            _liveStatesGroups.Values.ForEach(group => group.Item1.RemoveLiveGroup(group.Item2));
            _liveStatesGroups.Clear();

            // Every stored provider is unsubscribed, including those without a live group entry.
            _statesProviders.Values.ForEach(provider =>
            {
               provider.LiveStatesReceived -= OnLiveStatesReceived;
            });
            _statesProviders.Clear();
         }
      }

      //---------------------------- Methods ----------------------------

      private void CloseAllStates()
      {
         // Only entities in the current Identifiers are checked. Example: Identifiers {A, B},
         // cache holds A open, B closed and C open: one notification is sent for A, and C is
         // dropped by the final Clear without one.
         foreach (ILantariaStateEntityIdentifier identifier in Identifiers)
         {
            if (_lastValues.TryGetValue(identifier, out ILantariaStateItem? state) && !state.IsClosed)
            {
               _logger.Trace("LantariaStateItem with identifier = '{0}' was not closed => it will be closed by the facade.",
                  state.EntityIdentifier);
               // A closing is reported as an Update notification whose item is the state closed at
               // the environment's current time; each one goes out in its own callback call.
               StateItemNotification closedStateNotification = new StateItemNotification
                  (
                     new StateItemNotificationInformation(LantariaItemNotificationType.Update, true),
                     state.GetClosedState(LantariaEnvironment.Instance.Now)
                  );
               ExecuteCallback(new[] { closedStateNotification });
            }
         }

         _lastValues.Clear();
      }

      private static bool TryCreateLiveStatesGroup(IStatesProvider statesProvider, out Guid groupId)
      {
         // A null provider yields false with Guid.Empty, the same result as a failing
         // AddLiveGroup.
         if (statesProvider == null)
         {
            groupId = Guid.Empty;
            return false;
         }

         try
         {
            groupId = statesProvider.AddLiveGroup();
            return true;
         }
         catch (Exception ex)
         {
            _logger.Error(ex, "Unable to create Live Group");
            groupId = Guid.Empty;
            return false;
         }
      }

      private bool TryStartLiveStatesGroup(IStatesProvider statesProvider, Guid id)
      {
         try
         {
            // The connection check short-circuits, so TryStartLiveGroup is never called on a
            // disconnected provider.
            return statesProvider.IsConnected && statesProvider.TryStartLiveGroup(id, true);
         }
         catch (Exception ex)
         {
            _logger.Error(ex, "Unable the start live groups on the provider.");
            return false;
         }
      }

      private static bool TryStopLiveStatesGroup(IStatesProvider statesProvider, Guid id)
      {
         try
         {
            if (!statesProvider.IsConnected)
            {
               return false;
            }

            return statesProvider.TryStopLiveGroup(id);
         }
         catch (Exception ex)
         {
            _logger.Error(ex, "Unable the stop a live group on the stateProvider.");
            return false;
         }
      }

      private void UpdateEntityIdentifiersOnProviderGroups(IStatesProvider stateProvider, Guid stateGroupId)
      {
         IEnumerable<ILantariaStateEntityIdentifier> liveStatesGroupIdentifiers = stateProvider.GetLiveIdentifiers(stateGroupId);

         // Monitor locks are re-entrant, so taking _syncLock again works when SetEntityIdentifiers
         // already holds it.
         lock (_syncLock)
         {
            // The provider's set is diffed against Identifiers. Example: the provider group has
            // {A, B} and Identifiers is {B, C}: A is removed, then C is added, leaving {B, C}.
            stateProvider.RemoveLiveIdentifiers
            (
               stateGroupId,
               liveStatesGroupIdentifiers.Where(i => !Identifiers.Contains(i)).ToArray()
            );

            stateProvider.AddLiveIdentifiers
            (
               stateGroupId,
               Identifiers.Where(i => !liveStatesGroupIdentifiers.Contains(i)).ToArray()
            );
         }
      }

      //---------------------------- Event Methods ----------------------------

      private void OnLiveStatesReceived(object sender, LiveStatesReceivedEventArgs args)
      {
         IEnumerable<StateItemNotification> notifications = args.StateItemNotifications;
         lock (_syncLock)
         {
            // Add or update all states items to to the collection containing all values
            foreach (StateItemNotification notification in notifications)
            {
               // Within a batch, a later notification for the same entity overwrites an earlier
               // one, so the last one wins.
               _lastValues[notification.Item.EntityIdentifier] = notification.Item;
            }
         }

         // The callback runs after the lock is released and receives the same sequence that was
         // cached.
         ExecuteCallback(notifications);
      }

      private void ExecuteCallback(IEnumerable<StateItemNotification> notifications)
      {
         try
         {
            // Exceptions from the consumer are logged and swallowed, so they never reach the
            // provider raising the event and never interrupt the loop in CloseAllStates.
            _callback?.Invoke(notifications);
         }
         catch (Exception ex)
         {
            _logger.Error(ex);
         }
      }
   }
}
