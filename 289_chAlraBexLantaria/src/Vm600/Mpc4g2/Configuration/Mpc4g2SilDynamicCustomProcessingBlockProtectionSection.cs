/*
 * Defines the SIL-device variant of the dynamic custom processing block's protection section. It
 * keeps the base section's persisted properties, starts with the band RMS rectifier when created
 * fresh, and reports involvement only for the SIL device type. Its validation extends the base
 * rule set with one extra check that caps the high-pass cut-off frequency while low-latency mode
 * is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using GlobalProvider = ch.AlraBex.Lantaria.Standard.Vm600.GlobalProvider;
using ValueComparisonType = ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules.ValueComparisonType;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
	[LocalizedDisplayName(typeof (Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2SilDynamicCustomProcessingBlockProtectionSection : Mpc4g2DynamicCustomProcessingBlockProtectionSection
	{
		public static readonly PersistedElementDefinition<Mpc4g2SilDynamicCustomProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDynamicCustomProcessingBlockProtectionSection>("{5DECC7AA-8DDF-4031-9950-770693099F84}", (new IPropertyDefinition<Mpc4g2SilDynamicCustomProcessingBlockProtectionSection>[0]), id => new Mpc4g2SilDynamicCustomProcessingBlockProtectionSection(id), Mpc4g2DynamicCustomProcessingBlockProtectionSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Fresh sections start with the band RMS rectifier. The Guid constructor, used by the
		/// persistence factory, passes no rectifier.
		/// </summary>
		public Mpc4g2SilDynamicCustomProcessingBlockProtectionSection() : base(SystemRectifierProvider.FrequencyDomain.BandRms.Rms)
		{	
		}

		public Mpc4g2SilDynamicCustomProcessingBlockProtectionSection(Guid id) : base(id)
		{			
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}

		/// <summary>
		/// Wraps the base rules and one extra rule in a new set keyed by the runtime type. For
		/// example, with high-pass enabled, low-latency on and a cut-off of 250 Hz, the check fails
		/// as an activation error because 250 &gt; 200, while 150 Hz passes. With either flag off,
		/// the final predicate skips the check.
		/// </summary>
		public override ValidationRuleSet GetValidationRules()
		{
			ValidationRuleSet baseVvalidationRuleSet = base.GetValidationRules();

			List<IValidationRule> specificRules = new List<IValidationRule>();

			specificRules.Add(new ValueComparisonValidationRule<Mpc4g2SilDynamicCustomProcessingBlockProtectionSection>(
				ValidationResultLevel.ActivationError,
				ps => ps.FrequencySpanParameters.HighPassCutOffFrequency,
				ps => Mpc4g2SilFrequencySpanHelper.MAX_HIGH_PASS_CUT_OFF_VALUE_WHEN_LOW_LATENCE_MODE_IS_ENABLED,
				ValueComparisonType.LessOrEquals,
				_ => Localization.Packages.Vm600.Mpc4g2.HighPassMaximumValueWhenLowLatencyEnabledInAnMpc4ModuleMessage,
				ps => ps.FrequencySpanParameters.HighPassEnabled && ps.FrequencySpanParameters.HighPassCutOffFrequencyLowLatencyModeEnabled
			));

			return new ValidationRuleSet(GetType(), specificRules, baseVvalidationRuleSet);
		}
	}
}
