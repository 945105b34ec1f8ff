/*
 * Raises the severity level of data items according to the alarms configured on their entities. At
 * construction, every active alarm of every given entity is offered to the factory service, and
 * the evaluators it returns are grouped by entity Id. EvaluateItemsSeverities looks each item up
 * by its configuration Id and applies the highest level that group produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;

namespace ch.AlraBex.Lantaria.Common.DataProviders.Alarms;

public class AlarmsSeveritiesEvaluator
{
	private readonly Dictionary<Guid, IEnumerable<IAlarmEvaluator>> _dataEntityIdAlarmEvaluators = new Dictionary<Guid, IEnumerable<IAlarmEvaluator>>();

	private readonly IEnumerable<IStaticDataEntity> _treatedEntities;

	public AlarmsSeveritiesEvaluator(IEnumerable<IStaticDataEntity> treatedEntities, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
	{
		if (treatedEntities == null)
		{
			throw new ArgumentNullException("treatedEntities");
		}
		if (alarmEvaluatorFactoryService == null)
		{
			throw new ArgumentNullException("alarmEvaluatorFactoryService");
		}
		_treatedEntities = treatedEntities;
		InitializeEvaluators(alarmEvaluatorFactoryService);
	}

	public void EvaluateItemsSeverities(IEnumerable<ILantariaStaticDataItem> items)
	{
		// With no evaluators at all, the items are not even enumerated.
		if (_dataEntityIdAlarmEvaluators.Count <= 0)
		{
			return;
		}
		foreach (ILantariaStaticDataItem item in items)
		{
			if (_dataEntityIdAlarmEvaluators.TryGetValue(item.Configuration.Id, out var value))
			{
				// Each stored group holds at least one evaluator, so Max always has input.
				SeverityLevel severityLevel = value.Select((IAlarmEvaluator e) => e.EvaluateSeverity(item)).Max();
				// A level is only ever raised. If CompareValueTo ranks the item's current level at
				// or above the evaluated maximum, the item keeps it, so a level set earlier is
				// never lowered here.
				if (severityLevel.CompareValueTo(item.SeverityLevel) > 0)
				{
					item.SeverityLevel = severityLevel;
				}
			}
		}
	}

	private void InitializeEvaluators(IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
	{
		foreach (IStaticDataEntity treatedEntity in _treatedEntities)
		{
			IEnumerable<IAlarm> enumerable = treatedEntity.Alarms.Where((IAlarm a) => a.IsActive);
			int num = enumerable.Count();
			if (num <= 0)
			{
				continue;
			}
			List<IAlarmEvaluator> list = new List<IAlarmEvaluator>(num);
			foreach (IAlarm item in enumerable)
			{
				if (alarmEvaluatorFactoryService != null && alarmEvaluatorFactoryService.TryCreateAlarmEvaluator(item, out var result))
				{
					list.Add(result);
				}
			}
			// An entity whose alarms all fail evaluator creation gets no entry, which keeps every
			// stored group non-empty.
			if (list.Any())
			{
				// Two treated entities with the same Id make Add throw.
				_dataEntityIdAlarmEvaluators.Add(treatedEntity.Id, list);
			}
		}
	}
}
