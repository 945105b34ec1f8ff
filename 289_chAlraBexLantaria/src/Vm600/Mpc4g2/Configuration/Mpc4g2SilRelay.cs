using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Relays;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Relays;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using Localization = ch.AlraBex.Lantaria.Localization;
using RelaysLocalization = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Relays;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration.Relay;
using BaseLocalization = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Base;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    /// <summary>
    /// Represent a SIL Relay for MPC4 module
    /// </summary>
    [LocalizedDisplayName(typeof(RelaysLocalization), nameof(RelaysLocalization.Name))]
    public class Mpc4g2SilRelay : Mpc4g2RelayInputOwner, IMpc4g2SilRelay
    {
        /// <summary>
        /// Persisted element definition
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilRelay> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SilRelay>("Mpc4g2SilRelay",
                () => new IPropertyDefinition<Mpc4g2SilRelay>[] {
                }, Factory: id => new Mpc4g2SilRelay(id), ParentPersistedElementDefinition: Mpc4g2RelayInputOwner.PersistanceDefinition);

        /// <summary>
        /// The SIL node type tells this relay apart from ordinary relays wherever the node type is
        /// used.
        /// </summary>
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SilRelay;

        /// <summary>
        /// With no extra properties, this definition only ensures the relay persists and reloads as
        /// a SIL relay.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRelay" /> class.
        /// </summary>
        public Mpc4g2SilRelay()
        {
            // A new relay starts in the state the validation rules demand, so it is valid as soon
            // as it is created.
            RelayNormalMode = RelayNormalMode.NormallyEnergized;
            // Latched is set to true for the same reason. The Guid constructor sets neither value,
            // so values loaded from storage are kept and then checked by the rules.
            Latched = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilRelay" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public Mpc4g2SilRelay(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            // The base relay rules still apply, and the two SIL rules below are added to them.
            var baseValidationRuleSet = base.GetValidationRules();

            // Both rules are errors and run only once the relay has a Device, so a relay not yet
            // placed on a device is never flagged. The normal mode is compared as an integer with
            // the Energized value; any other mode fails. The second rule fails whenever Latched is
            // false.
            var validationRules = new List<IValidationRule>
            {                
                new PredicateValidationRule<Mpc4g2SilRelay, RelayNormalMode>(ValidationResultLevel.ActivationError,
                    ch => ch.RelayNormalMode,
                    (_, relayNormalMode) => (int)relayNormalMode == (int)RelayNormalMode.NormallyEnergized,
                    _ => BaseLocalization.SilRelayMustBeNormallyEnergized,
                    r => r.Device != null),
                new PredicateValidationRule<Mpc4g2SilRelay, bool>(ValidationResultLevel.ActivationError,
                    ch => ch.Latched,
                    (r, v) => v,
                    _ => BaseLocalization.SilRelayMustBeLatched,
                    r => r.Device != null)
            };

            // The set is keyed by the runtime type and chained to the base set, so both the SIL
            // rules and the inherited ones are evaluated.
            return new ValidationRuleSet(GetType(), validationRules, baseValidationRuleSet);
        }

        /// <summary>
        /// Determines whether the specified boolean entity is supported as input.
        /// </summary>
        /// <param name="booleanEntity">The boolean entity.</param>
        /// <returns><c>true</c> if the specified boolean entity is supported as input; otherwise, <c>false</c>.</returns>
        protected override bool IsInputSupported(Mpc4g2BooleanEntity booleanEntity)
        {
            // An input is accepted if the helper supports it for any relay. Logical-function
            // outputs are also accepted, but only when the function sits on this relay's own
            // device.
            return IsBooleanEntitySupported(booleanEntity) || IsBooleanEntityComingFromLogicalFunctionOnTheSameDevice(booleanEntity);
        }

        /// <summary>
        /// Check if the boolean entity is coming from a logical function located on the same device as this relay.
        /// </summary>
        /// <param name="booleanEntity">Boolean entity to check.</param>
        /// <returns>
        /// <c>true</c> if the boolean entity is coming from a logical function located on the same device; otherwise, <c>false</c>.
        /// </returns>
        private bool IsBooleanEntityComingFromLogicalFunctionOnTheSameDevice(IBooleanEntity booleanEntity)
        {
            // Without a Device the same-device test cannot pass, so a relay that has not been
            // placed accepts only inputs the helper supports.
            if (Device != null
                && booleanEntity is Mpc4g2LogicalFunctionBooleanEntity logicalFunctionBooleanEntity)
            {
                // A function with no LogicalFunction, or whose function has no Device, compares
                // against null and gives false.
                return Device.Equals(logicalFunctionBooleanEntity.LogicalFunction?.Device);
            }

            // Any entity that is not a logical-function entity is rejected by this check.
            return false;
        }

        /// <summary>
        /// Check if the boolean entity is supported.
        /// </summary>
        /// <param name="booleanEntity">Boolean entity to check.</param>
        /// <returns><c>true</c> if the boolean entity is supported; otherwise, <c>false</c>.</returns>
        private bool IsBooleanEntitySupported(Mpc4g2BooleanEntity booleanEntity)
        {
            // Support is decided entirely by Mpc4g2RelayHelper; the relay adds no conditions of
            // its own here.
            return Mpc4g2RelayHelper.IsSupportedForInput(booleanEntity);
        }
    }
}
