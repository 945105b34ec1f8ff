/*
 * Reduces a live data group's incoming updates to at most one item per entity for each aligned
 * slot of the group's update rate, and passes the chosen items to the group. OnUpdated snaps each
 * update's timestamp to the nearest aligned instant and hands every item to that entity's
 * controller in _entityControllers. Items whose entity was never added through OnEntityAdded are
 * dropped. Send passes the result to the group and keeps a per-timestamp count of sends in flight,
 * shared under _sync, skipping a send when too many are pending.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.UserDataMultiplexer
{
   internal class AlignedDataGroupListener : ch.AlraBex.Lantaria.Server.Core.LiveData.ILiveDataListener, System.IDisposable
   {
      #region Methods
      public AlignedDataGroupListener(ch.AlraBex.Lantaria.Server.Core.LiveData.LiveDataGroup group, Logger logger)
      {
         _group = group ?? throw new System.ArgumentNullException("group");
         _logger = logger;
         // Capacity matches the cap on distinct pending timestamps that Send enforces.
         _pendingCallbackCount = new Dictionary<System.DateTime, int>(MAX_PENDING_CALLBACK);
         _entityControllers = new Dictionary<ILantariaDataEntityIdentifier, AlignedEntityController>();
      }

      public void OnEntityAdded(ILantariaDataEntityIdentifier identifier)
      {
         // Dictionary.Add throws ArgumentException when the identifier is already present, so each
         // entity must be added once.
         _entityControllers.Add(identifier, new AlignedEntityController(_logger));
      }

      public void OnEntityRemoved(ILantariaDataEntityIdentifier identifier)
      {
         _entityControllers.Remove(identifier);
      }

      public void OnEntitiesCleared()
      {
         _entityControllers.Clear();
      }

      public void OnGroupStarted()
      {
      }

      public void OnGroupStopped()
      {
      }

      public void OnUpdated(System.DateTime timeStamp, IEnumerable<ILantariaDataItem> items)
      {
         bool isAlignedOn = timeStamp.IsAlignedOn(_group.UpdateRate);

         System.DateTime treatedTimeStamp;
         long ticksDifference;
         if (isAlignedOn)
         {
            treatedTimeStamp = timeStamp;
            ticksDifference = 0;
         }
         else
         {
            // Picks the closer of the two aligned neighbours. With a 1 s rate, if 10:00:01 is the
            // next aligned value for 10:00:00.3, the previous one is 10:00:00: 0.3 s away against
            // 0.7 s, so 10:00:00 is chosen with a difference of 3,000,000 ticks. On a tie the
            // earlier neighbour wins because the test is strictly greater.
            System.DateTime nextTimeStamp = timeStamp.GetNextAlignedOn(_group.UpdateRate);
            System.DateTime previousTimeStamp = nextTimeStamp.Subtract(_group.UpdateRate);
            long nextDif = System.Math.Abs(nextTimeStamp.Subtract(timeStamp).Ticks);
            long preDif = System.Math.Abs(previousTimeStamp.Subtract(timeStamp).Ticks);
            if (preDif > nextDif)
            {
               treatedTimeStamp = nextTimeStamp;
               ticksDifference = nextDif;
            }
            else
            {
               treatedTimeStamp = previousTimeStamp;
               ticksDifference = preDif;
            }
         }

         // Count enumerates items once to size the list and the loop enumerates it again, so items
         // must be enumerable twice.
         List<ILantariaDataItem> itemsToSend = new List<ILantariaDataItem>(items.Count<ILantariaDataItem>());

         foreach (var item in items)
         {
            AlignedEntityController entityController;
            if (_entityControllers.TryGetValue(item.EntityIdentifier, out entityController))
            {
               // The controller appends to itemsToSend only the item it settles on for its slot,
               // which may be an earlier held candidate rather than this item.
               entityController.OnUpdated(item, isAlignedOn, treatedTimeStamp, ticksDifference, itemsToSend);
            }
         }

         // Send runs even when no controller picked anything, so an empty list can reach the
         // group.
         Send(itemsToSend, treatedTimeStamp);
      }

      public void Dispose()
      {
      }

      private void Send(IEnumerable<ILantariaDataItem> items, System.DateTime treatedTimeStamp)
      {
         lock (_sync)
         {
            // More than MAX_PENDING_CALLBACK distinct timestamps in flight, that is 11 or more,
            // drops the whole batch.
            if (_pendingCallbackCount.Count > MAX_PENDING_CALLBACK)
            {
               _logger.Debug("Skip update callback for {0} items because too many callbacks are pending.", items.Count<ILantariaDataItem>());
               return;
            }

            int countCount;
            if (_pendingCallbackCount.TryGetValue(treatedTimeStamp, out countCount))
            {
               if (countCount > _group.IdentifierCount)
               {
                  // It means there are enough callbacks pending for this timestamp. We don't need another one,
                  // therefore we skip it.
                  _logger.Debug("Skip update callback for {0} items because too many callbacks are pending.", items.Count<ILantariaDataItem>());
                  return;
               }

               _pendingCallbackCount[treatedTimeStamp] = countCount + 1;
            }
            else
            {
               _pendingCallbackCount.Add(treatedTimeStamp, 1);
            }
         }

         // The group call runs outside the lock, so several sends, even for one timestamp, can be
         // in flight at once.
         try
         {
            _group.Send(items);
         }
         catch (System.Exception ex)
         {
            // Exceptions for which IsUnwrappable is true propagate; any other is logged, and then
            // the counter below is released.
            if (ex.IsUnwrappable())
            {
               throw;
            }

            _logger.Error(ex);
         }

         lock (_sync)
         {
            int countCount;
            if (_pendingCallbackCount.TryGetValue(treatedTimeStamp, out countCount))
            {
               // Removing the entry at zero keeps the dictionary to timestamps still in flight,
               // which the cap above counts.
               countCount--;
               if (countCount <= 0)
               {
                  _pendingCallbackCount.Remove(treatedTimeStamp);
               }
               else
               {
                  _pendingCallbackCount[treatedTimeStamp] = countCount;
               }
            }
         }
      }
      #endregion Methods

      #region Fields
      private const int MAX_PENDING_CALLBACK = 10;

      private readonly ch.AlraBex.Lantaria.Server.Core.LiveData.LiveDataGroup _group;
      private readonly Logger _logger;
      private readonly Dictionary<ILantariaDataEntityIdentifier, AlignedEntityController> _entityControllers;
      private readonly Dictionary<System.DateTime, int> _pendingCallbackCount;
      private readonly object _sync = new object();
      #endregion Fields

      #region Nested Classes
      /// <summary>
      /// Tracks one entity's current aligned slot and picks the item that represents it. An item
      /// exactly on the slot is sent at once and closes the slot. Otherwise the closest item so far
      /// is held as a candidate until a later item for the slot is no closer, or an item for a
      /// newer slot arrives.
      /// </summary>
      private class AlignedEntityController
      {
         #region Constructors
         public AlignedEntityController(Logger logger)
         {
            _logger = logger;
         }
         #endregion Constructors

         #region Methods
         public void OnUpdated(ILantariaDataItem item, bool isAlignedOn, System.DateTime nearestAlignedOn, long ticksDifference, List<ILantariaDataItem> itemsToSend)
         {
            lock (_sync)
            {
               // Items for a slot earlier than the current one, or older than the last item seen,
               // are only logged.
               if (nearestAlignedOn < _currentTimeStamp || item.TimeStamp < _lastReceived)
               {
                  _logger.Debug("Ignore data (NearestTimeStamp={0}, CurrentTimeStamp={1}, TimeStamp={2}, LastReceived={3}.", nearestAlignedOn, _currentTimeStamp, item.TimeStamp, _lastReceived);
               }
               else if (nearestAlignedOn == _currentTimeStamp)
               {
                  if (!_isCurrentDone)
                  {
                     if (isAlignedOn)
                     {
                        _isCurrentDone = true;
                        itemsToSend.Add(item);
                     }
                     else
                     {
                        // Example: slot 10:00:00 with candidate 09:59:59.8 (0.2 s). 10:00:00.1
                        // (0.1 s) replaces it. Then 10:00:00.3 (0.3 s) is no closer, so the
                        // 10:00:00.1 item is sent and the slot is closed.
                        if (ticksDifference < _candidateDifference)
                        {
                           _candidate = item;
                           _candidateDifference = ticksDifference;
                        }
                        else
                        {
                           itemsToSend.Add(_candidate);
                           _candidate = null;
                           _candidateDifference = long.MaxValue;
                           _isCurrentDone = true;
                        }
                     }
                  }
               }
               else
               {
                  // Moving to a newer slot first flushes the open slot's candidate so that slot
                  // still gets an item.
                  if (!_isCurrentDone && _candidate != null)
                  {
                     itemsToSend.Add(_candidate);
                     _candidate = null;
                     _candidateDifference = long.MaxValue;
                  }

                  _isCurrentDone = false;
                  _currentTimeStamp = nearestAlignedOn;
                  if (isAlignedOn)
                  {
                     _isCurrentDone = true;
                     itemsToSend.Add(item);
                  }
                  else
                  {
                     _candidate = item;
                     _candidateDifference = ticksDifference;
                  }
               }

               _lastReceived = item.TimeStamp;
            }
         }
         #endregion Methods

         #region Fields
         private readonly object _sync = new object();
         private readonly Logger _logger;
         private System.DateTime _currentTimeStamp = System.DateTime.MinValue;
         /// <summary>
         /// Starting as done means the same-slot branch sends nothing before a slot is first
         /// opened.
         /// </summary>
         private bool _isCurrentDone = true;
         private System.DateTime _lastReceived = System.DateTime.MinValue;
         private ILantariaDataItem _candidate;
         private long _candidateDifference;
         #endregion Fields
      }
      #endregion Nested Classes
   }
}
