/*
 * Requires an adaptive monitoring limit collection to hold at least one entry. The static overload
 * does the count check, and the attribute override casts the validated value and delegates to it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms.Validation {
    public class AdaptiveMonitoringMinNumberOfLimitsValidationAttribute : ValidationAttribute {

        public static ValidationResult IsValid(LantariaObservableCollection<IAdaptiveMonitoringLimit> collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            // Only the count matters here. The entries are not inspected, so a single entry with
            // unset bounds still passes this check.
            if (collection.Count < 1)
            {
                return new ValidationResult(string.Format(Localization.Packages.Common.Alarms.AdaptiveMonitoringMinimalNumberOfBand));
            }

            return ValidationResult.Success;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var val = value as LantariaObservableCollection<IAdaptiveMonitoringLimit>;

            if (val == null) {
                // A null value, or a value of another type, yields a failure result rather than an
                // exception.
                return new ValidationResult($"Tested value is not of type {typeof(LantariaObservableCollection<IAdaptiveMonitoringLimit>)}");
            }

            return IsValid(val);       
        }
    }
}
