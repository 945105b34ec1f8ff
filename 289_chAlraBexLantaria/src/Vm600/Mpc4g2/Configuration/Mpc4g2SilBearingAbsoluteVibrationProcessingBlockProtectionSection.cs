/*
 * Extends the bearing absolute vibration protection section for the SIL device type. It registers
 * its own persistence definition, which adds no properties over the parent definition it chains
 * to. It reports involvement only for that device type and adds one high-pass warning rule for
 * low-latency mode on top of the parent's validation rules. The static definition is built once,
 * and the persistence factory uses the Guid constructor when elements are recreated.
 */
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
    using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
    using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Standard.Vm600;

    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
    public class Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection : Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection
    {
        #region persistance
        public static readonly PersistedElementDefinition<Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection> PersistanceDefinition;

        static Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection()
        {
            // The parent's definition is passed as the last argument, so the persisted properties
            // come from the parent; the empty array adds none of its own.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection>(
                Mpc4g2SilModuleProvider.PROCESSING_BLOCK_PROTECTION_ABSOLUTE_VIBRATION_SECTION_NAME,
                new IPropertyDefinition<Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection>[0],
                id => new Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection(id),
                Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection.PersistanceDefinition);
        }

        /// <summary>
        /// Returns the SIL definition, so persistence uses this type's section name and factory
        /// rather than the parent's.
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
        /// Used for new sections; the rectifier is passed unchanged to the parent constructor.
        /// </summary>
        public Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection(Rectifier spectrumDefaultPreferredRectifier)
            : base(spectrumDefaultPreferredRectifier)
        {
        }

        public Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        #endregion

        #region public and internal methods

        /// <summary>
        /// Copies the arguments into a list and tests for the SIL device type only. An empty array
        /// gives false, and a null array makes the List constructor throw ArgumentNullException.
        /// </summary>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            var devs = new List<DeviceType>(devices);
            return devs.Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // The parent rules are fetched first and handed to the new set together with GetType()
            // and the extra rule below.
            var baseRules = base.GetValidationRules();
            var rules = new List<IValidationRule>();

            // Compares FrequencySpanParameters.HighPassCutOffFrequency with the low-latency
            // maximum using the Greater comparison, at Warning level. The last lambda confines the
            // rule to sections where both HighPassEnabled and the low-latency flag are true. With
            // high-pass enabled but low-latency mode off, that condition is false.
            rules.Add(new ValueComparisonValidationRule<Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection>(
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
