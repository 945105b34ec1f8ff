/*
 * Abstract relay on an RLC16 card whose state is driven by a boolean entity set as Input. The
 * static constructor registers Input as a persisted object reference on top of the Vm600Relay
 * definition. GetValidationRules keeps the inherited rules and adds four activation-error checks:
 * unique RelayId, Input not null, Input active and Input supported. IsInputSupported accepts an
 * MPC4G2 logical function only from a device in the same rack, and an RLC16 logical function only
 * from this relay's own device. IsRlc16LogicalFunctionUnused returns a localized message when
 * another relay on the device already uses the same RLC16 logical function, and null otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using Vm600Texts = ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration.Relay;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays
{
    public abstract class Rlc16Relay : Vm600Relay, IRlc16Relay
    {
        public static readonly PersistedElementDefinition<Rlc16Relay> PersistanceDefinition;


        protected override ConfigurationNodeType NodeType => Rlc16ConfigurationNodeTypeProvider.Rlc16Relay;

        [LocalizedDisplayName(typeof(Vm600Texts.Relays), nameof(Vm600Texts.Relays.Input))]
        public IBooleanEntity Input
        {
            // The value is stored under the property name, which matches the name used in the
            // persisted definition, so the property and persistence stay linked.
            get => GetValue<IBooleanEntity>(nameof(Input));
            set => SetValue(value, nameof(Input));
        }

        static Rlc16Relay()
        {
            const string scope = "Rlc16Relay";

            var properties = new IPropertyDefinition<Rlc16Relay>[]
            {
                new ObjectDefinition<Rlc16Relay, IBooleanEntity>(nameof(Input), p => p.Input, (p, input) => p.Input = input),
            };

            PersistanceDefinition = new PersistedElementDefinition<Rlc16Relay>(scope, properties, Vm600Relay.PersistanceDefinition);
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Null when the relay has no slot or the slot's parent is not an Rlc16Device; the code
        /// below checks for this case.
        /// </summary>
        public Rlc16Device Device => Slot?.Parent as Rlc16Device; 

        public override bool CanRemove => true;

        protected Rlc16Relay()
        {
        }

        protected Rlc16Relay(System.Guid id)
            : base(id)
        {
        }

        public override string GetDefaultName()
        {
            // The localized template is filled with RelayId, so relay 5 gets the template text
            // with 5 in its placeholder.
            return string.Format(Vm600Texts.Relays.RelayDefaultName, RelayId);
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // The base set is passed as the parent of the new set, so inherited rules still apply.
            ValidationRuleSet validationRuleSet = base.GetValidationRules();
            var rules = new List<IValidationRule>();

            // Compares this relay's RelayId against the RelayIds of the device's active relays,
            // using an IsUnique comparison. It is only checked when Device and its Relays are not
            // null.
            rules.Add(new EnumerableComparisonValidationRule<Rlc16Relay>(
                ValidationResultLevel.ActivationError,
                _ => new[] { _.RelayId },
                _ => _.Device.Relays.ActiveElements
                               .Where(r => r.IsActive)
                               .Select(r => r.RelayId),
                EnumerableComparisonType.IsUnique,
                _ => Vm600Texts.Base.RelayIdMustBeUniqueValidation,
                r => r.Device?.Relays != null,
                _ => _.RelayId));

            rules.Add(new IsNotNullValidationRule<Rlc16Relay, IBooleanEntity>(
                ValidationResultLevel.ActivationError,
                r => r.Input));

            // This rule and the next only run when Input is not null, so a missing input is
            // reported once by the rule above.
            rules.Add(new PredicateValidationRule<Rlc16Relay, IBooleanEntity>(
                ValidationResultLevel.ActivationError,
                r => r.Input,
                (r, input) => input.IsActive,
                _ => Vm600Texts.Base.InputActiveValidation,
                r => r.Input != null,
                r => r.Input));

            // The check goes through the virtual IsInputSupported, so subclasses can widen or
            // narrow the accepted inputs.
            rules.Add(new PredicateValidationRule<Rlc16Relay, IBooleanEntity>(
                ValidationResultLevel.ActivationError,
                r => r.Input,
                (r, input) => r.IsInputSupported(input),
                _ => Vm600Texts.Base.InputNotValid,
                r => r.Input != null,
                r => r.Input));

            // GetType() ties the set to the concrete subclass instead of this abstract type.
            return new ValidationRuleSet(GetType(), rules, validationRuleSet);
        }


        public virtual bool IsInputSupported(IBooleanEntity inputBooleanEntity)
        {
            // The owning device is found by walking up from the entity's node in the Hardware
            // view; it may be null.
            var referencedDevice = inputBooleanEntity.ConfigurationNode.FindClosestParentOfType<IDevice>(ConfigurationView.Hardware);

            switch (inputBooleanEntity)
            {
                // Example: an MPC4G2 function whose device is in the same rack as this relay's
                // device gives true; a device in any other rack gives false.
                case Mpc4g2LogicalFunctionBooleanEntity mpcLogicalFunction:

                    if (referencedDevice is not Mpc4g2Device mpc)
                    {
                        return false;
                    }

                    // With no Device, the rack comparison cannot be made and false is returned.
                    return Device != null && mpc.Rack == Device.Rack;

                case Rlc16.Rlc16Standard.Configuration.BooleanEntities.Rlc16LogicalFunctionBooleanEntity rlc16LogicalFunction:

                    // If the referenced device is not an Rlc16Device, the cast yields null and
                    // Equals returns false.
                    return Device != null && Device.Equals(referencedDevice as Rlc16Device);

                // Any other kind of boolean entity is never a supported input.
                default:
                    return false;
            }
        }

        public virtual string IsRlc16LogicalFunctionUnused(IBooleanEntity inputBooleanEntity)
        {
            switch (inputBooleanEntity)
            {
                case Rlc16.Rlc16Standard.Configuration.BooleanEntities.Rlc16LogicalFunctionBooleanEntity rlc16LogicalFunction:

                    // Device is dereferenced without a check, so the relay must be in an
                    // Rlc16Device slot. The relay itself is excluded so that its own Input does
                    // not count as a conflict.
                    var oneRelay = Device.Relays.Select(slot => slot.Object)
                                               .OfType<Rlc16Relay>()
                                               .Except(new[] { this })
                                               .Any(relay => inputBooleanEntity.Equals(relay.Input));

                    if (oneRelay)
                    {
                        return Vm600Texts.Relays.Rlc16LogicalFunctionCanOnlyBeUsedByOneRelay;
                    }

                    // Null means no other relay on the device uses this logical function.
                    return null;

                // Only RLC16 logical functions are limited to one relay; all other inputs never
                // produce a message.
                default:
                    return null;
            }
        }
    }
}
