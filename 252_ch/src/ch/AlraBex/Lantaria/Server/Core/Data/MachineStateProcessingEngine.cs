/*
 * Evaluates a machine state's condition against the latest known data and state items and writes
 * the result into each consumed batch as a True, False or Unknown state. The constructor takes the
 * condition, the data and state entities it references, and the machine-state event entity from
 * the given state. AddPostProcessingDataToExistingData first calls UpdateItems to refresh two
 * caches from the batch. It evaluates only when something relevant arrived, then adds the
 * resulting state items to the batch. It also adds an update event when the value differs from the
 * one stored on the previous produced result. The caches and the last value persist across calls.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.DataProviders.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Core.Data
{
  internal class MachineStateProcessingEngine
  {
    /// <summary>
    /// Null until the first call that produces state items, so the first evaluation never adds a
    /// change event.
    /// </summary>
    private ILantariaStateValue m_lastStateValue;

    private readonly string m_machineUnitName;
    private readonly string m_machineStateName;
    private readonly ILantariaSystemGeneratedEventEntity m_eventEntity;
    private readonly LantariaCondition m_condition;
    private readonly ILantariaStateEntity m_stateEntity;
    private readonly IEnumerable<IDataEntity> m_usedDataEntities;
    private readonly IEnumerable<ILantariaStateEntity> m_usedStateEntities;
    /// <summary>
    /// These caches keep the latest item per identifier across calls. The condition therefore sees
    /// the last known value of every referenced entity, even when the current batch carries only
    /// some of them.
    /// </summary>
    private readonly Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> m_lastDataItemsByDataEntityIdentifier = new Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem>();
    private readonly Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> m_lastStateItemsByStateEntityIdentifier = new Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem>();
    private readonly StatesItemsCreator m_statesItemsCreator;

    public IEnumerable<ILantariaEntity> ProvidedEntities { get; }

    internal MachineStateProcessingEngine(MachineState machineState)
    {
      if (machineState == null)
      {
        throw new System.ArgumentNullException(nameof(machineState));
      }

      if (machineState.Condition == null)
      {
        throw new System.InvalidOperationException();
      }

      if (machineState.Identifier == null)
      {
        throw new System.InvalidOperationException();
      }
      
      m_machineStateName = machineState.Name;
      m_machineUnitName = machineState.MachineUnit?.Name;
      m_condition = machineState.Condition;
      m_stateEntity = machineState;
      // The direct cast throws InvalidCastException if the machine-state event entity is not a
      // system-generated event entity.
      m_eventEntity = (ILantariaSystemGeneratedEventEntity)machineState.GetEventEntity(EventDefinitionsProvider.MachineState.Id);
      m_usedDataEntities = m_condition.GetUsedDataEntities<IDataEntity>();
      m_usedStateEntities = m_condition.GetUsedStateEntities();
      // The entities this engine produces items for: the machine state itself and its change
      // event.
      ProvidedEntities = new ILantariaEntity[]
      {
        m_stateEntity,
        m_eventEntity
      };

      m_statesItemsCreator = new StatesItemsCreator(new[] { machineState });
    }

    public void AddPostProcessingDataToExistingData(IConsumedData consumedData)
    {
      // If the batch holds none of the referenced entities, nothing is evaluated or added and the
      // stored last value stays as it was.
      if (UpdateItems(consumedData))
      {
        ILantariaStateValue machineStateValue;
        // The three evaluation results map one-to-one onto the machine-state values; any other
        // enum value is rejected below.
        switch (m_condition.Evaluate(m_lastDataItemsByDataEntityIdentifier, m_lastStateItemsByStateEntityIdentifier))
        {
          case LantariaConditionEvaluationResult.Matching:
            machineStateValue = StatesDefinitionProvider.MachineState.True;
            break;
          case LantariaConditionEvaluationResult.NotMatching:
            machineStateValue = StatesDefinitionProvider.MachineState.False;
            break;
          case LantariaConditionEvaluationResult.Unknown:
            machineStateValue = StatesDefinitionProvider.MachineState.Unknown;
            break;
          default:
            throw new System.InvalidOperationException("The result of the condition evaluation is unknown.");
        }

        // State items are stamped with the batch's timestamp, not the time of the data that
        // triggered them.
        var stateItems = m_statesItemsCreator.CreateStates(m_stateEntity.Identifier, machineStateValue, consumedData.TimeStamp).ToArray();

        if (stateItems.Any())
        {
          consumedData.AddItems(stateItems);

          // For example, a stored False followed by a new True adds an event whose arguments are
          // unit name, state name, "False" and "True". A first result or an unchanged value adds
          // only the state items.
          if (m_lastStateValue != null && !m_lastStateValue.Equals(machineStateValue))
          {
            consumedData.AddItem(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Update),
                                                           new LantariaSystemGeneratedEventItem(m_eventEntity,
                                                                                           consumedData.TimeStamp,
                                                                                           new[]
                                                                                           {
                                                                                             m_machineUnitName,
                                                                                             m_machineStateName,
                                                                                             m_lastStateValue.Name,
                                                                                             machineStateValue.Name
                                                                                           })));
          }

          // Stored only when state items were produced, so an empty result from the creator leaves
          // the previous value for the next comparison.
          m_lastStateValue = machineStateValue;
        }
      }
    }


    /// <summary>
    /// Copies each referenced data and state item found in the batch into the caches, overwriting
    /// older entries. Returns true if at least one entity was found.
    /// </summary>
    private bool UpdateItems(IConsumedData consumedData)
    {
      bool newItemsFound = false;

      foreach (var usedDataEntity in m_usedDataEntities)
      {
        if (consumedData.TryGetItem(usedDataEntity.Identifier, out ILantariaDataItem dataItem))
        {
          m_lastDataItemsByDataEntityIdentifier[usedDataEntity.Identifier] = dataItem;
          newItemsFound = true;
        }
      }

      foreach (var usedStateEntity in m_usedStateEntities)
      {

        // State items arrive as StateItemNotification; the cache stores the inner Item, which is
        // what the condition is evaluated against.
        if (consumedData.TryGetItem(usedStateEntity.Identifier, out StateItemNotification stateItem))
        {

          m_lastStateItemsByStateEntityIdentifier[usedStateEntity.Identifier] = stateItem.Item;
          newItemsFound = true;
        }
      }

      return newItemsFound;
    }
  }
}
