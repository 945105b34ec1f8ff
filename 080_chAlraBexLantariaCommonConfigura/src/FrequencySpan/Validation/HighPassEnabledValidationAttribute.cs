/*
 * Requires high pass to be enabled whenever one or more integrations are configured. The rule is
 * offered as static helpers and as an attribute on a bool property of FrequencySpanParameters,
 * which reads the integration count from the owning instance.
 */
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan.Validation
{
    public class HighPassEnabledValidationAttribute : ValidationAttribute
    {
        public static ValidationResult IsValid(bool highpassEnabled, int integrationCount)
        {
            if (TryGetRatioAndErrorMessage(highpassEnabled, integrationCount, out var errorMessage))
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(errorMessage);
        }

        public static bool TryGetRatioAndErrorMessage(bool highpassEnabled, int integrationCount, out string errorMessage)
        {
            errorMessage = null;
            // Example: a count of 1 with high pass off fails. A count of 0 passes whatever the
            // flag, and so does any negative count.
            if (integrationCount > 0 && !highpassEnabled)
            {
                errorMessage = ProcessingBlocks.HighpassShouldBeEnabledIfMoreThanOneIntegration;
                return false;
            }

            return true;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value is bool highpassEnabled
                && validationContext.ObjectInstance is FrequencySpanParameters frequencySpanParameters)
            {
                return IsValid(highpassEnabled, frequencySpanParameters.IntegrationCount);
            }

            // A non-bool value or an owner of another type fails with a fixed message instead of
            // throwing.
            return new ValidationResult("Can be used only with boolean attribute!");
        }
    }
}
