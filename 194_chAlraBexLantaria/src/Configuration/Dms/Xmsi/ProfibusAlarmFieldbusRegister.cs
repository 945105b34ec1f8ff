/*
 * A Profibus register that carries an alarm's boolean entity. It adds no persisted properties and
 * reuses the boolean-entity register definition. For real-time-network usage it matches an alarm
 * only when its entity is a DmsAlarmBooleanEntity whose Alarm equals the one given, and it never
 * matches a scalar component.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Profibus register for alarms.
    /// </summary>
    public class ProfibusAlarmFieldbusRegister : ProfibusBooleanEntityFieldbusRegister
    {
        /// <summary>
        /// The property array is empty, so all persisted fields come from the chained
        /// ProfibusBooleanEntityFieldbusRegister definition.
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusAlarmFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusAlarmFieldbusRegister>(
           nameof(ProfibusAlarmFieldbusRegister),
           new IPropertyDefinition<ProfibusAlarmFieldbusRegister>[0],
           id => new ProfibusAlarmFieldbusRegister(id),
           ProfibusBooleanEntityFieldbusRegister.PersistanceDefinition,
           null);

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public ProfibusAlarmFieldbusRegister(DmsAlarmBooleanEntity entity)
            : base(entity)
        {
        }

        public ProfibusAlarmFieldbusRegister(Guid id)
            : base(id)
        {
        }

        public ProfibusAlarmFieldbusRegister()
        {
        }

        /// <summary>
        /// An entity that is null or of another type gives false; a match uses Equals on the
        /// entity's Alarm.
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            var alarmBooleanEntity = this.BooleanEntity as DmsAlarmBooleanEntity;
            return alarmBooleanEntity != null && Equals(alarmBooleanEntity.Alarm, alarm);
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            return false;
        }
    }
}
