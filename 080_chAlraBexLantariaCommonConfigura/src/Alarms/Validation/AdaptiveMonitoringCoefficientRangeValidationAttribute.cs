/*
 * Checks that each adaptive monitoring limit's coefficient lies within that limit's own minimum
 * and maximum, bounds included. The failure message carries the range of the first offending
 * limit. The attribute override casts the validated value and delegates to the static check.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms.Validation {
    public class AdaptiveMonitoringCoefficientRangeValidationAttribute : ValidationAttribute {

        public static ValidationResult IsValid(LantariaObservableCollection<IAdaptiveMonitoringLimit> collection) {
            if (collection == null) {
                throw new ArgumentNullException("collection");
            }

            foreach (IAdaptiveMonitoringLimit adaptiveMonitoringAlarmLimit in collection) {
                // The bounds are inclusive and are read per limit. For example, with min 0 and max
                // 100, the values 0 and 100 pass and 100.5 fails. An empty collection passes.
                if (adaptiveMonitoringAlarmLimit.Coefficient < adaptiveMonitoringAlarmLimit.CoefficientMinValue || adaptiveMonitoringAlarmLimit.Coefficient > adaptiveMonitoringAlarmLimit.CoefficientMaxValue) {
                    return new ValidationResult(string.Format(Localization.Packages.Common.Alarms.AdaptiveMonitoringCoefficentRange, adaptiveMonitoringAlarmLimit.CoefficientMinValue, adaptiveMonitoringAlarmLimit.CoefficientMaxValue));
                }
            }

            return ValidationResult.Success;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext) {
            var val = value as LantariaObservableCollection<IAdaptiveMonitoringLimit>;

            if (val == null) {
                // A null value, or a value of the wrong type, is reported as a failure rather than
                // thrown.
                return new ValidationResult($"Tested value is not of type {typeof(LantariaObservableCollection<IAdaptiveMonitoringLimit>)}");
            }

            return IsValid(val);
        }

    }
}
