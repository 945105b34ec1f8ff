/*
 * Defines the abstract protection section for rotor expansion collar processing blocks. It is
 * persisted under its own element name and adds no properties beyond its quasi-static parent. A
 * section built with the parameterless constructor gets a scalar data entity whose domain
 * parameters fix the physical quantity to expansion and start the gap at zero; the Guid-based
 * constructor leaves that step out. Validation adds three activation-error rules on those
 * parameters on top of the inherited ones.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection : Mpc4g2QuasiStaticProcessingBlockProtectionSection
    {
        /// <summary>
        /// The element name and parent definition chain this type's persisted form to the
        /// quasi-static section's, and the empty property array means it stores nothing of its own.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection> PersistanceDefinition =
             new global::ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection>("rotor-expansion-collar-processing-block-protection", new IPropertyDefinition<Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection>[0], Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition, 
                    null);

        protected override ConfigurationNodeType NodeType
        {
            get { return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection; }
        }

        public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

        /// <summary>
        /// Only this constructor runs Initialize, so sections made with it start with default
        /// domain parameters; the Guid overload does not set DataEntity here.
        /// </summary>
        protected Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection()
        {
            Initialize();
        }

        protected Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Builds on the base rule set: the new rules require a non-null physical quantity and gap,
        /// and require the quantity to equal expansion, each failing as an activation error. Each
        /// selector casts DomainParameters to DcDomainParameters, the type Initialize creates.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var existing = base.GetValidationRules();

            var rules = new List<IValidationRule>
            {
                // Field Validation
                new IsNotNullValidationRule<Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection, PhysicalQuantity>
                (
                    ValidationResultLevel.ActivationError,
                    (x) => ((DcDomainParameters)x.DataEntity.DomainParameters).PhysicalQuantity
                ),
                new IsNotNullValidationRule<Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection,PhysicalValue>
                (
                    ValidationResultLevel.ActivationError,
                    (x) => ((DcDomainParameters)x.DataEntity.DomainParameters).Gap
                ),
                new EqualsValidationRule<Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection, PhysicalQuantity>
                (
                    ValidationResultLevel.ActivationError,
                    (x) => ((DcDomainParameters)x.DataEntity.DomainParameters).PhysicalQuantity,
                    (x) => PhysicalQuantities.Expansion
                ),
            };

            return new ValidationRuleSet(this.GetType(), rules, existing);
        }

        private void Initialize()
        {
            // The gap starts at zero in the default unit of the gap quantity, so these defaults
            // already satisfy all three rules in GetValidationRules.
            var parameters = new DcDomainParameters(PhysicalQuantities.Expansion,
               new global::ch.AlraBex.Lantaria.PhysicalValue(0, PhysicalQuantities.Gap.DefaultUnit, true));
            
            // Replaces any existing DataEntity with a scalar domain entity over these parameters,
            // with auto-naming turned on.
            DataEntity = new Mpc4g2ScalarDomainDataEntity(parameters) { IsAutoNaming = true };
        }
    }
}
