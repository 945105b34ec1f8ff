/*
 * A Profibus register that carries the validity flag of a real-time-network alarm. It persists
 * nothing beyond the boolean-entity register definition and reports itself as used only for the
 * alarm that owns its AlarmValidityFlagBooleanEntity, never for scalar components. Its validation
 * adds a warning when that alarm has no limit enabled, because the flag then has nothing to
 * qualify.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Profibus register for alarm validity.
    /// </summary>
    public class ProfibusAlarmValidityFieldbusRegister : ProfibusBooleanEntityFieldbusRegister
    {
        /// <summary>
        /// The property array is empty, so loading and saving use only the chained base definition.
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusAlarmValidityFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusAlarmValidityFieldbusRegister>(
            nameof(ProfibusAlarmValidityFieldbusRegister),
            new IPropertyDefinition<ProfibusAlarmValidityFieldbusRegister>[0],
            id => new ProfibusAlarmValidityFieldbusRegister(id),
            ProfibusBooleanEntityFieldbusRegister.PersistanceDefinition,
            null);

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public ProfibusAlarmValidityFieldbusRegister(AlarmValidityFlagBooleanEntity entity)
            : base(entity)
        {
        }

        public ProfibusAlarmValidityFieldbusRegister(Guid id)
            : base(id)
        {
        }

        public ProfibusAlarmValidityFieldbusRegister()
        {
        }

        /// <summary>
        /// A null entity or one of another type gives false; otherwise the flag's owning alarm is
        /// compared with Equals.
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            var alarmBooleanEntity = this.BooleanEntity as AlarmValidityFlagBooleanEntity;
            return alarmBooleanEntity != null && Equals(alarmBooleanEntity.Alarm, alarm);
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            return false;
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // The extra check is skipped when there is no entity or when the entity is inactive,
            // so only the base validation runs in those cases.
            if (this.BooleanEntity != null && this.BooleanEntity.IsActive)
            {
                var alarmBooleanEntity = this.BooleanEntity as AlarmValidityFlagBooleanEntity;
                if (alarmBooleanEntity != null)
                {
                    // The selector yields true only when all four limits are disabled, and the
                    // validator expects false, so a warning follows in just that case. For
                    // example, with only DangerMinusLimit enabled the conjunction is false, the
                    // comparison passes and nothing is reported. The warning is reported under the
                    // Value property name.
                    IDmsRealTimeNetworkAlarm alarm = alarmBooleanEntity.Alarm;

                    // At least one alarm limit of the alarm whose validity flag this is must be activated (not disabled)
                    this.ValidateProperty<ProfibusBooleanEntityFieldbusRegister, bool>(s => alarm.IsLimitDisabled(AlarmBooleanEntityLimit.AlertPlusLimit) &&
                                          alarm.IsLimitDisabled(AlarmBooleanEntityLimit.DangerPlusLimit) &&
                                          alarm.IsLimitDisabled(AlarmBooleanEntityLimit.AlertMinusLimit) &&
                                          alarm.IsLimitDisabled(AlarmBooleanEntityLimit.DangerMinusLimit), ValidationResultLevel.Warning, DmsValidationResultMessageProvider.AlarmValidityFieldbusRegisterContainsNoActiveAlarmLimits,
                        PropertyNames.Value, new ComparisonValidator<ProfibusBooleanEntityFieldbusRegister, bool>(ComparisonOperator.Equal, false), results);
                }
            }
        }
    }
}
