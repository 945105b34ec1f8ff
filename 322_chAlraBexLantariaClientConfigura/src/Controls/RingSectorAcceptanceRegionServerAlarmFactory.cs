/*
 * Supplies the configurator with ring-sector acceptance-region server alarms for vector data
 * entities. It reports the alarm's node type, builds the alarm's setup control, decides which
 * entities qualify, and adds alarms to or removes them from an entity's ServerAlarms collection.
 * Any entity that is not a vector data entity is rejected with NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls
{
	public class RingSectorAcceptanceRegionServerAlarmFactory : IAlarmFactory
	{
		ConfigurationNodeType IAlarmFactory.AlarmType => ConfigurationNodeTypeProvider.RingSectorAcceptanceRegionServerAlarm;

		AlarmSetupControl IAlarmFactory.CreateControl()
		{
			return new RingSectorAcceptanceRegionServerAlarmSetupControl();
		}

		bool IAlarmFactory.IsSupported(IDataEntity entity)
		{
			return entity is IVectorDataEntity;
		}

		IAlarm IAlarmFactory.CreateAndAddAlarm(IDataEntity entity)
		{
			IVectorDataEntity vectorDataEntity = entity as IVectorDataEntity;

			// A non-vector entity throws here, before the null result of the cast above could
			// reach the Add call.
			if (!(entity is IVectorDataEntity))
			{
				throw new NotSupportedException();
			}

			RingSectorAcceptanceRegionServerAlarm ringSectorAcceptanceRegionServerAlarm = new RingSectorAcceptanceRegionServerAlarm();

			vectorDataEntity.ServerAlarms.Add(ringSectorAcceptanceRegionServerAlarm);

			return ringSectorAcceptanceRegionServerAlarm;
		}

		bool IAlarmFactory.RemoveAlarm(IAlarm alarm, IDataEntity entity)
		{
			IVectorDataEntity vectorDataEntity = entity as IVectorDataEntity;
			if (vectorDataEntity == null)
			{
				throw new NotSupportedException();
			}

			// Removal only goes ahead when this entity holds the alarm. Otherwise false is
			// returned, and nothing is deleted or flagged as changed.
			if (vectorDataEntity.ServerAlarms.Contains((ServerAlarm)alarm))
			{
				vectorDataEntity.ServerAlarms.Remove((ServerAlarm)alarm);
				Common.Utils.Helper.DeleteObject((ServerAlarm)alarm);
				Common.Utils.Helper.HasChanges = true;
				return true;
			}

			return false;
		}
	}
}
