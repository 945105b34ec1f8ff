/*
 * Maps an alarm validity flag onto a Modbus register bit and reports which real-time alarm it
 * belongs to. During validation it adds a warning when that alarm has none of its four limits
 * enabled. The base checks run first: entity present and active, and address range. Persistence
 * declares no properties of its own and chains to the boolean-entity register definition.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class ModbusAlarmValidityFieldbusRegister : ModbusBooleanEntityFieldbusRegister
    {
        public static readonly PersistedElementDefinition<ModbusAlarmValidityFieldbusRegister> PersistanceDefinition;

        static ModbusAlarmValidityFieldbusRegister()
        {
            PersistanceDefinition = new PersistedElementDefinition<ModbusAlarmValidityFieldbusRegister>(nameof(ModbusAlarmValidityFieldbusRegister), Array.Empty<IPropertyDefinition<ModbusAlarmValidityFieldbusRegister>>(), id => new ModbusAlarmValidityFieldbusRegister(id), ModbusBooleanEntityFieldbusRegister.PersistanceDefinition);
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public ModbusAlarmValidityFieldbusRegister(AlarmValidityFlagBooleanEntity entity) : base(entity)
        {
        }

        public ModbusAlarmValidityFieldbusRegister(Guid id) : base(id)
        {
        }

        public ModbusAlarmValidityFieldbusRegister()
        {
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            // The public BooleanEntity setter accepts any IBooleanEntity, so this type test is
            // needed even though the constructor takes only validity flags; any other entity kind
            // answers false.
            return BooleanEntity is AlarmValidityFlagBooleanEntity devOpBooleanEntity
                && Equals(devOpBooleanEntity.Alarm, alarm);
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // The limit check is skipped for a missing or inactive entity; the base NotNull check
            // already reports a missing one.
            if (BooleanEntity != null && BooleanEntity.IsActive)
            {
                if (BooleanEntity is AlarmValidityFlagBooleanEntity booleanEntity)
                {
                    IDmsRealTimeNetworkAlarm alarmEntity = booleanEntity.Alarm;

                    // The lambda ignores its register argument and evaluates the captured alarm:
                    // it is true only when the Danger-, Alert-, Alert+ and Danger+ limits are all
                    // disabled. The validator expects false, so an alarm with only Alert+ enabled
                    // passes, while one with all four disabled yields a Warning with the
                    // no-active-limits message.
                    ConfigurationValidable.ValidateProperty<ModbusBooleanEntityFieldbusRegister, bool>(this,
                                     s => alarmEntity.IsLimitDisabled(AlarmBooleanEntityLimit.DangerMinusLimit)
                                          && alarmEntity.IsLimitDisabled(AlarmBooleanEntityLimit.AlertMinusLimit)
                                          && alarmEntity.IsLimitDisabled(AlarmBooleanEntityLimit.AlertPlusLimit)
                                          && alarmEntity.IsLimitDisabled(AlarmBooleanEntityLimit.DangerPlusLimit),
                                     ValidationResultLevel.Warning,
                                     DmsValidationResultMessageProvider.AlarmValidityFieldbusRegisterContainsNoActiveAlarmLimits,
                                     nameof(DmsValidationResultMessageProvider.AlarmValidityFieldbusRegisterContainsNoActiveAlarmLimits),
                                     new ComparisonValidator<ModbusBooleanEntityFieldbusRegister, bool>(ComparisonOperator.Equal, false),
                                     results);
                }
            }
        }
    }
}
