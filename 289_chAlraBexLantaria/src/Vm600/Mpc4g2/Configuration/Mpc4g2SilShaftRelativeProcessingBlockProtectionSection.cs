/*
 * Specializes the shaft-relative protection section for the SIL device and adds one SIL-only
 * validation check on top of the inherited ones. Its persistence definition declares no properties
 * of its own, chains to the parent section's definition for the inherited ones, and rebuilds
 * instances by id through its factory. The section reports itself as involved only when the SIL
 * device type is among those asked about. Validation starts from the base rule set and layers a
 * warning that limits the high-pass cut-off frequency when low-latency mode is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;

using CommonLantaria = ch.AlraBex.Lantaria;
using Localization = ch.AlraBex.Lantaria.Localization;
using LantariaConfigUtils = ch.AlraBex.Lantaria.Configuration.Utils;
using Vm600Localization = ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using CommonConfigurationValidationFrameWork = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using Mpc4g2Configuration = ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using GlobalProvider = ch.AlraBex.Lantaria.Standard.Vm600.GlobalProvider;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    /// <summary>
    /// The shaft relative processing block protection section specialization of a SIL Mpc4g2 module.
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.ProtectionSection))]
    public class Mpc4g2SilShaftRelativeProcessingBlockProtectionSection : Mpc4g2ShaftRelativeProcessingBlockProtectionSection
    {
        /// <summary>
        /// Persisted element definition
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilShaftRelativeProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilShaftRelativeProcessingBlockProtectionSection>("Mpc4g2SilShaftRelativeProcessingBlockProtectionSection", CreatePropertySet: () => new IPropertyDefinition<Mpc4g2SilShaftRelativeProcessingBlockProtectionSection>[] {
        }, Factory: id => new Mpc4g2SilShaftRelativeProcessingBlockProtectionSection(id),
        ParentPersistedElementDefinition: Mpc4g2ShaftRelativeProcessingBlockProtectionSection.PersistanceDefinition);
        #region Public Properties

        /// <summary>
        /// Returning this type's definition rather than the parent's makes persistence use this
        /// class's factory, so a reloaded section comes back as the SIL specialization.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilShaftRelativeProcessingBlockProtectionSection" /> class.
        /// </summary>
        public Mpc4g2SilShaftRelativeProcessingBlockProtectionSection()
        {
            // Do nothing.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilShaftRelativeProcessingBlockProtectionSection" /> class with the provided identifier.
        /// </summary>
        /// <param name="id">Identifier of the new instance.</param>
        public Mpc4g2SilShaftRelativeProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
            // Do nothing.
        }
        #endregion

        #region IConfigurationNode Members

        /// <summary>
        /// Gets value indicating whether node is involved in the device.
        /// </summary>
        /// <param name="devices">The devices.</param>
        /// <returns><c>true</c> in case of success; otherwise <c>false</c>.</returns>
        /// <seealso cref="IConfigurationNode.IsInvolvedInDevice(DeviceType[])"/>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Only the SIL device type counts, so an empty array or one holding only other device
            // types returns false.
            return devices.Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion

        #region Validation

        /// <summary>
        /// Specific validation rules could be added/removed via overrride
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            // The base rules are fetched first and handed to the new set as its parent, so every
            // inherited check still runs beside the one added here.
            var baseValidationRuleSet = base.GetValidationRules();

            // The last lambda gates the rule, so it is checked only when high-pass filtering and
            // its low-latency mode are both enabled; with either flag off, any cut-off passes. The
            // rule then requires the cut-off to be less than or equal to the helper's constant,
            // and a violation is only a warning. The limit lambda ignores its argument and always
            // yields that constant.
            var validationRules = new List<IValidationRule>
            {
                new ValueComparisonValidationRule<Mpc4g2SilShaftRelativeProcessingBlockProtectionSection>(ValidationResultLevel.Warning,
                    ps => ps.FrequencySpanParameters.HighPassCutOffFrequency,
                    SilValues => Mpc4g2SilFrequencySpanHelper.MAX_HIGH_PASS_CUT_OFF_VALUE_WHEN_LOW_LATENCE_MODE_IS_ENABLED,
                    ValueComparisonType.LessOrEquals,
                    ps => Vm600Localization.Mpc4g2.HighPassMaximumValueWhenLowLatencyEnabledInAnMpc4ModuleMessage,
                    ps => ps.FrequencySpanParameters.HighPassEnabled && ps.FrequencySpanParameters.HighPassCutOffFrequencyLowLatencyModeEnabled)
            };

            // The set is keyed by the runtime type, and the base set is chained in as its parent
            // rather than merged into the new list.
            return new ValidationRuleSet(GetType(), validationRules, baseValidationRuleSet);
        }
        #endregion Validation
    }
}
