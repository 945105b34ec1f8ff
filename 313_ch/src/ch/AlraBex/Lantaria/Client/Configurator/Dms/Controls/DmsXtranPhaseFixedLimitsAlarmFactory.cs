/*
 * Creates, attaches and detaches the phase fixed-limits alarm for Xtran vector and phasor data
 * entities. CreateControls is not overridden, so the editor controls come from the base class.
 * Create and remove try the vector helper first and the phasor helper second, and throw
 * NotSupportedException when neither returns true.
 */
using System;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    public class DmsXtranPhaseFixedLimitsAlarmFactory : DmsXtranFixedLimitsAlarmFactoryBase
    {
        public DmsXtranPhaseFixedLimitsAlarmFactory() : base(DmsConfigurationNodeTypeProvider.DmsXtranPhaseFixedLimitAlarm)
        {
        }

        public override bool IsSupported(IDataEntity entity)
        {
            // Frequency-line entities are not accepted by this factory.
            return entity is DmsXtranVectorDataEntity || entity is DmsXtranPhasorDataEntity;
        }

        public override IAlarm CreateAndAddAlarm(IDataEntity entity)
        {
            // Each setter stores the new alarm in PhaseFixedLimitsAlarm, and the first helper that
            // returns true supplies alarm.
            if (this.TryCreateAndAddAlarm<DmsXtranVectorDataEntity, DmsXtranPhaseFixedLimitsAlarm>(entity , () => new DmsXtranPhaseFixedLimitsAlarm() ,
                (DmsXtranVectorDataEntity e , DmsXtranPhaseFixedLimitsAlarm a) => e.PhaseFixedLimitsAlarm = a , out DmsXtranPhaseFixedLimitsAlarm alarm)
             || this.TryCreateAndAddAlarm<DmsXtranPhasorDataEntity, DmsXtranPhaseFixedLimitsAlarm>(entity , () => new DmsXtranPhaseFixedLimitsAlarm() ,
                (DmsXtranPhasorDataEntity e , DmsXtranPhaseFixedLimitsAlarm a) => e.PhaseFixedLimitsAlarm = a , out alarm))
            {
                return alarm;
            }

            throw new NotSupportedException();
        }

        public override bool RemoveAlarm(IAlarm alarm , IDataEntity entity)
        {
            // Removal tries the entity types in the same order as creation. The value of removed
            // is the result reported by the helper that returned true.
            if (this.TryRemoveAlarm<DmsXtranVectorDataEntity, DmsXtranPhaseFixedLimitsAlarm>(alarm , entity ,
                e => e.PhaseFixedLimitsAlarm , e => e.PhaseFixedLimitsAlarm = null , out bool removed) ||
                this.TryRemoveAlarm<DmsXtranPhasorDataEntity, DmsXtranPhaseFixedLimitsAlarm>(alarm , entity ,
                e => e.PhaseFixedLimitsAlarm , e => e.PhaseFixedLimitsAlarm = null , out removed))
            {
                return removed;
            }

            throw new NotSupportedException();
        }
    }
}
