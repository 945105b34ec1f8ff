/*
 * Defines a relay on an XMSI module whose single Input must be an XMSI logical function, basic or
 * advanced, on the same module. Measurement block scope is not supported, and RelayId must be
 * unique among the active relays of the owning module. IsUsedOnRealTimeNetwork checks whether the
 * Input refers to a given alarm through its scalar component or its validity flag. The persistence
 * definition is created in the static constructor and chained to DmsRelay.PersistanceDefinition.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.Configuration.Serialization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	public class DmsXmsiRelay : DmsRelay
	{
        #region Statics

        public static readonly int[] RelayIds = new int[] { 0, 1 };
        public static readonly PersistedElementDefinition<DmsXmsiRelay> PersistanceDefinition;

        #endregion

        #region Node

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return DmsConfigurationNodeTypeProvider.DmsXmsiRelay;
            }
        }

        #endregion

        #region Constructor

        public DmsXmsiRelay()
			: base()
		{
		}

        public DmsXmsiRelay(Guid id)
            : base(id)
        {
        }

        #endregion

        #region Dependencies

        /// <summary>
        /// The value is read from the property store under the key "Monitor", and the property is
        /// marked as depending on Parent.
        /// </summary>
        [DependsOnProperty("Parent")]
        public DmsXmsiModule ConcreteModule
        {
            get { return GetValue<DmsXmsiModule>("Monitor"); }
        }

        #endregion

        #region Dms Relay overrides

        public override bool IsMeasurementBlockScopeSupported
        {
            get { return false; }
        }

        #endregion

        #region DmsRelay overrides

        /// <summary>
        /// The as-cast gives null for any other entity type, so such inputs fail before the type
        /// and module comparisons.
        /// </summary>
        public override bool IsSupportedForInput(IBooleanEntity booleanEntity)
        {
            var logicalFunctionSource = booleanEntity as DmsLogicalFunctionBooleanEntity;
            // Any XMSI logical function is accepted, basic or advanced, as long as it is on the
            // same module.
            return (logicalFunctionSource != null && (logicalFunctionSource.ConfigurationNode is DmsXmsiLogicalFunction) && Equals(Module, logicalFunctionSource.LogicalFunction.Module));
        }

        #endregion


        #region IPersistable implementation

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }
        #endregion

        #region IDmsRealTimeNetworkAlarm implementation

        /// <summary>
        /// Only the single Input is inspected. An alarm input matches by ScalarComponent and
        /// returns immediately; otherwise a validity-flag input matches by alarm equality. Any
        /// other input, or a null Input, gives false.
        /// </summary>
        public bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            var alarmBooleanEntity = Input as DmsAlarmBooleanEntity;
            if (alarmBooleanEntity != null)
            {
                return Equals(alarmBooleanEntity.ScalarComponent, alarm.ScalarComponent);
            }

            var validityFlagBooleanEntity = Input as AlarmValidityFlagBooleanEntity;
            return validityFlagBooleanEntity != null && Equals(validityFlagBooleanEntity.Alarm, alarm);
        }

        #endregion

        #region Validation

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Two active relays with the same RelayId on one ConcreteModule produce an activation
            // error, while inactive relays are left out of the comparison.
            this.ValidateProperty<DmsXmsiRelay, int>(r => r.RelayId, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.NotUniqueOnModuleActiveOnes, 
                new UniqueValidator<DmsXmsiRelay, int>(r => r.ConcreteModule.Relays, r => r.IsActive), results);
        }

        #endregion

        #region Static constructor

        /// <summary>
        /// The static constructor runs before first use of the type, so ElementDefinition never
        /// sees a null definition. The factory recreates a relay from its persisted Guid.
        /// </summary>
        static DmsXmsiRelay()
		{
            PersistanceDefinition = new PersistedElementDefinition<DmsXmsiRelay>("XmsiRelay", id => new DmsXmsiRelay(id), DmsRelay.PersistanceDefinition);
		}

        #endregion
    }
}
