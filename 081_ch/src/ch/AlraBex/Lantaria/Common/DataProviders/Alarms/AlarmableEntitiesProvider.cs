/*
 * Keeps only the static data entities that are active and have at least one active alarm, drops
 * duplicates and stores the result as an array. It also collects the distinct points of the kept
 * entities. The three constructors differ only in where the entities come from and whether the
 * point list is derived or taken from the caller.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Common.DataProviders.Alarms;

public class AlarmableEntitiesProvider
{
	public IEnumerable<IPoint> TreatedPoints { get; }

	public IEnumerable<IStaticDataEntity> TreatedEntities { get; }

	public AlarmableEntitiesProvider(IConfigurationNode rootNodeOfTreatedAlarmEntities)
	{
		TreatedEntities = rootNodeOfTreatedAlarmEntities.GetDataEntities().OfType<IStaticDataEntity>().Where(HasActiveAlarm)
			.Distinct()
			.ToArray();
		TreatedPoints = TreatedEntities.Select((IStaticDataEntity e) => e.Point).Distinct<IPoint>().ToArray();
	}

	public AlarmableEntitiesProvider(IEnumerable<IStaticDataEntity> staticDataEntities)
	{
		TreatedEntities = staticDataEntities.Where(HasActiveAlarm).Distinct().ToArray();
		TreatedPoints = TreatedEntities.Select((IStaticDataEntity e) => e.Point).Distinct<IPoint>().ToArray();
	}

	public AlarmableEntitiesProvider(IEnumerable<IStaticDataEntity> staticDataEntities, IEnumerable<IPoint> points)
	{
		TreatedEntities = staticDataEntities.Where(HasActiveAlarm).Distinct().ToArray();
		// Unlike the other constructors, the points are stored exactly as passed. They are not
		// matched against the kept entities and not materialised, so a lazy query runs again on
		// each enumeration of TreatedPoints.
		TreatedPoints = points;
	}

	private bool HasActiveAlarm(IStaticDataEntity staticDataEntity)
	{
		// An inactive entity is dropped before its alarms are looked at; an active one is kept
		// only if any of its alarms is active.
		if (staticDataEntity.IsActive)
		{
			return staticDataEntity.Alarms.Any((IAlarm a) => a.IsActive);
		}
		return false;
	}
}
