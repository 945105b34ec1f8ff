/*
 * Keeps one EntityController per registered entity, driven by the add, remove and clear callbacks,
 * and uses them to thin each update batch down to at most one item per entity per update-rate
 * slot. OnUpdated snaps the batch timestamp to its nearest slot boundary, computes the distance in
 * ticks and gives every item of a known entity to that entity's controller. The controller appends
 * to one shared list whatever should go out now: an item that sits exactly on a boundary, or the
 * best earlier candidate. The list is then sent to the group in one call, and send errors are
 * logged rather than raised unless IsUnwrappable returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData
{
    internal class DataGroupEntityController : ILiveDataListener
    {
        private readonly LiveDataGroup _group;
        private readonly Logger _logger;
        /// <summary>
        /// Entries are created only by OnEntityAdded. Items for identifiers missing here are
        /// skipped in OnUpdated. This class takes no lock around the dictionary itself.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, EntityController> _entityControllers;

        #region Constructors

        public DataGroupEntityController(LiveDataGroup group, Logger logger)
        {
            _group = group ?? throw new ArgumentNullException(nameof(group));

            _logger = logger;

            _entityControllers = new Dictionary<ILantariaDataEntityIdentifier, EntityController>();
        }

        #endregion

        #region Public methods

        public void OnEntityAdded(ILantariaDataEntityIdentifier identifier)
        {
            // Dictionary.Add throws ArgumentException if the identifier is already registered, so
            // an entity must be removed or cleared before it can be added again.
            _entityControllers.Add(identifier, new EntityController(_logger));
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
            // Nothing to do
        }

        public void OnGroupStopped()
        {
            // Nothing to do
        }

        public void OnUpdated(DateTime timeStamp, IEnumerable<ILantariaDataItem> items)
        {
            // The whole batch shares one slot decision, because it is computed from the batch
            // timestamp and not from each item's own timestamp.
            var isAlignedOn = timeStamp.IsAlignedOn(_group.UpdateRate);

            DateTime nearestAlignedOn;
            long ticksDifference;

            if (isAlignedOn)
            {
                nearestAlignedOn = timeStamp;
                ticksDifference = 0;
            }
            else
            {
                var nextAlignedOn = timeStamp.GetNextAlignedOn(_group.UpdateRate);
                // The previous boundary is one update period before the next one. If
                // GetNextAlignedOn returns 10:00:01 for a 1 s rate, the previous boundary is
                // 10:00:00.
                var previousAlignedOn = nextAlignedOn.Subtract(_group.UpdateRate);

                var nextDifference = Math.Abs(nextAlignedOn.Subtract(timeStamp).Ticks);
                var previousDifference = Math.Abs(previousAlignedOn.Subtract(timeStamp).Ticks);

                // The strict comparison sends ties to the earlier boundary. With a 1 s rate, a
                // timestamp of 10:00:00.300 gives previous 3,000,000 and next 7,000,000 ticks, so
                // the slot is 10:00:00 with difference 3,000,000. At exactly .500 both are
                // 5,000,000 and the previous slot wins.
                if (previousDifference > nextDifference)
                {
                    nearestAlignedOn = nextAlignedOn;
                    ticksDifference = nextDifference;
                }
                else
                {
                    nearestAlignedOn = previousAlignedOn;
                    ticksDifference = previousDifference;
                }
            }

            // Count() may enumerate the items once before the foreach enumerates them again, so
            // the sequence must give the same items both times.
            var itemsToSend = new List<ILantariaDataItem>(items.Count());

            foreach (var item in items)
            {
                if (_entityControllers.TryGetValue(item.EntityIdentifier, out var controller))
                {
                    controller.OnUpdated(item, isAlignedOn, nearestAlignedOn, ticksDifference, itemsToSend);
                }
            }

            // Send is called even when no controller added anything, so the group can receive an
            // empty list.
            Send(itemsToSend);
        }

        public void Dispose()
        {
            // Nothing to do
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Catching here keeps an ordinary send failure from reaching the caller of OnUpdated.
        /// Exceptions for which IsUnwrappable returns true are rethrown with their stack intact.
        /// </summary>
        private void Send(IEnumerable<ILantariaDataItem> items)
        {
            try
            {
                _group.Send(items);
            }
            catch (Exception exception)
            {
                if (exception.IsUnwrappable())
                {
                    throw;
                }
                else
                {
                    _logger.Error(exception);
                }
            }
        }

        #endregion

        #region Private types

        /// <summary>
        /// Decides per entity which item represents each slot. An item exactly on the boundary is
        /// emitted at once and closes the slot. Otherwise the closest off-boundary item is kept as
        /// a candidate until a later item is no closer or a newer slot starts.
        /// </summary>
        private class EntityController
        {
            private readonly Logger _logger;
            /// <summary>
            /// Each entity has its own lock, so different entities never wait on each other.
            /// </summary>
            private readonly object _sync = new object();
            /// <summary>
            /// Starting at MinValue lets the first item open a new slot.
            /// </summary>
            private DateTime _currentTimeStamp = DateTime.MinValue;
            /// <summary>
            /// True means the current slot has already produced its item, or that no slot is
            /// pending. It starts true so that nothing is flushed on the first item.
            /// </summary>
            private bool _isCurrentDone = true;
            private ILantariaDataItem _candidate;
            private long _candidateDifference;
            private DateTime _lastReceived = DateTime.MinValue;

            public EntityController(Logger logger)
            {
                _logger = logger;
            }

            public void OnUpdated(ILantariaDataItem item, bool isAlignedOn, DateTime nearestAlignedOn, long ticksDifference, List<ILantariaDataItem> itemsToSend)
            {
                lock (_sync)
                {
                    // Drops items whose slot is older than the current one or whose own timestamp
                    // is earlier than the last one received. Even so, _lastReceived is still set
                    // from the dropped item below.
                    if (nearestAlignedOn < _currentTimeStamp || item.TimeStamp < _lastReceived)
                    {
                        _logger.Debug("Ignoring item: {0:MM/dd/yyyy HH:mm:ss.fff} < {1:MM/dd/yyyy HH:mm:ss.fff} or {2:MM/dd/yyyy HH:mm:ss.fff} < {3:MM/dd/yyyy HH:mm:ss.fff}",
                            nearestAlignedOn, _currentTimeStamp, item.TimeStamp, _lastReceived);
                    }
                    else if (nearestAlignedOn == _currentTimeStamp)
                    {
                        // Once a slot is done, further items for it are dropped without logging.
                        if (!_isCurrentDone)
                        {
                            if (isAlignedOn)
                            {
                                _isCurrentDone = true;

                                itemsToSend.Add(item);
                            }
                            else if (ticksDifference < _candidateDifference)
                            {
                                _candidate = item;
                                _candidateDifference = ticksDifference;
                            }
                            else
                            {
                                itemsToSend.Add(_candidate);
                                _candidate = default;
                                _candidateDifference = long.MaxValue;

                                _isCurrentDone = true;
                            }
                        }
                    }
                    else
                    {
                        // A newer slot begins. The old slot's pending candidate is flushed first
                        // so that the old slot still yields its best item, ahead of anything from
                        // the new slot in the list.
                        if (!_isCurrentDone)
                        {
                            if (_candidate != default)
                            {
                                itemsToSend.Add(_candidate);
                                _candidate = default;
                                _candidateDifference = long.MaxValue;
                            }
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

                    // Updated for every item, including ignored ones and ones that were neither
                    // sent nor held.
                    _lastReceived = item.TimeStamp;
                }
            }
        }

        #endregion
    }
}
