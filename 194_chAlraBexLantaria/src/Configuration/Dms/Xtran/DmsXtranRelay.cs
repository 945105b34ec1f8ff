/*
 * Describes one relay of an Xtran DMS module as a persisted configuration element. It stores no
 * properties beyond those inherited from the base relay definition. It decides which boolean
 * entities may drive the relay. It also adds validation on top of the base relay checks: relay
 * numbers must be unique among active relays of the module, and extra failsafe rules apply when
 * the module applies safety constraints.
 */
using System;
using System.Runtime.InteropServices;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Serialization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranRelay : DmsRelay
    {
        public static readonly int[] RelayIds = { 0, 1 };

        /// <summary>
        /// The property list is empty, so every persisted value comes through baseDefinition, and
        /// loading rebuilds an instance through the Guid constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranRelay> PersistanceDefinition 
            = new PersistedElementDefinition<DmsXtranRelay>(
                "Dms.Xtran.Relay",
                new IPropertyDefinition<DmsXtranRelay>[]
                {
                },
                id => new DmsXtranRelay(id),
                baseDefinition: DmsRelay.PersistanceDefinition);
       
        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranRelay;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        [DependsOnProperty(nameof(Parent))]
        public DmsXtranModule ConcreteModule => GetValue<DmsXtranModule>(nameof(ConcreteModule));

        public override bool IsMeasurementBlockScopeSupported => false;

        public DmsXtranRelay()
        {
        }

        public DmsXtranRelay(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Logical-function and sensor-ok-check entities are accepted only when they belong to the
        /// same Module as this relay, while any alarm entity is accepted whatever its module.
        /// </summary>
        public override bool IsSupportedForInput(IBooleanEntity booleanEntity)
        {
            if (booleanEntity is DmsLogicalFunctionBooleanEntity lfbe 
                && lfbe.LogicalFunction.Module == Module)
            {
                return true;
            }

            if (booleanEntity is DmsAlarmBooleanEntity)
            {
                return true;
            }

            if (booleanEntity is DmsXtranSensorOkCheckBooleanEntity dxbe
                && dxbe.InputChannel.Module == Module)
            {
                return true;
            }

            return false;
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            // The base relay rules run first, and the checks below add their results to the same
            // collection.
            base.ValidateNode(results);

            // Only relays on ConcreteModule whose IsActive is true are compared, so two active
            // relays with RelayId 1 give an activation error, while a duplicate on an inactive
            // relay is ignored.
            this.ValidateProperty(
                r => r.RelayId,
                ValidationResultLevel.ActivationError,
                DmsValidationResultMessageProvider.NotUniqueOnModuleActiveOnes,
                "DmsDuplicateRelayNumberInstance", 
                new UniqueValidator<DmsXtranRelay, int>(
                    r => r.ConcreteModule.Relays, 
                    r => r.IsActive),
                results);
            
            // Under safety constraints a relay that is not energized blocks activation, whereas an
            // unlatched relay only raises a warning.
            if (ConcreteModule.ApplySafetyConstraints)
            {
                this.ValidateProperty(
                    r => r.Energized,
                    ValidationResultLevel.ActivationError,
                    DmsValidationResultMessageProvider.RelayNotEnergized,
                    "DmsFailsafeRelayMustBeEnergized", 
                    new EquatableValidator<DmsXtranRelay, bool>(true),
                    results);

                this.ValidateProperty(
                    r => r.Latched,
                    ValidationResultLevel.Warning,
                    DmsValidationResultMessageProvider.RelayNotLatched,
                    "DmsFailsafeRelayShouldBeLatched", 
                    new EquatableValidator<DmsXtranRelay, bool>(true),
                    results);
            }
        }
    }
}
