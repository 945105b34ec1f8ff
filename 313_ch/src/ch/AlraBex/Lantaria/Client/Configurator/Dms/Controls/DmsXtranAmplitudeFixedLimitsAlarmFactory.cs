/*
 * Creates, attaches and detaches the amplitude fixed-limits alarm for Xtran vector, phasor and
 * frequency-line data entities. IsSupported screens entities by type. CreateAndAddAlarm and
 * RemoveAlarm try one typed base-class helper per entity type, stop at the first that returns
 * true, and throw NotSupportedException when none does.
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
    public class DmsXtranAmplitudeFixedLimitsAlarmFactory : DmsXtranFixedLimitsAlarmFactoryBase
    {
        public DmsXtranAmplitudeFixedLimitsAlarmFactory() : base(DmsConfigurationNodeTypeProvider.DmsXtranAmplitudeFixedLimitAlarm)
        {
        }

        public override IEnumerable<AlarmEditorControl> CreateControls()
        {
            // Builds new controls on every call, with the basic setup first and the adaptive
            // monitoring setup second.
            return new AlarmEditorControl[] { new DmsXtranFixedLimitsAlarmSetup(), new DmsXtranFixedLimitsAlarmAdaptiveMonitoringSetup() };
        }

        public override bool IsSupported(IDataEntity entity)
        {
            // Keep this list in step with the types tried below, since an accepted entity that no
            // helper returns true for ends in NotSupportedException.
            return entity is DmsXtranVectorDataEntity || entity is DmsXtranFrequencyLineDataEntity || entity is DmsXtranPhasorDataEntity;
        }

        public override IAlarm CreateAndAddAlarm(IDataEntity entity)
        {
            // The || chain stops at the first helper that returns true, and alarm, reused as the
            // out argument, then holds that call's result. Each setter stores the new alarm in the
            // entity's AmplitudeFixedLimitsAlarm property.
            if (this.TryCreateAndAddAlarm<DmsXtranVectorDataEntity, DmsXtranAmplitudeFixedLimitsAlarm>(entity , () => new DmsXtranAmplitudeFixedLimitsAlarm() ,
                (DmsXtranVectorDataEntity e , DmsXtranAmplitudeFixedLimitsAlarm a) => e.AmplitudeFixedLimitsAlarm = a , out DmsXtranAmplitudeFixedLimitsAlarm alarm)
             || this.TryCreateAndAddAlarm<DmsXtranPhasorDataEntity, DmsXtranAmplitudeFixedLimitsAlarm>(entity , () => new DmsXtranAmplitudeFixedLimitsAlarm() ,
                (DmsXtranPhasorDataEntity e , DmsXtranAmplitudeFixedLimitsAlarm a) => e.AmplitudeFixedLimitsAlarm = a , out alarm)
            || this.TryCreateAndAddAlarm<DmsXtranFrequencyLineDataEntity, DmsXtranAmplitudeFixedLimitsAlarm>(entity , () => new DmsXtranAmplitudeFixedLimitsAlarm() ,
                (DmsXtranFrequencyLineDataEntity e , DmsXtranAmplitudeFixedLimitsAlarm a) => e.AmplitudeFixedLimitsAlarm = a , out alarm))
            {
                return alarm;
            }

            throw new NotSupportedException();
        }

        public override bool RemoveAlarm(IAlarm alarm , IDataEntity entity)
        {
            // Each helper gets a getter for the current alarm and a clearer that sets it to null.
            // The value of removed comes from the helper that returned true.
            if (this.TryRemoveAlarm<DmsXtranVectorDataEntity, DmsXtranAmplitudeFixedLimitsAlarm>(alarm , entity ,
                e => e.AmplitudeFixedLimitsAlarm , e => e.AmplitudeFixedLimitsAlarm = null , out bool removed)
             || this.TryRemoveAlarm<DmsXtranPhasorDataEntity, DmsXtranAmplitudeFixedLimitsAlarm>(alarm , entity ,
                e => e.AmplitudeFixedLimitsAlarm , e => e.AmplitudeFixedLimitsAlarm = null , out removed)
            || this.TryRemoveAlarm<DmsXtranFrequencyLineDataEntity, DmsXtranAmplitudeFixedLimitsAlarm>(alarm , entity ,
                e => e.AmplitudeFixedLimitsAlarm , e => e.AmplitudeFixedLimitsAlarm = null , out removed))
            {
                return removed;
            }

            throw new NotSupportedException();
        }
    }
}
