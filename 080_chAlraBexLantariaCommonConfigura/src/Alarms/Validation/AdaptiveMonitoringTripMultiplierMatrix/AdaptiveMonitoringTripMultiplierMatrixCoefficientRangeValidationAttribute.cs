/*
 * Checks that every coefficient in a trip multiplier matrix lies within the matrix's single
 * minimum and maximum, bounds included. Rows are flattened with SelectMany, so every cell of every
 * row is checked in row order. The first coefficient out of range returns a failure that carries
 * the range. The attribute override casts the validated value and delegates to it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms.Validation.AdaptiveMonitoringTripMultiplierMatrix
{
    public class AdaptiveMonitoringTripMultiplierMatrixCoefficientRangeValidationAttribute : ValidationAttribute {

        public static ValidationResult IsValid(IAdaptiveMonitoringTripMultiplierMatrix adaptiveMonitoringTripMultiplierMatrix) {
            if (adaptiveMonitoringTripMultiplierMatrix == null) {
                throw new ArgumentNullException(nameof(adaptiveMonitoringTripMultiplierMatrix));
            }

            // testing X/Y coefficents
            // all coefficients are equal unit (just a percent value) and so can be checked in a common way
            foreach (var coefficientInfo in adaptiveMonitoringTripMultiplierMatrix.MultipliersMatrix
                                                    .SelectMany(row => row.CoefficientsInfo)) {
                // One range applies to all cells. For example, with min 0 and max 200, a value of
                // 200 passes and 250 fails. A matrix with no rows or no cells passes.
                if (coefficientInfo.Coefficient < adaptiveMonitoringTripMultiplierMatrix.CoefficientMinValue ||
                    coefficientInfo.Coefficient > adaptiveMonitoringTripMultiplierMatrix.CoefficientMaxValue) {
                    return new ValidationResult(
                        string.Format(Localization.Packages.Common.Alarms.AdaptiveMonitoringCoefficentRange,
                            adaptiveMonitoringTripMultiplierMatrix.CoefficientMinValue,
                            adaptiveMonitoringTripMultiplierMatrix.CoefficientMaxValue));
                }
            }

            return ValidationResult.Success;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext) {
            var val = value as IAdaptiveMonitoringTripMultiplierMatrix;

            if (val == null) {
                // A null value, or a value not implementing
                // IAdaptiveMonitoringTripMultiplierMatrix, yields a failure result instead of an
                // exception.
                return new ValidationResult($"Tested value is not of type {typeof(IAdaptiveMonitoringTripMultiplierMatrix)}");
            }

            return IsValid(val);
        }
    }
}
