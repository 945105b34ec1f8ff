/*
 * Derives a machine unit's alarm state as the highest alarm severity reported by any of its
 * points. The constructor picks the unit's own alarm-state entity and collects the alarm-state
 * entities of all its points. It passes that list, a label and a three-second span to an
 * ItemsSynchronizer and subscribes to its TimeSlotSynchronized event. PerformProcessing only hands
 * batches to the synchronizer. The event handler merges the synchronized items into a cache,
 * computes the maximum severity and publishes resulting state items through StatesCreated. Dispose
 * disposes the synchronizer and clears the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.DataProviders.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.Items;

namespace ch.AlraBex.Lantaria.Server.Core.Data
{
  internal class MachineUnitAlarmStateProcessingEngine : System.IDisposable
  {
    private readonly ILantariaStateEntity m_stateEntity;
    private readonly IEnumerable<ILantariaStateEntity> m_usedStateEntities;
    private readonly Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> m_lastStateItemsByStateEntityIdentifier = new Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem>();
    private readonly StatesItemsCreator m_statesItemsCreator;
    private readonly ItemsSynchronizer m_itemsSynchronizer;

    public IEnumerable<ILantariaEntity> ProvidedEntities { get; }

    internal MachineUnitAlarmStateProcessingEngine(MachineUnit machineUnit)
    {
      if (machineUnit == null)
      {
        throw new ArgumentNullException(nameof(machineUnit));
      }

      // Single throws if the unit has no alarm-state entity or more than one.
      m_stateEntity = machineUnit.StateEntities.Single(e => Equals(e.Definition, ch.AlraBex.Lantaria.Common.Configuration.StatesDefinitionProvider.AlarmState.Definition));

      // Materialised once, so the synchronizer and the event handler iterate the same fixed list
      // of point alarm-state entities.
      m_usedStateEntities = machineUnit.GetPoints()
                                       .SelectMany(p => p.StateEntities.Where(e => Equals(e.Definition, ch.AlraBex.Lantaria.Common.Configuration.StatesDefinitionProvider.AlarmState.Definition)))
                                       .ToArray();

      ProvidedEntities = new ILantariaEntity[]
      {
        m_stateEntity
      };

      m_statesItemsCreator = new StatesItemsCreator(new[] { m_stateEntity });

      m_itemsSynchronizer = new ItemsSynchronizer(m_usedStateEntities,
                                                  "AlarmSystem for MachineUnit : " + machineUnit.GetStringHierarchy(),
                                                  TimeSpan.FromSeconds(3));

      m_itemsSynchronizer.TimeSlotSynchronized += OnItemsSynchronizerTimeSlotSynchronized;
    }
   

    public event ch.AlraBex.Lantaria.EventHandler<MachineUnitAlarmStateProcessingEngine, ch.AlraBex.Lantaria.EventArgs<IEnumerable<StateItemNotification>>> StatesCreated;

    /// <summary>
    /// Nothing is returned or added to the batch here; any resulting unit alarm state is delivered
    /// later through StatesCreated when the synchronizer raises TimeSlotSynchronized.
    /// </summary>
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

      // Only present, non-null entries overwrite the cache. A point missing from this time slot
      // keeps its last known alarm state and still counts toward the maximum.
      foreach (var stateEntity in m_usedStateEntities)
      {
        if (synchronizationEventArgs.StateItems.TryGetValue(stateEntity.Identifier, out ILantariaStateItem stateItem))
        {
          if (stateItem != null)
          {
            m_lastStateItemsByStateEntityIdentifier[stateEntity.Identifier] = stateItem;
          }
        }
      }

      var severityLevels = m_lastStateItemsByStateEntityIdentifier.Values
                                                                  .Where(i => i != null)
                                                                  .Select(i => ch.AlraBex.Lantaria.Common.Configuration.StatesDefinitionProvider.AlarmState.GetSeverityLevel(i.StateValue))
                                                                  .ToArray();

      // Nothing is published until at least one point has reported. For example, cached points at
      // severity levels 1 and 3 give a maximum of 3, which GetStateValue turns back into the
      // matching alarm state value.
      if (severityLevels.Any())
      {
        // take the maximum severity level and get the corresponding alarm state
        var maximumAlarmStateValue = severityLevels.Max().GetStateValue();
        var stateItems = m_statesItemsCreator.CreateStates(m_stateEntity.Identifier,
                                                           maximumAlarmStateValue,
                                                           synchronizationEventArgs.TimeStamp).ToArray();

        // Subscribers are notified only when the creator actually produced items for this time
        // slot.
        if (stateItems.Any())
        {
          StatesCreated?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<IEnumerable<StateItemNotification>>(stateItems));
        }
      }
    }
  }
}
