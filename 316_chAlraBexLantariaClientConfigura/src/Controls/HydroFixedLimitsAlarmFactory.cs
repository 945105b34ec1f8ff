/*
 * Provides editing support for the single fixed-limit alarm of a hydro static data entity. It
 * reports the alarm type and builds the one setup control that edits it. It also creates a new
 * alarm and stores it on the entity, and removes that alarm again. Creating or removing an alarm
 * on any entity other than a HydroStaticDataEntity throws NotSupportedException.
 */
using System;
using System.Collections.Generic;


using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Controls
{
    public class HydroFixedLimitsAlarmFactory : IAlarmEditorFactory
    {
        ConfigurationNodeType IAlarmEditorFactory.AlarmType => HydroConfigurationNodeTypeProvider.HydroFixedLimitAlarm;

        public IEnumerable<AlarmEditorControl> CreateControls()
        {
            var controls = new List<AlarmEditorControl>
            {
                { new HydroFixedLimitsAlarmSetup() }
            };

            return controls;
        }

        bool IAlarmEditorFactory.IsSupported(IDataEntity entity) => entity is HydroStaticDataEntity;

        IAlarm IAlarmEditorFactory.CreateAndAddAlarm(IDataEntity entity)
        {
            var hydroStaticEntity = entity as HydroStaticDataEntity ?? throw new NotSupportedException();

            // The entity holds a single fixed-limit alarm reference, so this assignment replaces
            // whatever reference it held before.
            var alarm = new HydroFixedLimitAlarm();
            hydroStaticEntity.FixedLimitAlarm = alarm;

            return alarm;
        }

        bool IAlarmEditorFactory.RemoveAlarm(IAlarm alarm, IDataEntity entity)
        {
            if (!(entity is HydroStaticDataEntity hydroStaticEntity)) throw new NotSupportedException();

            // This is a reference comparison, so only the exact instance held by the entity is
            // removed. Any other alarm returns false and changes nothing.
            if (hydroStaticEntity.FixedLimitAlarm == alarm)
            {
                // The node is deleted while the entity still references it. Clearing the reference
                // first would leave nothing to pass here.
                Helper.DeleteObject((ConfigurationNode)hydroStaticEntity.FixedLimitAlarm);
                hydroStaticEntity.FixedLimitAlarm = null;

                Helper.HasChanges = true;
                return true;
            }

            return false;
        }
    }
}
