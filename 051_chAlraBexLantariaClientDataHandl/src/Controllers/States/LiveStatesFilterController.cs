/*
 * Fills a state item collection from a live subscription group that the provider creates in the
 * constructor. If creating it fails, the error is logged and the group stays null. SetFilter gives
 * the group the filter's entities and copies the live buffer limits into the collection. Start
 * then registers OnLiveStatesReceived, which applies each batch of additions, updates and
 * deletions. Public calls are serialized on m_syncLock, and every change to the collection happens
 * under a lock on the collection itself.
 */
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.States
{
    class LiveStatesFilterController : ISubStatesFilterController, IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(43493));
        /// <summary>
        /// Serializes the configuration, filter, start, stop, cancel and dispose calls against each
        /// other; it does not cover the notification callback.
        /// </summary>
        private readonly object m_syncLock = new object();
        private readonly IDataHandlingLiveStatesProvider m_liveStatesProvider;
        private readonly StateItemCollection m_stateItemCollection;

        /// <summary>
        /// Stays null when AddNewGroup throws in the constructor; SetConfiguration and SetFilter
        /// check for null, but Start, Stop and Cancel do not.
        /// </summary>
        private IDataHandlingLiveStatesGroup m_liveStatesGroup;

        /// <summary>
        /// Read by OnLiveStatesReceived outside m_syncLock, so addition filtering uses whatever
        /// filter was set most recently.
        /// </summary>
        private StatesFilter m_statesFilter;

        public bool IsCountingSupported => false;

        public LiveStatesFilterController(IDataHandlingLiveStatesProvider liveStatesProvider, StateItemCollection stateItemCollection)
        {
            if (liveStatesProvider == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(43269));
            }

            if (stateItemCollection == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(43304));
            }

            m_liveStatesProvider = liveStatesProvider;
            m_stateItemCollection = stateItemCollection;

            TryCreateLiveStatesGroup();
        }

        /// <summary>
        /// Re-resolves the current entities against the new configuration. It keeps those whose
        /// definition id and configuration node id both match an identifier the group already held,
        /// and it uses the identifiers from the new configuration. For example, if the group held
        /// (A, node 1) and (B, node 2) and the new configuration has only A at node 1, the group
        /// ends with that one entity.
        /// </summary>
        public void SetConfiguration(LantariaConfiguration activeConfiguration)
        {
            lock (m_syncLock)
            {
                _logger.Debug(global::StringTable.Get(43356));
                if (m_liveStatesGroup != null)
                {
                    // The identifiers are copied before clearing, because clearing empties
                    // Identifiers.
                    ILantariaStateEntityIdentifier[] stateEntityIdentifiers = m_liveStatesGroup.Identifiers.ToArray();
                    m_liveStatesGroup.ClearEntityIdentifiers();
                    // With a null configuration the group is left with no identifiers.
                    if (activeConfiguration != null)
                    {
                        m_liveStatesGroup.SetEntityIdentifiers(activeConfiguration.StateEntities.Where(delegate (ILantariaStateEntity e)
                        {
                            return stateEntityIdentifiers.Any(delegate (ILantariaStateEntityIdentifier i)
                            {
                                if (e.DefinitionId.Equals(i.DefinitionId))
                                {
                                    return e.ConfigurationNode.Id.Equals(i.ConfigurationNodeId);
                                }

                                return false;
                            });
                        }).Select((ILantariaStateEntity e) => e.Identifier)
                            .ToArray());
                    }
                }
                _logger.Debug(global::StringTable.Get(43335));
            }
        }

        public void SetFilter(StatesFilter statesFilter)
        {
            lock (m_syncLock)
            {
                m_statesFilter = statesFilter;
                // The entities are applied even when no live time range exists, because the early
                // return below comes after this.
                m_liveStatesGroup?.SetEntityIdentifiers(m_statesFilter.ExtractEntities());
                // With no enabled Live criterion, the collection's existing buffer limits are left
                // unchanged.
                TimeRangeCriterion timeRangeCriterion = m_statesFilter.TimeRangeCriteria.FirstOrDefault((TimeRangeCriterion c) => c.Enabled && c.TimeRangeSelectionMode == TimeRangeSelectionMode.Live);
                if (timeRangeCriterion == null)
                {
                    return;
                }

                // The collection is locked because OnLiveStatesReceived changes it under the same
                // lock.
                lock (m_stateItemCollection)
                {
                    m_stateItemCollection.LimitationMode = timeRangeCriterion.LiveTimeRangeCriterion.BufferLimitationMode;
                    m_stateItemCollection.BufferSize = timeRangeCriterion.LiveTimeRangeCriterion.BufferSize;
                    m_stateItemCollection.BufferDuration = (TimeSpan)timeRangeCriterion.LiveTimeRangeCriterion.BufferDuration;
                }
            }
        }

        public ILantariaStateItem[] LoadItemsSync()
        {
            throw new NotSupportedException();
        }

        public long CountItemsSync()
        {
            throw new NotSupportedException();
        }

        public bool HasItems()
        {
            throw new NotSupportedException();
        }

        public void StartLoadItemsAsync()
        {
            lock (m_syncLock)
            {
                // Starting registers OnLiveStatesReceived as the handler for incoming notification
                // batches.
                m_liveStatesGroup.Start(OnLiveStatesReceived);
            }
        }

        public void StopLoadItemsAsync()
        {
            lock (m_syncLock)
            {
                m_liveStatesGroup.Stop();
            }
        }

        public void StartCountItemsAsync()
        {
            throw new NotSupportedException();
        }

        public void StopCountItemsAsync()
        {
            throw new NotSupportedException();
        }

        public void CancelItemsLoading()
        {
            lock (m_syncLock)
            {
                _logger.Debug(global::StringTable.Get(43370));
                // Cancelling clears the group's identifiers but does not stop the group.
                m_liveStatesGroup.ClearEntityIdentifiers();
                _logger.Debug(global::StringTable.Get(43420));
            }
        }

        public void Dispose()
        {
            lock (m_syncLock)
            {
                // Each step has its own try, so RemoveGroup still runs when disposing the group
                // throws. Errors are only logged and never rethrown.
                if (m_liveStatesGroup != null)
                {
                    try
                    {
                        m_liveStatesGroup.Dispose();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                    try
                    {
                        m_liveStatesProvider.RemoveGroup(m_liveStatesGroup.Id);
                    }
                    catch (Exception ex2)
                    {
                        _logger.Error(ex2);
                    }
                }
            }
        }

        private void TryCreateLiveStatesGroup()
        {
            // The guard keeps an existing group from being replaced.
            if (m_liveStatesGroup == null)
            {
                try
                {
                    m_liveStatesGroup = m_liveStatesProvider.AddNewGroup();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, global::StringTable.Get(43397));
                }
            }
        }

        /// <summary>
        /// Splits a batch by notification type and applies each part under the collection lock. Any
        /// exception, including one for an unknown type, is logged, and the rest of that batch is
        /// skipped.
        /// </summary>
        private void OnLiveStatesReceived(IEnumerable<StateItemNotification> states)
        {
            try
            {
                foreach (IGrouping<LantariaItemNotificationType, StateItemNotification> item in from n in states
                                                                                           group n by n.NotificationInformation.NotificationType)
                {
                    lock (m_stateItemCollection)
                    {
                        switch (item.Key)
                        {
                            case LantariaItemNotificationType.Addition:
                                // When state values are set, only matching additions are added;
                                // for example, with values {2, 3}, additions with values 1 and 2
                                // add only the item with 2. With no values set, all additions
                                // pass.
                                if (m_statesFilter.StateValuesCriterion.StateValues.Any())
                                {
                                    m_stateItemCollection.SetRange(from n in item
                                                                   where m_statesFilter.StateValuesCriterion.StateValues.Contains(n.Item.StateValue)
                                                                   select n.Item, EventType.Live);
                                    break;
                                }

                                m_stateItemCollection.SetRange(from n in item
                                                               select n.Item, EventType.Live);
                                break;
                            // Updates are applied without the state value filter.
                            case LantariaItemNotificationType.Update:
                                m_stateItemCollection.SetRange(from n in item
                                                               select n.Item, EventType.Live);
                                break;
                            case LantariaItemNotificationType.Deletion:
                                {
                                    // Deletes ignore the value filter, since an updated item may no
                                    // longer match it; removing an item that is not present has no effect.
                                    List<ILantariaStateItemIdentifier> deletedIdentifiers = (from n in item
                                                                                           select n.Item.Identifier).ToList();

                                    // Items are matched by identifier, so each removal checks
                                    // every item against the list of deleted identifiers.
                                    m_stateItemCollection.RemoveAll((ILantariaStateItem e) => deletedIdentifiers.Contains(e.Identifier));
                                    break;
                                }
                            default:
                                // The exception is caught below and logged, so any groups of the
                                // batch not yet applied are dropped.
                                throw new NotSupportedException();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, global::StringTable.Get(43430));
            }
        }
    }
}
