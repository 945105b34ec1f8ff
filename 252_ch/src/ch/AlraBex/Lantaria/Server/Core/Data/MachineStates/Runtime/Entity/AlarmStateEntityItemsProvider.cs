/*
 * Derives one alarm state for a machine states container owner from the alarm states of its
 * points. The constructor looks up the owner's alarm state entity and each point's alarm state
 * entity. It then sets up an ItemsSynchronizer over the point entities with a three-second span
 * and subscribes to its time-slot event. PerformProcessing only hands consumed data to the
 * synchronizer. The work happens in the handler, which keeps each point's latest state, takes the
 * highest severity and raises StatesCreated for the owner's entity. Dispose disposes the
 * synchronizer and forgets the remembered states.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.DataProviders.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.Items;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Core.Data.MachineStates.Runtime.Entity
{
    internal class AlarmStateEntityItemsProvider : IDisposable
    {
        private readonly ILantariaStateEntity m_stateEntity;
        /// <summary>
        /// Points without an alarm state entity are dropped. ToArray fixes the set once, at
        /// construction.
        /// </summary>
        private readonly IEnumerable<ILantariaStateEntity> m_usedStateEntities;
        private readonly StatesItemsCreator m_statesItemsCreator;
        private readonly ItemsSynchronizer m_itemsSynchronizer;
        /// <summary>
        /// Keeps the latest non-null state per point across time slots, so a point missing from a
        /// slot still counts with its earlier state.
        /// </summary>
        private readonly Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> m_lastStateItemsByStateEntityIdentifier = new();

        public event EventHandler<AlarmStateEntityItemsProvider, EventArgs<IEnumerable<StateItemNotification>>> StatesCreated;
        public IEnumerable<ILantariaEntity> ProvidedEntities { get; }

        internal AlarmStateEntityItemsProvider(IMachineStatesContainerOwner machineStatesContainerOwner)
        {
            if (machineStatesContainerOwner == null) { throw new ArgumentNullException(nameof(machineStatesContainerOwner)); }

            var alarmStateDefinition = StatesDefinitionProvider.AlarmState.Definition;

            m_stateEntity = machineStatesContainerOwner.GetStateEntity(alarmStateDefinition.Id);
            m_usedStateEntities = machineStatesContainerOwner.GetPoints()
                .Select(point => point.GetStateEntity(alarmStateDefinition.Id))
                .Where(se => se != null)
                .ToArray();

            ProvidedEntities = new[] { m_stateEntity };
            m_statesItemsCreator = new StatesItemsCreator([m_stateEntity]);

            // The label comes from the owner's hardware hierarchy string.
            m_itemsSynchronizer = new(m_usedStateEntities,
                "Items used by alarm state of: " + machineStatesContainerOwner.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null),
                TimeSpan.FromSeconds(3));

            m_itemsSynchronizer.TimeSlotSynchronized += OnItemsSynchronizerTimeSlotSynchronized;
        }

        public void PerformProcessing(IConsumedData consumedData)
        {
            m_itemsSynchronizer.SetConsumedData(consumedData);
        }

        public void Dispose()
        {
            m_itemsSynchronizer.Dispose();
            m_lastStateItemsByStateEntityIdentifier.Clear();
        }

        private void OnItemsSynchronizerTimeSlotSynchronized(object sender, SynchronizationEventArgs synchronizationEventArgs)
        {
            foreach (var usedStateEntity in m_usedStateEntities)
            {
                // Only a present, non-null item overwrites the remembered state; otherwise the
                // earlier one stays.
                if (synchronizationEventArgs.StateItems.TryGetValue(usedStateEntity.Identifier, out var stateItem) && stateItem != null)
                {
                    m_lastStateItemsByStateEntityIdentifier[usedStateEntity.Identifier] = stateItem;
                }
            }

            var severityLevels = m_lastStateItemsByStateEntityIdentifier.Values
                .Where(i => i != null)
                .Select(i => StatesDefinitionProvider.AlarmState.GetSeverityLevel(i.StateValue))
                .ToArray();

            // Nothing is published until at least one point has reported a state.
            if (severityLevels.Any())
            {
                // Example: if the remembered states map to severity levels 1 and 3, Max gives 3,
                // and the state value for level 3 becomes the owner's state.
                var highestSeverityLevelState = severityLevels.Max().GetStateValue();

                // The new state is stamped with the synchronized slot's timestamp, not the current
                // time.
                var stateItemNotifications = m_statesItemsCreator.CreateStates(m_stateEntity.Identifier, highestSeverityLevelState,
                        synchronizationEventArgs.TimeStamp)
                    .ToArray();

                // The event fires only when CreateStates produced at least one notification.
                if (stateItemNotifications.Any())
                {
                    StatesCreated?.Invoke(this, new EventArgs<IEnumerable<StateItemNotification>>(stateItemNotifications));
                }
            }
        }
    }
}
