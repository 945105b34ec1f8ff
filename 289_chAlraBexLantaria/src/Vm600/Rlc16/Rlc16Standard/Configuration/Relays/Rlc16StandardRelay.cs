/*
 * Represents one relay of the standard Rlc16 device. It stores nothing beyond the base relay
 * definition and adds two validation checks on its input. Relays built by the parameterless
 * constructor start normally energized, unlatched and auto-named, while the Guid constructor
 * leaves these values to the base. GetValidationRules places the new checks in a set chained to
 * the base rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Configuration.Relays;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.BooleanEntities;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.Relays
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.Relays), "Relay_Name")]
    public class Rlc16StandardRelay : Rlc16Relay
    {
        #region Persistence

        public static readonly PersistedElementDefinition<Rlc16StandardRelay> PersistanceDefinition =
            new PersistedElementDefinition<Rlc16StandardRelay>(
                nameof(Rlc16StandardRelay), new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Rlc16StandardRelay>[] { },
                id => new Rlc16StandardRelay(id), Rlc16Relay.PersistanceDefinition);

        #endregion

        #region Properties

        
        protected override ConfigurationNodeType NodeType => Rlc16ConfigurationNodeTypeProvider.Rlc16StandardRelay;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region Constructor

        public Rlc16StandardRelay()
        {
            RelayNormalMode = RelayNormalMode.NormallyEnergized;
            Latched = false;
            IsAutoNaming = true;
        }

        public Rlc16StandardRelay(Guid id) : base(id) { }

        #endregion

        #region Methods

        public override ValidationRuleSet GetValidationRules()
        {
            var validationCommonDevice = base.GetValidationRules();

            List<IValidationRule> validationsRules = new List<IValidationRule>();

            // Targets relays that are normally de-energized and fed by a logical function. The
            // predicate holds only when that function has no OR gate, matching the
            // OrConditionOnlyOnNDERelay warning message.
            validationsRules.Add(new PredicateValidationRule<Rlc16StandardRelay, IBooleanEntity>(ValidationResultLevel.Warning,
                    relay => relay.Input,
                    (r, i) => IsNeRelayConnectedOnlyToAndGates((Rlc16LogicalFunctionBooleanEntity)i),
                    _ => Localization.Packages.Vm600.Relays.OrConditionOnlyOnNDERelay,
                     relay => (relay.Input as Rlc16LogicalFunctionBooleanEntity)!=null && relay.RelayNormalMode == RelayNormalMode.NormallyDeEnergized));

            // Applies to inputs that are present but are not Rlc16 logical function entities, and
            // reports an activation error when the input's device is a standard Mpc4g2 device.
            validationsRules.Add(new GenericRule<Rlc16StandardRelay, IBooleanEntity>(ValidationResultLevel.ActivationError,
                _ => Localization.Packages.Vm600.Relays.Mpc4G2SilOutputsUsedAsRlc16RelayInput,
                r => r.Input,
                (_, i) => i.Device is Mpc4g2StandardDevice,
                r => r.Input != null && !(r.Input is Rlc16LogicalFunctionBooleanEntity) ));

            // Chains the base rule set behind the two new rules, tagged with the runtime type of
            // the relay.
            return new ValidationRuleSet(GetType(), validationsRules, validationCommonDevice);
        }

        private static bool IsNeRelayConnectedOnlyToAndGates(Rlc16LogicalFunctionBooleanEntity relayInputBooleanEntity)
        {
            // Returns true for a function with no gates at all; a single OR gate among any number
            // of gates makes it false.
            return !relayInputBooleanEntity.LogicalFunction.Gates.Any(g => g is LogicalFunctionOrGate);
        }

        #endregion
    }
}
