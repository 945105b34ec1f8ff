/*
 * Keeps the latest state item for every state entity the manager provides, and turns incoming
 * state data into StatesReceived events for subscribers. The constructor loads the manager's
 * entities with their initial values and then registers the group as a data consumer. ConsumeData
 * feeds each state into SetState, which updates the stored item under a lock and raises
 * notifications after the lock is released. Add, Remove and Clear decide which identifiers belong
 * to the group and own one entity controller for each. Start replays the stored states of those
 * identifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.States;

/// <summary>
/// Forwards the ControllerCreated and ControllerRemoved events of its DataConsumerEntityControllers
/// to its own subscribers.
/// </summary>
public class DevicesLiveStatesGroup : ILiveStatesGroup, IDataConsumer
{
	private static readonly Logger _logger = LoggerProvider.GetLogger($"{typeof(DevicesLiveStatesGroup).Namespace}.{typeof(DevicesLiveStatesGroup).Name}");

	private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;

	/// <summary>
	/// Taken only inside SetState, around the lookup and update of the state dictionaries.
	/// </summary>
	private readonly object _sync = new object();

	/// <summary>
	/// Keyed by the entity identifier's Id Guid, so SetState finds an entity from any identifier
	/// that has the same Id.
	/// </summary>
	private readonly Dictionary<Guid, ILantariaStateEntity> _stateEntities = new Dictionary<Guid, ILantariaStateEntity>();

	/// <summary>
	/// Holds the latest item per identifier; SetState replaces it with a closed or a new item as
	/// values arrive.
	/// </summary>
	private readonly Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> _statesByDataEntityIdentifier = new Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem>();

	private readonly Dictionary<ILantariaStateEntityIdentifier, IDataConsumerStateEntityController> _controllersByStateEntityIdentifier = new Dictionary<ILantariaStateEntityIdentifier, IDataConsumerStateEntityController>();

	private readonly DevicesLiveStatesManager _devicesLiveStatesManager;

	/// <summary>
	/// Keeps insertion order, which Start uses for its replay and which Clear uses to find the
	/// controllers to dispose.
	/// </summary>
	private readonly List<ILantariaStateEntityIdentifier> _stateEntityIdentifiers = new List<ILantariaStateEntityIdentifier>();

	public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

	public Guid GroupId { get; }

	/// <summary>
	/// A fresh Guid for each instance, separate from GroupId.
	/// </summary>
	public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());


	public string Name { get; set; }

	public bool Active { get; private set; }

	public TimeSpan BackwardLifetimeDuration { get; set; }

	public bool NotifyOnlyStatesChanges { get; set; }

	/// <summary>
	/// A read-only wrapper over the live list, so later Add or Remove calls show through it;
	/// GetStateEntityIdentifiers returns a copy instead.
	/// </summary>
	public IEnumerable<ILantariaStateEntityIdentifier> StateEntityIdentifiers => _stateEntityIdentifiers.AsReadOnly();

	public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

	public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

	public event EventHandler<EventArgs<Guid, IEnumerable<StateItemNotification>>> StatesReceived;

	internal DevicesLiveStatesGroup(DevicesLiveStatesManager devicesLiveStatesManager, string name)
	{
		GroupId = Guid.NewGuid();
		Name = name;
		_devicesLiveStatesManager = devicesLiveStatesManager ?? throw new ArgumentNullException("devicesLiveStatesManager");
		_dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
		_dataConsumerEntityControllers.ControllerCreated += OnDataConsumerEntityControllersControllerCreated;
		_dataConsumerEntityControllers.ControllerRemoved += OnDataConsumerEntityControllersControllerRemoved;
		// No handler can be attached yet, so the notifications raised here for the initial values
		// reach no one; they only fill the state dictionary.
		AddEntities(_devicesLiveStatesManager.ProvidedEntities.Values.OfType<ILantariaStateEntity>());
		// Registration comes last, so every entity already has a stored state before data can
		// arrive.
		_devicesLiveStatesManager.RegisterDataConsumer(this);
	}

	public void RegisterDataProvider(IDataProvider dataProvider)
	{
		_dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
	}

	public void UnregisterDataProvider(IDataProvider dataProvider)
	{
		_dataConsumerEntityControllers.UnregisterDataProvider(dataProvider);
	}

	/// <summary>
	/// Every state is stamped with the batch's TimeStamp rather than a time of its own.
	/// </summary>
	public void ConsumeData(IDataProvider sourceProvider, IConsumedData consumedData)
	{
		foreach (StateItemNotification state in consumedData.States)
		{
			SetState(state.Item.EntityIdentifier, state.Item.StateValue, consumedData.TimeStamp);
		}
	}

	/// <summary>
	/// An identifier already in the group makes the dictionary Add throw after the identifier was
	/// appended to the list.
	/// </summary>
	public void Add(IEnumerable<ILantariaStateEntityIdentifier> identifiers)
	{
		_logger.Debug("Group {0}: Add State Entities", GroupId);
		foreach (ILantariaStateEntityIdentifier identifier in identifiers)
		{
			_stateEntityIdentifiers.Add(identifier);
			IDataConsumerStateEntityController controller = _dataConsumerEntityControllers.GetController(_devicesLiveStatesManager, identifier);
            controller.IsUsed = true;
			_controllersByStateEntityIdentifier.Add(identifier, controller);
		}
	}

	/// <summary>
	/// Identifiers that are not in the group are ignored; only the first matching list entry is
	/// removed.
	/// </summary>
	public void Remove(IEnumerable<ILantariaStateEntityIdentifier> identifiers)
	{
		_logger.Debug("Group {0}: Remove State Entities", GroupId);
		foreach (ILantariaStateEntityIdentifier identifier in identifiers)
		{
			_stateEntityIdentifiers.Remove(identifier);
			if (_controllersByStateEntityIdentifier.TryGetValue(identifier, out var value))
			{
				value.Dispose();
				_controllersByStateEntityIdentifier.Remove(identifier);
			}
		}
	}

	public bool Contains(ILantariaStateEntityIdentifier identifier)
	{
		return _stateEntityIdentifiers.Contains(identifier);
	}

	/// <summary>
	/// Disposes each controller it finds before emptying the list.
	/// </summary>
	public void Clear()
	{
		_logger.Debug("Group {0}: Clear State Entities", GroupId);
		foreach (ILantariaStateEntityIdentifier stateEntityIdentifier in _stateEntityIdentifiers)
		{
			if (_controllersByStateEntityIdentifier.TryGetValue(stateEntityIdentifier, out var value))
			{
				value.Dispose();
				_controllersByStateEntityIdentifier.Remove(stateEntityIdentifier);
			}
		}
		_stateEntityIdentifiers.Clear();
	}

	public IEnumerable<ILantariaStateEntityIdentifier> GetStateEntityIdentifiers()
	{
		return _stateEntityIdentifiers.ToArray();
	}

	/// <summary>
	/// Sets Active and asks every controller for its current values. It then batches one Update
	/// notification, marked as a state change, for each group identifier that has a stored item.
	/// With notifyCurrentStates false, or when nothing is stored, no event is raised.
	/// </summary>
	public void Start(bool notifyCurrentStates)
	{
		_logger.Debug($"Start States Live Data Group {Name} {GroupId}");
		Active = true;
		_controllersByStateEntityIdentifier.Select((KeyValuePair<ILantariaStateEntityIdentifier, IDataConsumerStateEntityController> c) => c.Value).ForEach(delegate(IDataConsumerStateEntityController c)
		{
			c.GetCurrentValues();
		});
		List<StateItemNotification> list = new List<StateItemNotification>();
		foreach (ILantariaStateEntityIdentifier stateEntityIdentifier in _stateEntityIdentifiers)
		{
			if (_statesByDataEntityIdentifier.TryGetValue(stateEntityIdentifier, out var value))
			{
				list.Add(new StateItemNotification(new StateItemNotificationInformation(LantariaItemNotificationType.Update, stateChange: true), value));
			}
		}
		if (notifyCurrentStates && list.Count > 0)
		{
			this.StatesReceived?.Invoke(this, new EventArgs<Guid, IEnumerable<StateItemNotification>>(GroupId, list.ToArray()));
		}
	}

	public void Stop()
	{
		_logger.Debug($"Stop States Live Data Group {Name} {GroupId}");
		Active = false;
	}

	/// <summary>
	/// Controllers are disposed only while the group is Active; the unsubscription and
	/// unregistration always run.
	/// </summary>
	public void Dispose()
	{
		if (Active)
		{
			Clear();
		}
		_dataConsumerEntityControllers.ControllerCreated -= OnDataConsumerEntityControllersControllerCreated;
		_dataConsumerEntityControllers.ControllerRemoved -= OnDataConsumerEntityControllersControllerRemoved;
		_devicesLiveStatesManager.UnregisterDataConsumer(this);
	}

	private void OnDataConsumerEntityControllersControllerRemoved(IDataConsumerController sender, EventArgs<IDataConsumerEntityController> args)
	{
		this.ControllerRemoved?.Invoke(sender, args);
	}

	private void OnDataConsumerEntityControllersControllerCreated(IDataConsumerController sender, EventArgs<IDataConsumerEntityController> args)
	{
		this.ControllerCreated?.Invoke(sender, args);
	}

	/// <summary>
	/// Example: value A stored, then A at t2: the stored item becomes A closed at t2, and an Update
	/// without state change is raised, which NotifyOnlyStatesChanges suppresses. Then B at t3: A is
	/// closed at t3, then Update(closed A) and Addition(B) are raised, and B is stored.
	/// </summary>
	private void SetState(ILantariaStateEntityIdentifier entityId, ILantariaStateValue newStateValue, DateTime timestamp)
	{
		Action notify;
		// The notification is captured in a delegate and invoked after the lock is released, so
		// handlers never run while _sync is held.
		lock (_sync)
		{
			ILantariaStateEntity stateEntity;
			try
			{
				// An Id that is unknown to the group is logged and dropped without any
				// notification.
				stateEntity = _stateEntities[entityId.Id];
			}
			catch (KeyNotFoundException)
			{
				_logger.Error($"Group {Name}: State entity {entityId.DefinitionId} ({entityId.Id} {entityId.Revision}) not found");
				return;
			}
			LantariaStateItem newStateItem = new LantariaStateItem(stateEntity, newStateValue, timestamp);
			if (!_statesByDataEntityIdentifier.ContainsKey(entityId))
			{
				_statesByDataEntityIdentifier.Add(entityId, newStateItem);
				notify = () => NotifyState(newStateItem, LantariaItemNotificationType.Addition, isStateChange: true);
			}
			else
			{
				// The stored item is replaced by the result of GetClosedState(timestamp) even when
				// the value is unchanged, so the stored item always reflects the latest timestamp.
				ILantariaStateItem currentStateItem = ((LantariaStateItem)_statesByDataEntityIdentifier[entityId]).GetClosedState(timestamp);
				_statesByDataEntityIdentifier[entityId] = currentStateItem;
				if (currentStateItem.StateValue.Equals(newStateValue))
				{
					notify = () => NotifyState(currentStateItem, LantariaItemNotificationType.Update, isStateChange: false);
				}
				else
				{
					// On a value change, the closed item is reported, but the new item is the one
					// kept.
					_statesByDataEntityIdentifier[entityId] = newStateItem;
					notify = delegate
					{
						NotifyState(currentStateItem, LantariaItemNotificationType.Update, isStateChange: true);
						NotifyState(newStateItem, LantariaItemNotificationType.Addition, isStateChange: true);
					};
				}
			}
		}
		notify();
	}

	/// <summary>
	/// Takes a single Now for the whole batch; an entity whose Id appears twice makes the
	/// dictionary Add throw.
	/// </summary>
	private void AddEntities(IEnumerable<ILantariaStateEntity> entities)
	{
		DateTime now = LantariaEnvironment.Instance.Now;
		foreach (ILantariaStateEntity entity in entities)
		{
			_stateEntities.Add(entity.Identifier.Id, entity);
			SetState(entity.Identifier, entity.Definition.InitialStateValue, now);
		}
	}

	private void NotifyState(ILantariaStateItem currentStateItem, LantariaItemNotificationType notificationType, bool isStateChange)
	{
		// State changes are always raised; non-changes are raised only when
		// NotifyOnlyStatesChanges is false. Each call raises its own single-item event.
		if (isStateChange || !NotifyOnlyStatesChanges)
		{
			this.StatesReceived?.Invoke(this, new EventArgs<Guid, IEnumerable<StateItemNotification>>(GroupId, new StateItemNotification[1]
			{
				new StateItemNotification(new StateItemNotificationInformation(notificationType, isStateChange), currentStateItem)
			}));
		}
	}
}
