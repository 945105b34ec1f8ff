/*
 * Checks that adaptive monitoring limit bands do not overlap once they are sorted by their lower
 * limit. Each band must start at or after the previous band's upper limit. The static overload
 * walks the sorted bands in adjacent pairs. The attribute override casts the value and delegates
 * to it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms.Validation {
    public class AdaptiveMonitoringAlarmLimitsNotOverlappingValidationAttribute : ValidationAttribute {

        public static ValidationResult IsValid(LantariaObservableCollection<IAdaptiveMonitoringLimit> collection) {
            if (collection == null) {
                throw new ArgumentNullException("collection");
            }

            // Holds the band just before the current one in sorted order. Null means no band has
            // been seen yet.
            IAdaptiveMonitoringLimit previous = null;

            // Sorting comes first, so the order of bands in the collection does not affect the
            // result.
            foreach (IAdaptiveMonitoringLimit current in collection.OrderBy(l => l.LowerLimit)) {

                if (previous == null) {
                    previous = current;
                }
                else {

                    // Touching bands pass: a previous band of 0–10 followed by 10–20 is fine, but
                    // a band starting at 8 overlaps and fails. A pair is skipped when either
                    // compared bound is null.
                    if (current.LowerLimit != null && previous.UpperLimit != null && (current.LowerLimit.Value < previous.UpperLimit.Value)) {
                        return new ValidationResult(string.Format(Localization.Packages.Common.Alarms.AdaptiveMonitoringMultiplierBandsOverlapping));
                    }

                    // Only neighbours in sorted order are compared. This is enough because the
                    // bands are ordered by lower limit.
                    previous = current;
                }
            }

            return ValidationResult.Success;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext) {
            var val = value as LantariaObservableCollection<IAdaptiveMonitoringLimit>;

            if (val == null) {
                // A null value, or a value of another type, yields a failure result instead of a
                // thrown exception.
                return new ValidationResult($"Tested value is not of type {typeof(LantariaObservableCollection<IAdaptiveMonitoringLimit>)}");
            }

            return IsValid(val);
        }

    }
}
