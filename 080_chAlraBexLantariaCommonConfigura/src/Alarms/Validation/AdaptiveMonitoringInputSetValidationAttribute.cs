/*
 * Checks a fixed-limit alarm that supports adaptive monitoring: while adaptive monitoring is
 * enabled, its input must be set and active. The attribute override ignores the value being
 * validated. Instead it reads the alarm by reflection from a named property on the object under
 * validation and passes it to the instance check.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms.Validation {
    public class AdaptiveMonitoringInputSetValidationAttribute : ValidationAttribute {
        /// <summary>
        /// Name of a property on the validated object's type. It is resolved with
        /// Type.GetProperty(string), so only a public property is found.
        /// </summary>
        private readonly string _fixedLimitAlarmPropertyNameToCheck;

        public AdaptiveMonitoringInputSetValidationAttribute(string fixedLimitAlarmPropertyNameToCheck) {
            _fixedLimitAlarmPropertyNameToCheck = fixedLimitAlarmPropertyNameToCheck;
        }

        public ValidationResult IsValid(IAdaptiveMonitoringFixedLimitAlarm adaptiveMonitoringFixedLimitAlarm) {
            
            if (adaptiveMonitoringFixedLimitAlarm == null) {
                throw new ArgumentNullException("adaptiveMonitoringFixedLimitAlarm");
            }

            // With adaptive monitoring disabled no input is required, so a missing or inactive
            // input passes.
            if (!adaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringDisabled) {
                if (adaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringInput == null) {
                    return new ValidationResult(Localization.Packages.Common.Alarms.AdaptiveMonitoringInputNotSet);
                }

                // This runs after the null check, so IsActive is never read on a missing input.
                if (!adaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringInput.IsActive) {
                    return new ValidationResult(Localization.Packages.Common.Alarms.AdaptiveMonitoringInputNotEnabled);
                }
            }

            return ValidationResult.Success;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext) {

            var fixedLimitAlarmProperty = validationContext.ObjectType.GetProperty(_fixedLimitAlarmPropertyNameToCheck);
            // An unknown property name leaves fixedLimitAlarmProperty null, and the
            // null-conditional then yields null. The case ends in a failure result instead of an
            // exception.
            var testee = fixedLimitAlarmProperty?.GetValue(validationContext.ObjectInstance, null) as IAdaptiveMonitoringFixedLimitAlarm;
            
            // Also reached when the property exists but holds null or an object not implementing
            // IAdaptiveMonitoringFixedLimitAlarm.
            if (testee == null) {
                return new ValidationResult($"Tested property {_fixedLimitAlarmPropertyNameToCheck} is not accessible or is not of IAdaptiveMonitoringFixedLimitAlarm type");
            }

            return IsValid(testee);
        }
    }
}
