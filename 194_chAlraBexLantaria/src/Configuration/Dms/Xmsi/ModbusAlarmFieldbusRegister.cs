/*
 * Maps an alarm boolean entity onto one bit of a Modbus register and reports whether it carries a
 * given real-time network alarm. Its persistence definition adds no properties and chains to the
 * boolean-entity register definition, so the base class stores the bit number and the entity.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class ModbusAlarmFieldbusRegister : ModbusBooleanEntityFieldbusRegister
    {
        public static readonly PersistedElementDefinition<ModbusAlarmFieldbusRegister> PersistanceDefinition;

        static ModbusAlarmFieldbusRegister()
        {
            // When a stored element is loaded, the factory rebuilds the register through the Guid
            // constructor.
            PersistanceDefinition = new PersistedElementDefinition<ModbusAlarmFieldbusRegister>(nameof(ModbusAlarmFieldbusRegister), Array.Empty<IPropertyDefinition<ModbusAlarmFieldbusRegister>>(), id => new ModbusAlarmFieldbusRegister(id), ModbusBooleanEntityFieldbusRegister.PersistanceDefinition);
        }

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public ModbusAlarmFieldbusRegister(DmsAlarmBooleanEntity entity)
            : base(entity)
        {
        }

        public ModbusAlarmFieldbusRegister(Guid id)
            : base(id)
        {
        }

        public ModbusAlarmFieldbusRegister()
        {
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            // Only a DmsAlarmBooleanEntity can match; the static Equals compares its alarm with
            // the argument and tolerates null on either side.
            return BooleanEntity is DmsAlarmBooleanEntity booleanEntity
                && Equals(booleanEntity.Alarm, alarm);
        }
    }
}
