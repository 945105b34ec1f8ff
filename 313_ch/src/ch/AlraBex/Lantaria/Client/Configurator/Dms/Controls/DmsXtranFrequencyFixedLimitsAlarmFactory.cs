/*
 * Creates, attaches and detaches the frequency fixed-limits alarm for Xtran phasor and
 * frequency-line data entities. CreateControls is not overridden, so the editor controls come from
 * the base class. Create and remove try the phasor helper before the frequency-line helper, stop
 * at the first that returns true, and throw NotSupportedException if neither does.
 */
using System;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    public class DmsXtranFrequencyFixedLimitsAlarmFactory : DmsXtranFixedLimitsAlarmFactoryBase
    {
        public DmsXtranFrequencyFixedLimitsAlarmFactory() : base(DmsConfigurationNodeTypeProvider.DmsXtranFrequencyFixedLimitAlarm)
        {
        }

        public override bool IsSupported(IDataEntity entity)
        {
            // Unlike the amplitude factory, this factory does not accept vector entities.
            return entity is DmsXtranFrequencyLineDataEntity || entity is DmsXtranPhasorDataEntity;
        }

        public override IAlarm CreateAndAddAlarm(IDataEntity entity)
        {
            // Short-circuiting || skips the frequency-line helper once the phasor helper returns
            // true, and alarm holds the out value of whichever call returned true.
            if (this.TryCreateAndAddAlarm<DmsXtranPhasorDataEntity, DmsXtranFrequencyFixedLimitsAlarm>(entity , () => new DmsXtranFrequencyFixedLimitsAlarm() ,
                (DmsXtranPhasorDataEntity e , DmsXtranFrequencyFixedLimitsAlarm a) => e.FrequencyFixedLimitsAlarm = a , out DmsXtranFrequencyFixedLimitsAlarm alarm)
             || this.TryCreateAndAddAlarm<DmsXtranFrequencyLineDataEntity, DmsXtranFrequencyFixedLimitsAlarm>(entity , () => new DmsXtranFrequencyFixedLimitsAlarm() ,
                (DmsXtranFrequencyLineDataEntity e , DmsXtranFrequencyFixedLimitsAlarm a) => e.FrequencyFixedLimitsAlarm = a , out alarm))
            {
                return alarm;
            }

            throw new NotSupportedException();
        }

        public override bool RemoveAlarm(IAlarm alarm , IDataEntity entity)
        {
            // The getter reads FrequencyFixedLimitsAlarm and the clearer sets it to null. The
            // value of removed comes from the helper that returned true.
            if (this.TryRemoveAlarm<DmsXtranPhasorDataEntity, DmsXtranFrequencyFixedLimitsAlarm>(alarm , entity ,
                e => e.FrequencyFixedLimitsAlarm , e => e.FrequencyFixedLimitsAlarm = null , out bool removed) ||
                this.TryRemoveAlarm<DmsXtranFrequencyLineDataEntity, DmsXtranFrequencyFixedLimitsAlarm>(alarm , entity ,
                e => e.FrequencyFixedLimitsAlarm , e => e.FrequencyFixedLimitsAlarm = null , out removed))
            {
                return removed;
            }

            throw new NotSupportedException();
        }
    }
}
