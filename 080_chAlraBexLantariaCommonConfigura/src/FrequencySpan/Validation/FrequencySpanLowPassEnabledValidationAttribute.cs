/*
 * Validates a property of FrequencySpanParameters by requiring low pass to be enabled whenever the
 * owning instance reports it mandatory from its high-pass settings; the result depends only on
 * that owner, not on the property value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Vm600Resources = ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan.Validation
{
    [AttributeUsage(AttributeTargets.Property)]
    public class FrequencySpanLowPassEnabledValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Any owner of another type throws instead of returning a failed result.
            var frequencySpanParameters = validationContext.ObjectInstance as FrequencySpanParameters;
            if (frequencySpanParameters is null)
            {
                throw new ArgumentException("Should only be used on FrequencySpanParameters");
            }

            if (!frequencySpanParameters.LowPassFilterMandatoryAccordingToHighPassFilterSettings)
            {
                return ValidationResult.Success;
            }

            // This is reached only when low pass is mandatory, so a disabled low pass yields the
            // localized failure message.
            if (!frequencySpanParameters.LowPassEnabled)
            {
                return new ValidationResult(Vm600Resources.FrequencySpanParameters.LowPassFilterNotEnabledWhenHighPassBelowLimit);
            }

            return ValidationResult.Success;
        }
    }
}
