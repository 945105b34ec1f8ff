/*
 * Turns the latest values of a custom machine state's source data and state entities into a
 * three-valued machine state (True, False or Unknown) and writes it back into each consumed batch.
 * A caller passes each IConsumedData to AddPostProcessingDataToExistingData, which first lets
 * UpdateItems copy any source items in the batch into two caches. If at least one source item was
 * present, the configured filter evaluator runs over the whole cached picture, and
 * StatesItemsCreator builds the state items for that result. When a previous state exists and the
 * new one differs from it, an update event naming the old and new state is added as well. The
 * caches and the last state persist across calls, so each result depends on every batch seen
 * before it.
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
using ch.AlraBex.Lantaria.Server.Core.Data.MachineStates.Evaluators;

namespace ch.AlraBex.Lantaria.Server.Core.Data.MachineStates;

public class CustomMachineStateController
{
    private readonly CustomMachineState _customMachineState;
    /// <summary>
    /// Null until the first evaluation that produced state items, which is why the first result
    /// never raises a change event.
    /// </summary>
    private ILantariaStateValue _lastStateValue;
    private readonly string _machineStateName;
    private readonly ILantariaSystemGeneratedEventEntity _eventEntity;
    /// <summary>
    /// Holds the newest item seen for each source data entity, never cleared, so an entity missing
    /// from a batch is still evaluated with its older value.
    /// </summary>
    private readonly Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> _lastDataItemsByDataEntityIdentifier = new();
    private readonly Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> _lastStateItemsByStateEntityIdentifier = new();

    private readonly IEnumerable<IDataEntity> _usedDataEntities;
    private readonly IEnumerable<ILantariaStateEntity> _usedStateEntities;
    public IEnumerable<ILantariaEntity> ProvidedEntities { get; }
    private readonly StatesItemsCreator _statesItemsCreator;
    private readonly CustomMachineStateConditionFilterEvaluator _evaluator;

    public CustomMachineStateController(CustomMachineState customMachineState)
    {
        _customMachineState = customMachineState;
        _machineStateName = customMachineState.Name;
        // The `as` cast gives null when the event entity is not a system-generated event entity.
        _eventEntity = _customMachineState.GetEventEntity(EventDefinitionsProvider.MachineState.Id) as ILantariaSystemGeneratedEventEntity;
        _evaluator = new CustomMachineStateConditionFilterEvaluator(customMachineState.ConfigurationFilter);
        // OfType is deferred, so these sequences re-filter SourceEntities on every UpdateItems
        // call rather than taking a copy now.
        _usedDataEntities = _customMachineState.SourceEntities.OfType<IDataEntity>();
        _usedStateEntities = _customMachineState.SourceEntities.OfType<ILantariaStateEntity>();
        // Exposes the state entity and its change event entity as what this controller produces.
        ProvidedEntities = [_customMachineState, _eventEntity];
        _statesItemsCreator = new StatesItemsCreator(new[] {customMachineState});
    }

    public void AddPostProcessingDataToExistingData(IConsumedData consumedData)
    {
        if (UpdateItems(consumedData))
        {
            // Maps the evaluator's three outcomes one to one onto the machine state values, and
            // any other enum value throws.
            var newState = _evaluator.Evaluate(_lastDataItemsByDataEntityIdentifier, _lastStateItemsByStateEntityIdentifier) switch
            {
                LantariaConditionEvaluationResult.Matching => StatesDefinitionProvider.MachineState.True,
                LantariaConditionEvaluationResult.NotMatching => StatesDefinitionProvider.MachineState.False,
                LantariaConditionEvaluationResult.Unknown => StatesDefinitionProvider.MachineState.Unknown,
                _ => throw new InvalidOperationException()
            };

            // Materialized once so the Any check and AddItems do not enumerate the creator's
            // result twice.
            var states = _statesItemsCreator.CreateStates(_customMachineState.Identifier, newState, consumedData.TimeStamp).ToArray();

            // With no state items created, the last state is left as it was and no event is
            // raised.
            if (states.Any())
            {
                consumedData.AddItems(states);

                // Compared by Equals: a previous False followed by Matching gives True, so an
                // Update event carries the previous state's Name and the new state's Name. A
                // repeated True adds state items but no event.
                if (_lastStateValue != null && !_lastStateValue.Equals(newState))
                {
                    consumedData.AddItem(new EventItemNotification(
                                             new EventItemNotificationInformation(LantariaItemNotificationType.Update),
                                             new LantariaSystemGeneratedEventItem(_eventEntity,
                                                                             consumedData.TimeStamp,
                                                                             _customMachineState.Parent.Name,
                                                                             _machineStateName,
                                                                             _lastStateValue.Name,
                                                                             newState.Name)));
                }

                _lastStateValue = newState;
            }
        }
    }

    /// <summary>
    /// Returns true when any source entity appears in the batch, even if its item equals the cached
    /// one, so evaluation runs on presence and not on a change of value.
    /// </summary>
    private bool UpdateItems(IConsumedData consumedData)
    {
        var itemsConditionChanged = false;
        foreach (var dataEntity in _usedDataEntities)
        {
            if (consumedData.TryGetItem(dataEntity.Identifier, out var item))
            {
                _lastDataItemsByDataEntityIdentifier[dataEntity.Identifier] = item;
                itemsConditionChanged = true;
            }
        }

        foreach (var stateEntity in _usedStateEntities)
        {
            if (consumedData.TryGetItem(stateEntity.Identifier, out var item))
            {
                // For state entities the consumed entry wraps the state item, and only its Item is
                // cached for the evaluator.
                _lastStateItemsByStateEntityIdentifier[stateEntity.Identifier] = item.Item;
                itemsConditionChanged = true;
            }
        }

        return itemsConditionChanged;
    }
}
