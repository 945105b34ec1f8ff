/*
 * Creates, attaches and detaches the fixed-limits alarm of Xtran scalar data entities, the only
 * entity type this factory accepts. Create and remove each go through a single typed base-class
 * helper and throw NotSupportedException when that helper returns false.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    public class DmsXtranFixedLimitsAlarmFactory : DmsXtranFixedLimitsAlarmFactoryBase
    {
        public DmsXtranFixedLimitsAlarmFactory() : base(DmsConfigurationNodeTypeProvider.DmsXtranFixedLimitAlarm)
        {
        }

        public override IEnumerable<AlarmEditorControl> CreateControls()
        {
            // Returns new instances on each call, with the basic setup first and the adaptive
            // monitoring setup second.
            return new AlarmEditorControl[] { new DmsXtranFixedLimitsAlarmSetup(), new DmsXtranFixedLimitsAlarmAdaptiveMonitoringSetup() };
        }

        public override bool IsSupported(IDataEntity entity)
        {
            return entity is DmsXtranScalarDataEntity;
        }

        public override IAlarm CreateAndAddAlarm(IDataEntity entity)
        {
            // The setter lambda stores the new alarm in the scalar entity's FixedLimitsAlarm
            // property. The alarm is returned only when the helper returns true.
            if (this.TryCreateAndAddAlarm<DmsXtranScalarDataEntity, DmsXtranFixedLimitsAlarm>(entity , () => new DmsXtranFixedLimitsAlarm() ,
                (DmsXtranScalarDataEntity e , DmsXtranFixedLimitsAlarm a) => e.FixedLimitsAlarm = a , out DmsXtranFixedLimitsAlarm alarm))
            {
                return alarm;
            }

            throw new NotSupportedException();
        }

        public override bool RemoveAlarm(IAlarm alarm , IDataEntity entity)
        {
            // The value of removed is used only when the helper returns true; otherwise the method
            // throws.
            if (this.TryRemoveAlarm<DmsXtranScalarDataEntity, DmsXtranFixedLimitsAlarm>(alarm , entity , e => e.FixedLimitsAlarm , e => e.FixedLimitsAlarm = null , out bool removed))
            {
                return removed;
            }

            throw new NotSupportedException();
        }
    }
}
