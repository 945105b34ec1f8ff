/*
 * Turns static data items into severity-change events for entities that carry an alarm. At
 * construction each entity is paired with its first active alarm that allows event generation, and
 * that alarm's severity-change event entity is exposed. SetControllers must then map those event
 * entities to controllers before CreateEvents yields anything. Each tracked entity remembers the
 * last severity it saw, so only changes become events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Common.DataProviders.Alarms;

public class AlarmsEventsController
{
	private class AlarmableEntity
	{
		private readonly IAlarm _deviceAlarm;

		/// <summary>
		/// NotApplicable at start means the first item with any other level yields an event that
		/// starts from NotApplicable.
		/// </summary>
		private SeverityLevel _lastDataSeverityLevel = SeverityLevel.NotApplicable;

		public Guid AlarmEntityId { get; }

		public AlarmableEntity(IAlarm deviceAlarm)
		{
			_deviceAlarm = deviceAlarm;
			AlarmEntityId = _deviceAlarm.Id;
		}

		public bool TryCreateEvent(ILantariaStaticDataItem dataItem, out EventItemNotification eventItem)
		{
			try
			{
				// Trace from NotApplicable: a High item yields NotApplicable→High, a second High
				// yields nothing, and Unknown yields High→Unknown. A following Low yields nothing,
				// because the stored level is Unknown, but Low is still stored.
				if (_lastDataSeverityLevel != SeverityLevel.Unknown && !object.Equals(dataItem.SeverityLevel, _lastDataSeverityLevel))
				{
					eventItem = new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition), new LantariaAlarmEventItem(_deviceAlarm.SeverityLevelChangeEvent, dataItem.TimeStamp, _lastDataSeverityLevel, dataItem.SeverityLevel));
					return true;
				}
			}
			finally
			{
				// Runs on both paths, so the stored level always follows the latest item,
				// including the one that just produced an event.
				_lastDataSeverityLevel = dataItem.SeverityLevel;
			}
			eventItem = null;
			return false;
		}
	}

	private readonly Dictionary<Guid, AlarmableEntity> _alarmableEntities = new Dictionary<Guid, AlarmableEntity>();

	private readonly Dictionary<Guid, IDataProviderEntityController> _dataEntitiesUsage = new Dictionary<Guid, IDataProviderEntityController>();

	private readonly IEnumerable<IStaticDataEntity> _treatedEntities;

	public IEnumerable<ILantariaEventEntity> TreatedAlarmEventEntities { get; private set; }

	public AlarmsEventsController(IEnumerable<IStaticDataEntity> treatedEntities)
	{
		_treatedEntities = treatedEntities;
		InitializeTreatedAlarmEventEntityIdentifiers();
	}

	public void SetControllers(IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> entityControllerByEntityIdentifier)
	{
		// With a null map, the usage table stays empty, and CreateEvents then skips the items of
		// every entity it tracks.
		_dataEntitiesUsage.Clear();
		if (entityControllerByEntityIdentifier != null)
		{
			foreach (ILantariaEventEntity treatedAlarmEventEntity in TreatedAlarmEventEntities)
			{
				// Every listed event entity's identifier must be in the map. Two event entities
				// sharing a configuration node Id make Add throw and leave the table partly
				// filled.
				_dataEntitiesUsage.Add(treatedAlarmEventEntity.ConfigurationNode.Id, entityControllerByEntityIdentifier[treatedAlarmEventEntity.Identifier]);
			}
		}
	}

	public IEnumerable<EventItemNotification> CreateEvents(IEnumerable<ILantariaStaticDataItem> items)
	{
		List<EventItemNotification> list = new List<EventItemNotification>();
		foreach (ILantariaStaticDataItem item in items)
		{
			// The usage lookup is by the alarm's Id, so it only finds the controller stored under
			// an equal configuration node Id. TryCreateEvent runs only while that controller is
			// used, so the stored level is not updated while it is unused. The first item after
			// reuse is therefore compared with the older level.
			if (_alarmableEntities.TryGetValue(item.EntityIdentifier.Id, out var value) && _dataEntitiesUsage.TryGetValue(value.AlarmEntityId, out var controller) && controller.IsUsed && value.TryCreateEvent(item, out var eventItem))
			{
				list.Add(eventItem);
			}
		}
		return list;
	}

	private void InitializeTreatedAlarmEventEntityIdentifiers()
	{
		List<ILantariaEventEntity> list = new List<ILantariaEventEntity>();
		foreach (IStaticDataEntity treatedEntity in _treatedEntities)
		{
			// Only the first qualifying alarm is tracked; an entity without one gets no tracker
			// and no event entity.
			IAlarm alarm = treatedEntity.Alarms.FirstOrDefault((IAlarm a) => a.IsActive && !a.IsEventGenerationDisabled);
			if (alarm == null)
			{
				continue;
			}
			AlarmableEntity alarmableEntity = new AlarmableEntity(alarm);
			// Two treated entities with the same identifier Id make Add throw.
			_alarmableEntities.Add(treatedEntity.Identifier.Id, alarmableEntity);
			if (!alarm.IsEventGenerationDisabled)
			{
				list.Add(alarm.SeverityLevelChangeEvent);
			}
		}
		TreatedAlarmEventEntities = list;
	}
}
