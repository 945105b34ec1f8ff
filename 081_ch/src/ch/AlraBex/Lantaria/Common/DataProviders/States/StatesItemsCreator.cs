/*
 * Tracks the current state item for each state entity identifier and turns incoming state values
 * into notifications. Both CreateStates overloads work under a write lock and GetCurrentState
 * under a read lock, so a batch is applied as one step. Each value opens the first item, extends
 * the current one, closes it and opens a successor, or is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Common.DataProviders.States;

public class StatesItemsCreator : IDisposable
{
	private static readonly Logger _logger = LoggerProvider.GetLogger("Service");

	private readonly Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> _states = new Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem>();

	/// <summary>
	/// Definitions are found by Id alone, while current items are keyed by the whole identifier.
	/// Two state entities with the same Id make ToDictionary throw in the constructor.
	/// </summary>
	private readonly Dictionary<Guid, ILantariaStateEntity> _stateEntitiesById;

	private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();

	public IEnumerable<ILantariaStateEntity> CreatedStateEntities { get; }

	public StatesItemsCreator(IEnumerable<ILantariaStateEntity> stateEntities)
	{
		CreatedStateEntities = stateEntities;
		_stateEntitiesById = stateEntities.ToDictionary((ILantariaStateEntity v) => v.Id, (ILantariaStateEntity v) => v);
	}

	public IEnumerable<StateItemNotification> CreateStates(ILantariaStateEntityIdentifier entityId, ILantariaStateValue newStateValue, DateTime timestamp)
	{
		List<StateItemNotification> list = new List<StateItemNotification>();
		try
		{
			_lock.EnterWriteLock();
			CreateStates(list, entityId, newStateValue, timestamp);
		}
		finally
		{
			_lock.ExitWriteLock();
		}
		return list;
	}

	public IEnumerable<StateItemNotification> CreateStates(IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> states, DateTime timestamp)
	{
		List<StateItemNotification> list = new List<StateItemNotification>();
		try
		{
			_lock.EnterWriteLock();
			foreach (Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue> state in states)
			{
				// Values are applied in list order. A second value for one identifier with the
				// same rounded timestamp, after the first one opened a new item, is dropped
				// because that item already begins at that instant.
				CreateStates(list, state.Item1, state.Item2, timestamp);
			}
		}
		finally
		{
			_lock.ExitWriteLock();
		}
		return list;
	}

	public ILantariaStateItem GetCurrentState(ILantariaStateEntityIdentifier entityId)
	{
		try
		{
			_lock.EnterReadLock();
			return _states[entityId];
		}
		catch (KeyNotFoundException)
		{
			// The missing identifier is logged and, at debug level, every stored key is written.
			// Then the exception is passed on to the caller.
			_logger.Error($"State configuration is missing for {entityId.Id}/{entityId.Revision} of definition {entityId.DefinitionId}. Rebooting service is required if configuration has changed in the last few minutes.");
			if (_logger.DebugEnabled)
			{
				foreach (ILantariaStateEntityIdentifier key in _states.Keys)
				{
					_logger.Debug($"{key.Id}/{key.Revision} of definition {key.DefinitionId} is missing in state configuration");
				}
			}
			throw;
		}
		finally
		{
			_lock.ExitReadLock();
		}
	}

	public void Dispose()
	{
		_lock.Dispose();
	}

	private void CreateStates(List<StateItemNotification> statesList, ILantariaStateEntityIdentifier entityId, ILantariaStateValue newStateValue, DateTime timestamp)
	{
		DateTime dateTime = timestamp.RoundAtMillisecond();
		ILantariaStateEntity definedState;
		try
		{
			definedState = _stateEntitiesById[entityId.Id];
		}
		catch (KeyNotFoundException)
		{
			_logger.Error("State {defId} / {id} / {revision} is not defined.", entityId.DefinitionId, entityId.Id, entityId.Revision);
			// An undefined state only gets a log entry, with no stored item and no notification.
			return;
		}
		if (!_states.TryGetValue(entityId, out var value))
		{
			LantariaStateItem lantariaStateItem = new LantariaStateItem(definedState, newStateValue, dateTime);
			_states.Add(entityId, lantariaStateItem);
			statesList.Add(new StateItemNotification(new StateItemNotificationInformation(LantariaItemNotificationType.Addition, stateChange: true), lantariaStateItem));
			return;
		}
		// Example: the current item begins at 100 ms. A value at 100 ms or earlier is dropped. The
		// same value at 150 ms yields one Update without a state change. A different value at 200
		// ms closes the item at 200 ms and opens a new one created at 200 ms.
		if (value.TimeStampBegin >= dateTime)
		{
			_logger.Debug("State item must have a proper time stamp. Item => {state}", entityId);
			return;
		}
		if (value.StateValue.Equals(newStateValue))
		{
			value = ((LantariaStateItem)value).GetUpdatedState(dateTime);
			_states[entityId] = value;
			statesList.Add(new StateItemNotification(new StateItemNotificationInformation(LantariaItemNotificationType.Update, stateChange: false), value));
			return;
		}
		value = ((LantariaStateItem)value).GetClosedState(dateTime);
		LantariaStateItem lantariaStateItem2 = new LantariaStateItem(definedState, newStateValue, dateTime);
		_states[entityId] = lantariaStateItem2;
		// The closed item is reported before the item that replaces it, and both are flagged as
		// state changes.
		statesList.Add(new StateItemNotification(new StateItemNotificationInformation(LantariaItemNotificationType.Update, stateChange: true), value));
		statesList.Add(new StateItemNotification(new StateItemNotificationInformation(LantariaItemNotificationType.Addition, stateChange: true), lantariaStateItem2));
	}
}
