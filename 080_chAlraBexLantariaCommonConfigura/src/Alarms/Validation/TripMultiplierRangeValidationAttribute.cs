/*
 * Checks that an alarm's trip multiplier lies within the alarm's own minimum and maximum, bounds
 * included, unless the trip multiplier is disabled. The attribute override ignores the validated
 * value. It reads the alarm by reflection from the public property named in the constructor, on
 * the object under validation, and passes it to the instance check.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms.Validation {
    public class TripMultiplierRangeValidationAttribute : ValidationAttribute {
        /// <summary>
        /// Name of a public property on the validated object's type, resolved with GetProperty each
        /// time validation runs.
        /// </summary>
        private readonly string _fixedLimitAlarmPropertyNameToCheck;

        public TripMultiplierRangeValidationAttribute(string fixedLimitAlarmPropertyNameToCheck) {
            _fixedLimitAlarmPropertyNameToCheck = fixedLimitAlarmPropertyNameToCheck;
        }

        public ValidationResult IsValid(ITripMultiplierFixedLimitAlarm alarm) {
            if (alarm == null) {
                throw new ArgumentNullException("adaptiveMonitoringFixedLimitAlarm");
            }

            // With the trip multiplier disabled, any value passes, even one outside the range.
            if (!alarm.TripMultiplierDisabled) {
                // For example, with min 1 and max 10, the values 1 and 10 pass, while 0.5 fails
                // with a message showing 1 and 10.
                if (alarm.TripMultiplier < alarm.TripMultiplierMinValue || alarm.TripMultiplier > alarm.TripMultiplierMaxValue) {
                    return new ValidationResult(string.Format(Localization.Packages.Common.Alarms.TripMultiplierOutOfRange, alarm.TripMultiplierMinValue, alarm.TripMultiplierMaxValue));
                }
            }

            return ValidationResult.Success;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext) {
            var fixedLimitAlarmProperty = validationContext.ObjectType.GetProperty(_fixedLimitAlarmPropertyNameToCheck);
            // An unknown property name gives a null PropertyInfo, and the null-conditional turns
            // it into a null testee. A property holding a value of another type also gives null.
            var testee = fixedLimitAlarmProperty?.GetValue(validationContext.ObjectInstance, null) as ITripMultiplierFixedLimitAlarm;

            if (testee == null) {
                return new ValidationResult($"Tested property {_fixedLimitAlarmPropertyNameToCheck} is not accessible or is not of ITripMultiplierFixedLimitAlarm type");
            }

            return IsValid(testee);
        }
    }
}
