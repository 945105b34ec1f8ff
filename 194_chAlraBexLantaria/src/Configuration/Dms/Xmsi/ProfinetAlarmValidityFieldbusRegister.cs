/*
 * Models a Profinet register bound to an alarm validity flag entity. The persistence definition
 * adds no properties of its own and builds instances by ID, taking the rest from the boolean
 * entity register definition. The register reports itself used on the real-time network only for
 * the alarm its entity belongs to. Validation warns when that alarm has all four checked limits
 * disabled.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Represents a known Profinet alarm validity register
    /// </summary>
    public class ProfinetAlarmValidityFieldbusRegister : ProfinetBooleanEntityFieldbusRegister
    {
        /// <summary>
        /// PersistanceDefinition of the object
        /// </summary>
        public static readonly PersistedElementDefinition<ProfinetAlarmValidityFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfinetAlarmValidityFieldbusRegister>(
            "ProfinetAlarmValidityFieldbusRegister",
            new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<ProfinetAlarmValidityFieldbusRegister>[0],
            id => new ProfinetAlarmValidityFieldbusRegister(id),
            ProfinetBooleanEntityFieldbusRegister.PersistanceDefinition);

        /// <summary>
        /// Gets the <see cref="IElementDefinition"/> of the node
        /// </summary>
        public override IElementDefinition ElementDefinition => ProfinetAlarmValidityFieldbusRegister.PersistanceDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfinetAlarmValidityFieldbusRegister"/> class
        /// </summary>
        public ProfinetAlarmValidityFieldbusRegister(AlarmValidityFlagBooleanEntity entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfinetAlarmValidityFieldbusRegister"/> class
        /// </summary>
        /// <param name="id">Identifier</param>
        public ProfinetAlarmValidityFieldbusRegister(Guid id) 
            : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfinetAlarmValidityFieldbusRegister"/> class
        /// </summary>
        public ProfinetAlarmValidityFieldbusRegister() { }

        /// <summary>
        /// Matches only when the bound entity is an AlarmValidityFlagBooleanEntity whose Alarm
        /// equals the given alarm; Object.Equals also treats two nulls as equal.
        /// </summary>
        internal override Boolean IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            var entity = this.BooleanEntity as AlarmValidityFlagBooleanEntity;
            return entity != null && Object.Equals(entity.Alarm, alarm);            
        }

        /// <summary>
        /// Scalar components are never carried by this register type.
        /// </summary>
        internal override Boolean IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // Always false, so slot-level scans over scalar components skip validity registers.
            return false;
        }

        /// <summary>
        /// Gets all the errors found and if needed fix them
        /// </summary>
        /// <param name="results"><see cref="ValidationResultCollection"/></param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Base validation runs first, so its results come before the alarm limit check in the
            // same collection.
            base.ValidateNode(results);
            // A missing or inactive entity skips the limit check, so it produces no warning.
            if (this.BooleanEntity != null && this.BooleanEntity.IsActive)
            {
                // Any other entity type yields null here and is not checked.
                var entity = this.BooleanEntity as AlarmValidityFlagBooleanEntity;
                if (entity != null)
                {
                    var alarm = entity.Alarm;
                    // The lambda ignores its argument and reads the captured alarm; it yields true
                    // only if all four limits are disabled, and the validator expects false. With
                    // AlertPlusLimit enabled the value is false and passes; with all four disabled
                    // it is true and a Warning is added on Value.
                    this.ValidateProperty<ProfinetBooleanEntityFieldbusRegister, bool>(s => alarm.IsLimitDisabled(AlarmBooleanEntityLimit.AlertMinusLimit)
                                            && alarm.IsLimitDisabled(AlarmBooleanEntityLimit.DangerMinusLimit)
                                            && alarm.IsLimitDisabled(AlarmBooleanEntityLimit.AlertPlusLimit)
                                            && alarm.IsLimitDisabled(AlarmBooleanEntityLimit.DangerPlusLimit),
                                    ValidationResultLevel.Warning, DmsValidationResultMessageProvider.AlarmValidityFieldbusRegisterContainsNoActiveAlarmLimits, PropertyNames.Value,
                                    new ComparisonValidator<ProfinetBooleanEntityFieldbusRegister, Boolean>(ComparisonOperator.Equal, false),
                                        results);
                }
            }
        }
    }
}
