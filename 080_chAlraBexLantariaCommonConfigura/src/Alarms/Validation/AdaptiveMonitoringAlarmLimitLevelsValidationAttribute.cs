/*
 * Checks that every adaptive monitoring limit in a collection has both bounds set and a lower
 * bound strictly below its upper bound. The static overload does the check and can be called
 * directly. The attribute override only casts the validated value and delegates to it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms.Validation {
    public class AdaptiveMonitoringAlarmLimitLevelsValidationAttribute : ValidationAttribute {

        public static ValidationResult IsValid(LantariaObservableCollection<IAdaptiveMonitoringLimit> collection) {
            if (collection == null) {
                throw new ArgumentNullException("collection");
            }

            foreach (IAdaptiveMonitoringLimit adaptiveMonitoringAlarmLimit in collection) {
                // The check stops at the first failing entry. For example, lower 5 and upper 5
                // fails because equal bounds are rejected, and a missing bound fails as well. An
                // empty collection passes.
                if (adaptiveMonitoringAlarmLimit.LowerLimit == null || adaptiveMonitoringAlarmLimit.UpperLimit == null ||
                    adaptiveMonitoringAlarmLimit.LowerLimit.Value >= adaptiveMonitoringAlarmLimit.UpperLimit.Value) {
                    return new ValidationResult(string.Format(Localization.Packages.Common.Alarms.AdaptiveMonitoringAlarmLimitLowerLevelSmallThanUpper));
                }
            }

            return ValidationResult.Success;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext) {
            var val = value as LantariaObservableCollection<IAdaptiveMonitoringLimit>;

            if (val == null) {
                // A null value, or a value of any other type, produces a failure result rather
                // than an exception.
                return new ValidationResult($"Tested value is not of type {typeof(LantariaObservableCollection<IAdaptiveMonitoringLimit>)}");
            }

            return IsValid(val);
        }

    }
}
