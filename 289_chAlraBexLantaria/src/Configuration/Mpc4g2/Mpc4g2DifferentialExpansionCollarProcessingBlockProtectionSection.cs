/*
 * Defines the differential expansion collar variant of a quasi-static protection section. It
 * supplies a default data entity whose domain parameters name the expansion quantity with a zero
 * gap, and a persistence definition that adds no properties of its own to the base's. It also adds
 * activation-level validation of those domain parameters. Only the parameterless deserialization
 * constructor builds the default data entity, through Initialize; the Guid constructor just hands
 * the id to the base. GetValidationRules puts its three local rules on top of whatever rule set
 * the base class returns.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// 4G2 differential expansion collar protection settings.
    /// </summary>
    public abstract class Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection : Mpc4g2QuasiStaticProcessingBlockProtectionSection
    {
        #region public properties

        /// <inheritdoc />
        override public IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The <see cref="IPersistedElementDefinition"/>.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection> PersistanceDefinition;

        #endregion public properties

        #region protected properties

        /// <inheritdoc />
        override protected Common.Configuration.ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection;

        #endregion protected properties

        #region constructors

        /// <summary>
        /// constructor used for deserialization.
        /// </summary>
        protected Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection()
        {
            // Instances built this way start with the default scalar data entity, so the
            // validation rules below find DcDomainParameters to cast.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection"/> class
        /// with the given identifier.
        /// </summary>
        protected Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection(Guid id) : base(id) { }

        /// <summary>
        /// The static constructor runs once before the type is first used. It fills
        /// PersistanceDefinition, which ElementDefinition hands back for every instance.
        /// </summary>
        static Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection()
        {
            // The empty list means this type persists no properties beyond those of the parent
            // definition it chains to. Reading the base's static PersistanceDefinition here makes
            // that base type initialize first.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection>("Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection",
                                                                                                                                        [
                                                                                                                                        ],
                                                                                                                                        Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition
                                                                                                                                       );
        }

        #endregion constructors

        #region public methods

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <returns>The validation rules.</returns>
        public override ValidationRuleSet GetValidationRules()
        {
            // The base rules are fetched first, so the returned set can carry them as its parent
            // rather than lose them.
            ValidationRuleSet baseValidationRuleset = base.GetValidationRules();

            // Each lambda casts DomainParameters to DcDomainParameters. Any other parameter type
            // makes evaluation throw InvalidCastException. All three rules report at
            // ActivationError level: the quantity and the gap must be set, and the quantity must
            // equal the system's Expansion quantity.
            List<IValidationRule> localValidationRules = [
                new IsNotNullValidationRule<Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection, PhysicalQuantity>(
                    Common.Configuration.Validation.ValidationResultLevel.ActivationError,
                    dataEntity => ((DcDomainParameters)dataEntity.DataEntity.DomainParameters).PhysicalQuantity
                    ),

                new IsNotNullValidationRule<Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection, PhysicalValue>(
                    Common.Configuration.Validation.ValidationResultLevel.ActivationError,
                    dataEntity => ((DcDomainParameters)dataEntity.DataEntity.DomainParameters).Gap
                    ),

                new EqualsValidationRule<Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection, PhysicalQuantity>(
                    Common.Configuration.Validation.ValidationResultLevel.ActivationError,
                    dataEntity => ((DcDomainParameters)dataEntity.DataEntity.DomainParameters).PhysicalQuantity,
                    dataEntity => SystemUnitsProvider.PhysicalQuantities.Expansion
                    )
            ];

            // GetType() gives the concrete subclass, not this abstract type, so the rule set is
            // tagged with the runtime type of the section being validated.
            return new ValidationRuleSet(GetType(), localValidationRules, baseValidationRuleset);
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// The defaults use the Expansion quantity, paired with a gap of 0 expressed in the default
        /// unit of the system Gap quantity.
        /// </summary>
        private void Initialize()
        {
            // Initialize with current system values
            DcDomainParameters defaultDomainParameters = new DcDomainParameters(SystemUnitsProvider.PhysicalQuantities.Expansion,
                                                                                new PhysicalValue(0, SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit, true)
                                                                               );

            // Replaces DataEntity with a new scalar entity that turns on auto-naming.
            DataEntity = new Mpc4g2ScalarDomainDataEntity(defaultDomainParameters)
            {
                IsAutoNaming = true
            };
        }

        #endregion private methods
    }
}
