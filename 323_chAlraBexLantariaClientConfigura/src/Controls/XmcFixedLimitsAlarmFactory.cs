/*
 * Plugs a fixed-limits alarm for XmcStaticDataEntity into the configurator's alarm framework
 * through an explicit IAlarmFactory implementation. IsSupported screens entities, CreateControl
 * supplies the setup panel, CreateAndAddAlarm fills the entity's FixedLimitsAlarm slot and
 * RemoveAlarm empties it. Both mutating methods throw NotSupportedException for any other entity
 * type, so callers should check IsSupported first.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using System;


namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
  public class XmcFixedLimitsAlarmFactory: IAlarmFactory
  {
    #region IAlarmFactory attributs & properties
   
    ConfigurationNodeType IAlarmFactory.AlarmType => XmcConfigurationNodeTypeProvider.XmcFixedLimitAlarm;


    #endregion

    #region IAlarmFactory methods
    AlarmSetupControl IAlarmFactory.CreateControl()
    {
      XmcFixedLimitsAlarmSetup alarmSetupControl = new XmcFixedLimitsAlarmSetup();

      return alarmSetupControl;
    }

    bool IAlarmFactory.IsSupported(IDataEntity entity)
    {
      return entity is XmcStaticDataEntity;
    }
    IAlarm IAlarmFactory.CreateAndAddAlarm(IDataEntity entity)
    {
      if (entity is not XmcStaticDataEntity xmcEntity)
      {
        throw new NotSupportedException();
      }

      XmcFixedLimitAlarm alarm = new XmcFixedLimitAlarm();
      // Assigning overwrites whatever alarm the slot already held.
      xmcEntity.FixedLimitsAlarm = alarm;

      return alarm;
    }

    bool IAlarmFactory.RemoveAlarm(IAlarm alarm, IDataEntity entity)
    {
      if (entity is not XmcStaticDataEntity xmcEntity)
      {
        throw new NotSupportedException();
      }

      // Reference comparison: for another alarm instance or an empty slot, this returns false and
      // leaves both the entity and the change flag untouched.
      if (xmcEntity.FixedLimitsAlarm == alarm)
      {
        Helper.DeleteObject(xmcEntity.FixedLimitsAlarm);
        xmcEntity.FixedLimitsAlarm = null;
        // The configuration is marked changed only when an alarm was actually removed.
        Helper.HasChanges = true;
        return true;
      }

      return false;
    }

    #endregion
  }
}
