/*
 * Creates and manages fixed-limits server alarms for static data entities. It reports the alarm
 * node type, supplies the matching setup control, and adds or removes alarms in the entity's
 * ServerAlarms list. Any other entity type makes the create and remove calls throw
 * NotSupportedException.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Services.Alarms
{
    public class FixedLimitsServerAlarmFactory : IAlarmFactory
    {
        #region Properties
        #region IAlarmFactory Members

        ConfigurationNodeType IAlarmFactory.AlarmType
        {
            get { return ConfigurationNodeTypeProvider.FixedLimitsServerAlarm; }
        }

        #endregion
        #endregion

        #region Methods

        #region Public

        #region IAlarmFactory Members

        AlarmSetupControl IAlarmFactory.CreateControl()
        {
            return new FixedLimitsServerAlarmSetupControl();
        }

        bool IAlarmFactory.IsSupported(IDataEntity entity)
        {
            // Matches the cast in the two methods below, so an entity that passes here will not
            // make them throw.
            return entity is IStaticDataEntity;
        }

        IAlarm IAlarmFactory.CreateAndAddAlarm(IDataEntity entity)
        {
            IStaticDataEntity dataEntity = entity as IStaticDataEntity;

            if (dataEntity == null)
            {
                throw new System.NotSupportedException();
            }

            // The new alarm is appended to the entity's server alarms and returned; nothing here
            // sets the change flag.
            FixedLimitsServerAlarm alarm = new FixedLimitsServerAlarm();
            dataEntity.ServerAlarms.Add(alarm);

            return alarm;
        }

        bool IAlarmFactory.RemoveAlarm(IAlarm alarm, IDataEntity entity)
        {
            IStaticDataEntity dataEntity = entity as IStaticDataEntity;

            if (dataEntity == null)
            {
                throw new System.NotSupportedException();
            }

            // Returns true only when the alarm was in the list, after removing it, deleting it and
            // setting the change flag. An alarm not in the list returns false and leaves the flag
            // untouched.
            if (dataEntity.ServerAlarms.Contains((ServerAlarm) alarm))
            {
                dataEntity.ServerAlarms.Remove((ServerAlarm) alarm);
                Helper.DeleteObject((ServerAlarm) alarm);
                Helper.HasChanges = true;
                return true;
            }

            return false;
        }

        #endregion

        #endregion

        #endregion
    }
}
