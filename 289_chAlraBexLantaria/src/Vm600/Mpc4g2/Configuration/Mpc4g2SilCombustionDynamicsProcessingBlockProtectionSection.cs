/*
 * Defines the SIL protection section of the combustion dynamics block. It adds no persisted
 * properties of its own, chains its definition to the parent protection section, and layers one
 * warning rule about the high-pass cutoff in low-latency mode over the parent's validation rules.
 * The block's sensor-family constructor creates it with the parameterless constructor, while the
 * persistence factory uses the Guid one. Involvement is reported only for the SIL device type.
 */
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
    using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
    using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
    using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Standard.Vm600;

    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
    public class Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection : Mpc4g2CombustionDynamicsProcessingBlockProtectionSection
    {
        #region persistance

        public new static readonly PersistedElementDefinition<Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection> PersistanceDefinition;

        static Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection()
        {
            // Empty, so every persisted property comes through the parent definition passed last
            // below.
            var properties = new IPropertyDefinition<Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection>[0];

            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection>(
                                        Mpc4g2SilModuleProvider.PROCESSING_BLOCK_PROTECTION_SECTION_NAME,
                                        properties,
                                        id => new Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection(id),
                                        Mpc4g2CombustionDynamicsProcessingBlockProtectionSection.PersistanceDefinition);
        }

        /// <summary>
        /// Overrides the parent's definition, so saving uses the SIL section name and factory.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }
        #endregion
        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection()
        {
        }

        /// <summary>
        /// Called by the factory lambda in the static constructor.
        /// </summary>
        public Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        #endregion

        #region public and internal methods

        /// <summary>
        /// Copies the arguments into a list and tests only for the SIL device type; a null array
        /// throws from the List constructor.
        /// </summary>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            var devs = new List<DeviceType>(devices);
            return devs.Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        /// <summary>
        /// The parent rules are fetched first, then the new set wraps GetType(), the added rule and
        /// those parent rules.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var baseRules = base.GetValidationRules();
            var rules = new List<IValidationRule>();

            // A Warning-level comparison of the high-pass cutoff against the low-latency maximum,
            // using Greater. The final lambda confines the rule to sections where high-pass
            // filtering and low-latency mode are both enabled, so turning either off takes the
            // cutoff out of this check.
            rules.Add(new ValueComparisonValidationRule<Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection>(
                                         Common.Configuration.Validation.ValidationResultLevel.Warning,
                                         ps => ps.FrequencySpanParameters.HighPassCutOffFrequency,
                                         s => Mpc4g2SilFrequencySpanHelper.MAX_HIGH_PASS_CUT_OFF_VALUE_WHEN_LOW_LATENCE_MODE_IS_ENABLED,
                                         Common.Configuration.ValidationFramework.Rules.ValueComparisonType.Greater,
                                         s => Localization.Packages.Vm600.Mpc4g2.HighPassMaximumValueWhenLowLatencyEnabledInAnMpc4ModuleMessage,
                                         ps => ps.FrequencySpanParameters.HighPassEnabled && ps.FrequencySpanParameters.HighPassCutOffFrequencyLowLatencyModeEnabled));

            return new ValidationRuleSet(GetType(), rules, baseRules);
        }

        #endregion
    }
}
