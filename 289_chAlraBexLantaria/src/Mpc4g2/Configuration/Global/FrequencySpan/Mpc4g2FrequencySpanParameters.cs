/*
 * Describes the frequency-span filter settings of a 4G2-based MPC4 module and supplies the
 * validation rules a configuration section runs against them. Construction and persistence go
 * through the base FrequencySpanParameters; this class adds a persisted element name, a 20 kHz
 * low-pass value used when that filter is off, and an ISO 2954 preset. GetValidationRules builds
 * one rule list for any section type that owns these parameters. Several rules delegate to the
 * private static checks below, which read limits and ratios from the owner's
 * FrequencySpanParameters. Most rules run only while the matching filter is enabled.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Validation;
using ch.AlraBex.Lantaria.Xnp;
using ValidationResult = System.ComponentModel.DataAnnotations.ValidationResult;
using ValueComparisonType = ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules.ValueComparisonType;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.FrequencySpan
{
	/// <summary>
	/// Defines the instance settings of a 4G2-based MPC4 module.
	/// </summary>
	public class Mpc4g2FrequencySpanParameters : Common.Configuration.FrequencySpan.FrequencySpanParameters
	{
		/// <summary>
		/// Returned by DefaultLowPassFrequencyWhenDisabled, so the high/low ratio check uses 20000
		/// Hz as the low-pass bound whenever the low-pass filter is disabled.
		/// </summary>
		private static readonly PhysicalValue DISABLED_LOW_PASS_FREQUENCY = new PhysicalValue(20000f,
			SystemUnitsProvider.Units.Hertz, true);

        /// <summary>
        /// The Persistance definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2FrequencySpanParameters> PersistanceDefinition =
		    new PersistedElementDefinition<Mpc4g2FrequencySpanParameters>
		        ("Configuration4G2FrequencySpan",
		         new IPropertyDefinition<Mpc4g2FrequencySpanParameters>[0],
		         _ => new Mpc4g2FrequencySpanParameters(),
                 FrequencySpanParameters.PersistanceDefinition);

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc />
        public override PhysicalValue DefaultLowPassFrequencyWhenDisabled => DISABLED_LOW_PASS_FREQUENCY;

        /// <summary>
        ///Initializes the instance.
        /// </summary>
        /// <param name="highPassEnabled">Is the low frequency filter enabled?</param>
        /// <param name="highPassCutOffFrequency">Low frequency filter frequency</param>
        /// <param name="lowPassEnabled">Is the high frequency filter enabled?</param>
        /// <param name="lowPassCutOffFrequency">High frequency filter frequency</param>
        /// <param name="transitionBandwidthSlope">Slope of the filter for transition out of blocked frequency span</param>
        /// <param name="cutOffFrequencyAttenuation">Reduction of amplitude (dB) at cutOffFrequency</param>
        /// <param name="notchFilterFrequency">Notch filter center frequency</param>
        public Mpc4g2FrequencySpanParameters(bool highPassEnabled,
		    PhysicalValue highPassCutOffFrequency,
		    bool lowPassEnabled,
		    PhysicalValue lowPassCutOffFrequency,
		    PhysicalValue transitionBandwidthSlope,
		    PhysicalValue cutOffFrequencyAttenuation,
		    PhysicalValue notchFilterFrequency)
			: base(highPassEnabled,
			       highPassCutOffFrequency,
			       lowPassEnabled,
			       lowPassCutOffFrequency,
			       transitionBandwidthSlope,
			       cutOffFrequencyAttenuation,
			       notchFilterFrequency)
		{
		}

		/// <summary>
		/// Initializes the instance
		/// </summary>
		protected Mpc4g2FrequencySpanParameters()
		{
		}

		/// <summary>
		/// Instantiates a Mpc4g2 values set that is ISO2954 compatible.
		/// </summary>
		/// <returns>Mpc4g2 values set with ISO 2954 specific data.</returns>
		public static Mpc4g2FrequencySpanParameters GetIso2954CompatibleFrequencySpanParameters()
		{
			// Uses the protected parameterless constructor, so every value except
			// Iso2954Compatible keeps whatever the base class sets by default.
			return new Mpc4g2FrequencySpanParameters
			{
				Iso2954Compatible = true
			};
		}

		/// <summary>
		/// Returns the validation rules for frequencySpanParameters
		/// </summary>
		/// <returns>List of validation rules</returns>
		public static IEnumerable<IValidationRule> GetValidationRules<T>()
			where T : Mpc4g2ConfigurationSection, IProtectionFrequencySpanParametersOwner
		{
			// Each rule takes its value from the section's FrequencySpanParameters and carries a
			// condition lambda, so a check is skipped unless its filter, or both filters, are
			// enabled. All rules report ActivationError except the comparison with the input
			// channel's analog high-pass filter, which is only a Warning. That warning fires when
			// the digital high-pass cut-off is not greater than the analog one, and it is skipped
			// when there is no processing block or input channel. The integration rule passes only
			// if the high-pass filter is on whenever MaxIntegrationCount is above zero. The last
			// rule requires the low-pass filter to be enabled whenever
			// LowPassFilterMandatoryAccordingToHighPassFilterSettings is true.
			return new IValidationRule[]
			{
				new IsNotNullValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, p => p.FrequencySpanParameters.HighPassCutOffFrequency, p => p.FrequencySpanParameters.HighPassEnabled),
				new IsNotNullValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, p => p.FrequencySpanParameters.LowPassCutOffFrequency, p => p.FrequencySpanParameters.LowPassEnabled),

				new RangeValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, p => p.FrequencySpanParameters.HighPassCutOffFrequency, 
															Mpc4g2BandFiltering.MinInclusiveHighPassCutOffFrequency, Mpc4g2BandFiltering.MaxInclusiveHighPassCutOffFrequency, 
															true, true, 
															null, 
															p => p.FrequencySpanParameters.HighPassEnabled, null),

				new ValueComparisonValidationRule<T>(ValidationResultLevel.ActivationError, p => p.FrequencySpanParameters.HighPassCutOffFrequency,
													 p => p.FrequencySpanParameters.LowPassCutOffFrequency,
													 ValueComparisonType.Less, null, p => p.FrequencySpanParameters.HighPassEnabled && p.FrequencySpanParameters.LowPassEnabled, null),

				new ValueComparisonValidationRule<T>(ValidationResultLevel.Warning, p => p.FrequencySpanParameters.HighPassCutOffFrequency,
											 p => ((IMpc4g2DynamicInputChannel)p.ProcessingBlock.InputChannel).HighPassAnalogFilter,
											 ValueComparisonType.Greater,
											 p => string.Format(Localization.Packages.Common.Base.HighPassCutOffFrequencyValidationWarning,
											                                   ((IMpc4g2DynamicInputChannel)p.ProcessingBlock.InputChannel).HighPassAnalogFilter),
											 p => (IMpc4g2DynamicInputChannel)p.ProcessingBlock?.InputChannel != null && p.FrequencySpanParameters.HighPassEnabled, null),

				
				new IsNotNullValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, p => p.FrequencySpanParameters.HighPassTransitionBandwidthSlope, p => p.FrequencySpanParameters.HighPassEnabled),
				new GenericRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, p => Localization.Packages.Vm600.FrequencySpanParameters.HighPassTransitionSlopeNotInRangeMessage, p => p.FrequencySpanParameters.HighPassTransitionBandwidthSlope, ValidateTransitionBandwidthSlope, p => p.FrequencySpanParameters.HighPassEnabled),

				new IsNotNullValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, p => p.FrequencySpanParameters.HighPassCutOffFrequencyAttenuation, p => p.FrequencySpanParameters.HighPassEnabled),
				new AllowedValuesValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, p => p.FrequencySpanParameters.HighPassCutOffFrequencyAttenuation, p => Mpc4g2BandFiltering.PossibleCutOffFrequencyAttenuation, 
																														null, p => p.FrequencySpanParameters.HighPassEnabled),

				new GenericRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, p => Localization.Packages.Vm600.FrequencySpanParameters.LowPassCutOffNotInRangeMessage, p => p.FrequencySpanParameters.LowPassCutOffFrequency, ValidateLowPassCutoffFrequencyRange, p => p.FrequencySpanParameters.LowPassEnabled),
				new GenericRule<T, int>(ValidationResultLevel.ActivationError, GenerateHighLowPassRatioErrorMessage, p => ((IProtectionFrequencySpanParametersOwner)p.FrequencySpanParameters.Parent).MaxIntegrationCount, ValidateHighPassLowPassRatio, 
										p => p.FrequencySpanParameters.HighPassEnabled),

				new GenericRule<T, bool>(ValidationResultLevel.ActivationError, p => Localization.Packages.Vm600.ProcessingBlocks.HighpassShouldBeEnabledIfMoreThanOneIntegration, p => p.FrequencySpanParameters.HighPassEnabled, (_, value) => value,
					 p => p.MaxIntegrationCount > 0),
				
				new IsNotNullValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, p => p.FrequencySpanParameters.LowPassTransitionBandwidthSlope, p => p.FrequencySpanParameters.LowPassEnabled),
				new GenericRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, p => Localization.Packages.Vm600.FrequencySpanParameters.LowPassTransitionSlopeNotInRangeMessage, p => p.FrequencySpanParameters.LowPassTransitionBandwidthSlope, ValidateTransitionBandwidthSlope, p => p.FrequencySpanParameters.LowPassEnabled),

				new IsNotNullValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, p => p.FrequencySpanParameters.LowPassCutOffFrequencyAttenuation, p => p.FrequencySpanParameters.LowPassEnabled),
				new AllowedValuesValidationRule <T, PhysicalValue>(ValidationResultLevel.ActivationError, p => p.FrequencySpanParameters.LowPassCutOffFrequencyAttenuation, p => Mpc4g2BandFiltering.PossibleCutOffFrequencyAttenuation,
															null, p => p.FrequencySpanParameters.LowPassEnabled),

				new GenericRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, p => Localization.Packages.Vm600.FrequencySpanParameters.NotchNotInRange, p => p.FrequencySpanParameters.NotchFilterFrequency, ValidateNotchRange,
				                                  p => (p.FrequencySpanParameters.NotchFilterFrequency != null) && p.FrequencySpanParameters.LowPassEnabled && p.FrequencySpanParameters.HighPassEnabled),

				new EqualsValidationRule<T, bool>(ValidationResultLevel.ActivationError, p => p.FrequencySpanParameters.LowPassEnabled, p => true, 
												  p => Localization.Packages.Vm600.FrequencySpanParameters.LowPassFilterNotEnabledWhenHighPassBelowLimit, 
												  p => p.FrequencySpanParameters.LowPassFilterMandatoryAccordingToHighPassFilterSettings)
			};
		}

		/// <summary>
		/// Checks that the low-pass cut-off lies between the upper and lower limits exposed by the
		/// frequency-span parameters.
		/// </summary>
		private static bool ValidateLowPassCutoffFrequencyRange(IProtectionFrequencySpanParametersOwner protectionFrequencySpanParametersOwner, PhysicalValue physicalValue)
		{
			// A fresh attribute instance is created on each call, and only its IsValid overload
			// with explicit bounds is used.
			var propertyIsInRangeAttribute = new PhysicalValueIsInRangeValidationAttribute();

            // The value is read from the owner's LowPassCutOffFrequency, which is the same
            // property the rule selects. The upper limit is passed before the lower one, and both
            // flags are true, matching the slope check.
            var validationResult = propertyIsInRangeAttribute.IsValid(protectionFrequencySpanParametersOwner.FrequencySpanParameters.LowPassCutOffFrequency,
                                                                      protectionFrequencySpanParametersOwner.FrequencySpanParameters.LowPassCutoffFrequencyUpperLimit,
                                                                      protectionFrequencySpanParametersOwner.FrequencySpanParameters.LowPassCutoffFrequencyLowerLimit,
                                                                      true, true);
            // ValidationResult.Success is null, so Equals yields true only when IsValid returned
            // no result object; any returned result counts as failure.
            return Equals(validationResult, ValidationResult.Success);
        }

		/// <summary>
		/// Shared by the high-pass and low-pass slope rules. The value to check arrives as
		/// physicalValue, and both filters are held to the same TransitionBandwidthSlope limits.
		/// </summary>
		private static bool ValidateTransitionBandwidthSlope(IProtectionFrequencySpanParametersOwner protectionFrequencySpanParametersOwner, PhysicalValue physicalValue)
		{
			// Same range-attribute pattern as the low-pass cut-off check above.
			var propertyIsInRangeAttribute = new PhysicalValueIsInRangeValidationAttribute();

			// The bounds come from the owner's parameters rather than constants, so the allowed
			// slope range follows whatever those properties return.
			var validationResult = propertyIsInRangeAttribute.IsValid(physicalValue,
																	  protectionFrequencySpanParametersOwner.FrequencySpanParameters.TransitionBandwidthSlopeUpperLimit, 
																	  protectionFrequencySpanParametersOwner.FrequencySpanParameters.TransitionBandwidthSlopeLowerLimit, 
																	  true, true);
            // Same null-Success comparison: true only when IsValid returned no result.
            return Equals(validationResult, ValidationResult.Success);
        }

		/// <summary>
		/// integrationCount is the parent owner's MaxIntegrationCount, selected by the rule. The
		/// high-pass cut-off is compared with the low-pass value using the trigger ratio and
		/// separate ratios for double integration, single integration and frequencies below 3 Hz.
		/// </summary>
		private static bool ValidateHighPassLowPassRatio(IProtectionFrequencySpanParametersOwner protectionFrequencySpanParametersOwner, int integrationCount)
		{
			// With the low-pass filter off, the 20000 Hz default stands in as the low-pass bound.
			// For example, a disabled low-pass filter makes the check compare the high-pass
			// cut-off against 20000 Hz.
			var lowPassCutOffFrequency = protectionFrequencySpanParametersOwner.FrequencySpanParameters.LowPassEnabled
											 ? protectionFrequencySpanParametersOwner.FrequencySpanParameters.LowPassCutOffFrequency 
											 : protectionFrequencySpanParametersOwner.FrequencySpanParameters.DefaultLowPassFrequencyWhenDisabled;

			// A static call; every ratio passed in is a property of the current parameters, so the
			// rule's outcome depends only on this instance and the integration count.
			var ratioValidationResult = HighLowCutOffFrequencyRatioValidationAttribute.IsValid(protectionFrequencySpanParametersOwner.FrequencySpanParameters.HighPassCutOffFrequency, 
																								 lowPassCutOffFrequency, 
																								 protectionFrequencySpanParametersOwner.FrequencySpanParameters.HighPassCutOffFrequencyTriggerRatio, 
																								 integrationCount, 
																								 protectionFrequencySpanParametersOwner.FrequencySpanParameters.DoubleIntegrationRatio,
                                                                                                 protectionFrequencySpanParametersOwner.FrequencySpanParameters.SimpleIntegrationRatio,
                                                                                                 protectionFrequencySpanParametersOwner.FrequencySpanParameters.LowerThanThreeHzRatio);

            // Passes only when the static check returns ValidationResult.Success, which is null.
            return Equals(ratioValidationResult, ValidationResult.Success);
        }

		/// <summary>
		/// Runs only when a notch frequency is set and both filters are enabled, so both cut-off
		/// bounds are present.
		/// </summary>
		private static bool ValidateNotchRange(IProtectionFrequencySpanParametersOwner protectionFrequencySpanParametersOwner, PhysicalValue physicalValue)
		{
			// Same range-attribute pattern as the other range checks, but with different bounds
			// and flags.
			var propertyIsInRangeAttribute = new PhysicalValueIsInRangeValidationAttribute();

			// The low-pass cut-off is the upper bound and the high-pass cut-off the lower bound,
			// so the notch must lie between the two filters. The flags are false, false where the
			// filter checks pass true, true.
			var validationResult = propertyIsInRangeAttribute.IsValid(physicalValue,
			                                                          protectionFrequencySpanParametersOwner.FrequencySpanParameters.LowPassCutOffFrequency,
			                                                          protectionFrequencySpanParametersOwner.FrequencySpanParameters.HighPassCutOffFrequency, 
																	  false, false);
            // True only when IsValid returned ValidationResult.Success.
            return Equals(validationResult, ValidationResult.Success);
        }

		/// <summary>
		/// Builds the ratio rule's message. The empty string is returned when the parameters pass,
		/// and the helper's message otherwise. It reads MaxIntegrationCount from the owner passed
		/// in, whereas the rule's value comes from the FrequencySpanParameters' parent.
		/// </summary>
		private static string GenerateHighLowPassRatioErrorMessage(IProtectionFrequencySpanParametersOwner protectionFrequencySpanParametersOwner)
		{
			// Receives the computed ratio, which this method does not use.
			float _;
			// Set by TryGetRatioAndErrorMessage and returned only when that call reports the
			// parameters as invalid.
			string errorMessage;

			// Unlike the ratio check, no low-pass frequency is passed here; only the high-pass
			// cut-off, the trigger ratio, the integration count and the three ratios are used.
			var hasValidParameters = 
				HighLowCutOffFrequencyRatioValidationAttribute.TryGetRatioAndErrorMessage(protectionFrequencySpanParametersOwner.FrequencySpanParameters.HighPassCutOffFrequency, 
			                                                                         protectionFrequencySpanParametersOwner.FrequencySpanParameters.HighPassCutOffFrequencyTriggerRatio,
			                                                                         protectionFrequencySpanParametersOwner.MaxIntegrationCount,
																					 protectionFrequencySpanParametersOwner.FrequencySpanParameters.DoubleIntegrationRatio,
																					 protectionFrequencySpanParametersOwner.FrequencySpanParameters.SimpleIntegrationRatio,
                                                                                     protectionFrequencySpanParametersOwner.FrequencySpanParameters.LowerThanThreeHzRatio,
																					 out _, out errorMessage);

			// An empty string means no message is shown for parameters the helper accepts.
			return hasValidParameters ? string.Empty : errorMessage;
		}
	}
}
