/*
 * Checks that the ratio of low-pass to high-pass cut-off frequency, both converted to reference
 * units, stays within a limit chosen by the integration count and by whether the high-pass cut-off
 * lies below a trigger value. TryGetRatioAndErrorMessage picks the limit and builds the message.
 * The static IsValid compares the actual ratio against that limit. The attribute override gathers
 * all inputs from the owning FrequencySpanParameters.
 */
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Common.Configuration;
using Vm600Resources = ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan.Validation
{
    public class HighLowCutOffFrequencyRatioValidationAttribute : ValidationAttribute
    {
        public static ValidationResult IsValid(
            PhysicalValue highPassCutOffFrequencyPhysicalValue, PhysicalValue lowPassCutOffFrequencyPhysicalValue,
            PhysicalValue triggerRatioPhysicalValue, int integrationCount, float doubleIntegrationRatio,
            float simpleIntegrationRatio, float lowerThanThreeHzRatio)
        {
            if (TryGetRatioAndErrorMessage(highPassCutOffFrequencyPhysicalValue, triggerRatioPhysicalValue, integrationCount,
                    doubleIntegrationRatio, simpleIntegrationRatio, lowerThanThreeHzRatio, out var ratioToUse, out var errorMessage))
            {
                return ValidationResult.Success;
            }

            // If either frequency is null, the quotient is null, the negated comparison below is
            // true, and the check fails. Example: a high pass of 2 and a low pass of 500 give 250,
            // which passes only if ratioToUse is at least 250.
            var actualRatio = lowPassCutOffFrequencyPhysicalValue?.ConvertToReference().Value
                              / highPassCutOffFrequencyPhysicalValue?.ConvertToReference().Value;
            var ratioNotRespected = !(actualRatio <= ratioToUse);
            if (ratioNotRespected)
            {
                return new ValidationResult(errorMessage);
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Returning true means no limit applies, with ratioToUse left at 0 and errorMessage null.
        /// Returning false means a limit was chosen and must still be compared by the caller.
        /// </summary>
        public static bool TryGetRatioAndErrorMessage(
            PhysicalValue highPassCutOffFrequencyPhysicalValue, PhysicalValue triggerRatioPhysicalValue,
            int integrationCount, float doubleIntegrationRatio, float simpleIntegrationRatio, float lowerThanThreeHzRatio, out float ratioToUse, out string errorMessage)
        {
            string integrationSuffix;
            errorMessage = null;
            ratioToUse = 0;
            // The order of the branches matters. Two integrations always use the double ratio. One
            // integration uses the simple ratio only when the high pass is at or above the
            // trigger. Any other count below the trigger uses the below-trigger ratio. Null
            // frequencies outside the first branch, or other counts at or above the trigger, apply
            // no limit.
            if (integrationCount == 2)
            {
                ratioToUse = doubleIntegrationRatio;
                integrationSuffix = Vm600Resources.FrequencySpanParameters.HpLpRatioNotRespectedDoubleIntegrationSuffix;
            }
            else if (integrationCount == 1 &&
                     highPassCutOffFrequencyPhysicalValue?.ConvertToReference().Value >= triggerRatioPhysicalValue?.ConvertToReference().Value)
            {
                ratioToUse = simpleIntegrationRatio;
                integrationSuffix = Vm600Resources.FrequencySpanParameters.HpLpRatioNotRespectedSimpleIntegrationSuffix;
            }
            else if (highPassCutOffFrequencyPhysicalValue?.ConvertToReference().Value < triggerRatioPhysicalValue?.ConvertToReference().Value)
            {
                ratioToUse = lowerThanThreeHzRatio;
                integrationSuffix = Vm600Resources.FrequencySpanParameters.HpLpRatioNotRespected3HzSuffix;
            }
            else
            {
                return true;
            }

            // The message embeds the chosen ratio and a suffix naming the case that selected it.
            errorMessage = string.Format(Vm600Resources.FrequencySpanParameters.HpLpRatioNotRespectedBase, ratioToUse, integrationSuffix);
            return false;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value is PhysicalValue physicalValue
                && validationContext.ObjectInstance is FrequencySpanParameters frequencySpanParameters)
            {
                if (frequencySpanParameters.HighPassEnabled)
                {
                    // When low pass is disabled, the default disabled frequency is used as the
                    // low-pass cut-off, so the ratio is still checked.
                    var lowPassPhysicalValue = frequencySpanParameters.LowPassEnabled
                        ? physicalValue
                        : frequencySpanParameters.DefaultLowPassFrequencyWhenDisabled;

                    return IsValid(
                        frequencySpanParameters.HighPassCutOffFrequency,
                        lowPassPhysicalValue,
                        frequencySpanParameters.HighPassCutOffFrequencyTriggerRatio,
                        frequencySpanParameters.IntegrationCount,
                        frequencySpanParameters.DoubleIntegrationRatio,
                        frequencySpanParameters.SimpleIntegrationRatio,
                        frequencySpanParameters.LowerThanThreeHzRatio);
                }

                return ValidationResult.Success;
            }

            // A wrong value type or owner type fails validation rather than throwing.
            return new ValidationResult("Can only be used with an attribute of type PhysicalValue");
        }
    }
}
