/*
 * Derives a True, False or Unknown machine state from an older-style machine state's condition,
 * using the data and state entities that the condition itself references. The constructor checks
 * the machine state and takes the condition, names and event entity from it.
 * AddPostProcessingDataToExistingData is then called per consumed batch: UpdateItems caches any
 * referenced items found in the batch, and only if one was found is the condition evaluated over
 * all cached items. The resulting state items are added to the batch, and a change from a known
 * previous state also adds an update event carrying the unit name, the state name and the old and
 * new state names. Cached items and the last state live for the controller's lifetime, so results
 * depend on the order of batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.DataProviders.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Core.Data.MachineStates;

internal class MachineStateController
{
    private readonly LantariaCondition m_condition;
    private readonly ILantariaStateEntity m_stateEntity;

    private readonly ILantariaSystemGeneratedEventEntity
        m_eventEntity;

    private readonly string
        m_machineUnitName;

    private readonly string
        m_machineStateName;

    /// <summary>
    /// Stays null until state items were first produced, so the first evaluation adds state items
    /// without a change event.
    /// </summary>
    private ILantariaStateValue m_lastStateValue;

    /// <summary>
    /// Newest item per referenced data entity, kept across batches and never cleared.
    /// </summary>
    private readonly
        Dictionary<ILantariaDataEntityIdentifier,
            ILantariaDataItem>
        m_lastDataItemsByDataEntityIdentifier =
            new();

    private readonly
        Dictionary<ILantariaStateEntityIdentifier,
            ILantariaStateItem>
        m_lastStateItemsByStateEntityIdentifier =
            new();

    private readonly IEnumerable<IDataEntity>
        m_usedDataEntities;

    private readonly IEnumerable<ILantariaStateEntity>
        m_usedStateEntities;

    public IEnumerable<ILantariaEntity> ProvidedEntities { get; }

    private readonly StatesItemsCreator
        m_statesItemsCreator;

    /// <summary>
    /// Throws ArgumentNullException for a null machine state and InvalidOperationException when it
    /// has no condition or no identifier, since evaluation and state creation both need them.
    /// </summary>
    internal MachineStateController(OldMachineState machineState)
    {
        if (machineState == null)
        {
            throw new ArgumentNullException(nameof(machineState));
        }

        if (machineState.Condition == null)
        {
            throw new InvalidOperationException();
        }

        if (machineState.Identifier == null)
        {
            throw new InvalidOperationException();
        }

        m_machineStateName = machineState.Name;
        // Null when the machine state has no machine train, and the change event then carries a
        // null unit name.
        m_machineUnitName = machineState.MachineTrain?.Name;
        m_condition = machineState.Condition;
        m_stateEntity = machineState;
        m_eventEntity = machineState.GetEventEntity(EventDefinitionsProvider.MachineState.Id) as ILantariaSystemGeneratedEventEntity;

        // Only entities the condition references are watched, so batches carrying none of them
        // leave the state untouched.
        m_usedDataEntities = m_condition.GetUsedDataEntities<IDataEntity>();

        m_usedStateEntities = m_condition.GetUsedStateEntities();

        ProvidedEntities = new ILantariaEntity[] {m_stateEntity, m_eventEntity};

        m_statesItemsCreator = new StatesItemsCreator(new[] {machineState});
    }

    public void AddPostProcessingDataToExistingData(IConsumedData consumedData)
    {
        if (UpdateItems(consumedData))
        {
            // Unknown is a state in its own right, and an unexpected enum value throws instead of
            // being mapped.
            var newState = m_condition.Evaluate(m_lastDataItemsByDataEntityIdentifier, m_lastStateItemsByStateEntityIdentifier) switch
            {
                LantariaConditionEvaluationResult.Matching => StatesDefinitionProvider.MachineState.True,
                LantariaConditionEvaluationResult.NotMatching => StatesDefinitionProvider.MachineState.False,
                LantariaConditionEvaluationResult.Unknown => StatesDefinitionProvider.MachineState.Unknown,
                _ => throw new InvalidOperationException("Condition evaluation result is not supported.")
            };

            // Materialized once so that both the emptiness check and AddItems use the same array.
            var states = m_statesItemsCreator.CreateStates(m_stateEntity.Identifier, newState, consumedData.TimeStamp).ToArray();

            if (states.Any())
            {
                consumedData.AddItems(states);

                // Uses Equals on the state values: Unknown followed by NotMatching yields False
                // and raises an event from Unknown's Name to False's Name. Repeated False values
                // raise none.
                if (m_lastStateValue != null && !m_lastStateValue.Equals(newState))
                {
                    consumedData.AddItem(new EventItemNotification(
                        new EventItemNotificationInformation(LantariaItemNotificationType.Update),
                        new LantariaSystemGeneratedEventItem(m_eventEntity,
                            consumedData.TimeStamp,
                            m_machineUnitName,
                            m_machineStateName,
                            m_lastStateValue.Name,
                            newState.Name)));
                }

                // Updated only when state items were created, so a batch producing none keeps the
                // earlier state for the next comparison.
                m_lastStateValue = newState;
            }
        }
    }

    /// <summary>
    /// Returns true whenever any referenced entity is present in the batch, regardless of whether
    /// its value changed.
    /// </summary>
    private bool UpdateItems(IConsumedData consumedData)
    {
        var itemsConditionChanged = false;
        foreach (var dataEntity in m_usedDataEntities)
        {
            if (consumedData.TryGetItem(dataEntity.Identifier, out var item))
            {
                m_lastDataItemsByDataEntityIdentifier[dataEntity.Identifier] = item;
                itemsConditionChanged = true;
            }
        }

        foreach (var stateEntity in m_usedStateEntities)
        {
            if (consumedData.TryGetItem(stateEntity.Identifier, out var item))
            {
                // The consumed entry for a state entity is a wrapper, and the evaluator's cache
                // stores its inner Item.
                m_lastStateItemsByStateEntityIdentifier[stateEntity.Identifier] = item.Item;
                itemsConditionChanged = true;
            }
        }

        return itemsConditionChanged;
    }
}
