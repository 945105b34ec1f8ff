/*
 * Checks the X and Y limit sequences of a trip multiplier matrix independently. Within each
 * sequence all limits must share one unit group and rise strictly in their stored order. Each
 * sequence is walked while keeping the previous entry, and the first violation returns a failure.
 * The attribute override casts the validated value and delegates to it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms.Validation
{
    public class AdaptiveMonitoringTripMultiplierMatrixAlarmLimitLevelsValidationAttribute : ValidationAttribute
    {

        public static ValidationResult IsValid(IAdaptiveMonitoringTripMultiplierMatrix adaptiveMonitoringTripMultiplierMatrix)
        {
            if (adaptiveMonitoringTripMultiplierMatrix == null)
            {
                throw new ArgumentNullException(nameof(adaptiveMonitoringTripMultiplierMatrix));
            }

            // Holds the last accepted entry of the sequence being walked. Null marks the start of
            // a sequence, where the first entry is taken without any comparison.
            IAdaptiveMonitoringTripMultiplierMatrixLimitInfo previousLimitInfo = null;

            // test X Limits
            foreach (IAdaptiveMonitoringTripMultiplierMatrixLimitInfo x in adaptiveMonitoringTripMultiplierMatrix.XLimitsInfo)
            {
                if (previousLimitInfo == null)
                {
                    previousLimitInfo = x;
                }
                else
                {
                    // limits are of different units
                    if (!previousLimitInfo.Limit.Unit.UnitsGroup.Equals(x.Limit.Unit.UnitsGroup))
                    {
                        // The unit group is checked before the magnitude, so limits in unrelated
                        // units are never compared with >=.
                        return new ValidationResult(
                            Localization.Packages.Common.Alarms.AdaptiveMonitoringTripMultiplierMatrixAlarmLimitsSameUnitGroup);
                    }

                    // given limit is not bigger than previous one
                    if (previousLimitInfo.Limit >= x.Limit)
                    {
                        // A strict rise is required: in the sequence 10, 20, 20 the second 20
                        // fails, and 20 followed by 10 also fails. The sequence is not sorted
                        // first, so its stored order decides the result.
                        return new ValidationResult(
                            Localization.Packages.Common.Alarms.AdaptiveMonitoringTripMultiplierMatrixAlarmLimitsContinuous);
                    }

                    previousLimitInfo = x;
                }
            }

            // Reset so that the first Y entry is not compared against the last X entry.
            previousLimitInfo = null;

            // test y Limits
            foreach (IAdaptiveMonitoringTripMultiplierMatrixLimitInfo y in adaptiveMonitoringTripMultiplierMatrix.YLimitsInfo) {
                if (previousLimitInfo == null) {
                    previousLimitInfo = y;
                } else {
                    // limits are of different units
                    if (!previousLimitInfo.Limit.Unit.UnitsGroup.Equals(y.Limit.Unit.UnitsGroup)) {
                        return new ValidationResult(
                            Localization.Packages.Common.Alarms.AdaptiveMonitoringTripMultiplierMatrixAlarmLimitsSameUnitGroup);
                    }

                    // given limit is not bigger than previous one
                    if (previousLimitInfo.Limit >= y.Limit) {
                        // The Y sequence follows the same rule: a limit equal to or below its
                        // predecessor fails.
                        return new ValidationResult(
                            Localization.Packages.Common.Alarms.AdaptiveMonitoringTripMultiplierMatrixAlarmLimitsContinuous);
                    }

                    previousLimitInfo = y;
                }
            }

            // Sequences that are empty or hold a single entry pass, since there is no pair to
            // compare.
            return ValidationResult.Success;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var val = value as IAdaptiveMonitoringTripMultiplierMatrix;

            if (val == null)
            {
                // The message uses nameof(value), so it names the parameter "value" rather than
                // the property being validated.
                return new ValidationResult($"{nameof(value)} is not of type {typeof(IAdaptiveMonitoringTripMultiplierMatrix)}");
            }

            return IsValid(val);
        }
    }
}
