/*
 * Checks that a trip multiplier matrix has its Y adaptive monitoring input set and active,
 * mirroring the X-input check. The attribute override ignores the validated value. It reads the
 * matrix by reflection from the public property named in the constructor, on the object under
 * validation, and hands it to the instance check.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms.Validation.AdaptiveMonitoringTripMultiplierMatrix
{
    public class YAdaptiveMonitoringTripMultiplierMatrixInputSetValidationAttribute : ValidationAttribute
    {
        /// <summary>
        /// Name of the public property that holds the matrix. It is looked up on
        /// validationContext.ObjectType each time validation runs.
        /// </summary>
        private readonly string _adaptiveMonitoringTripMultiplierMatrixViewModelPropertyNameToCheck;

        public YAdaptiveMonitoringTripMultiplierMatrixInputSetValidationAttribute(string adaptiveMonitoringTripMultiplierMatrixViewModelPropertyNameToCheck)
        {
            _adaptiveMonitoringTripMultiplierMatrixViewModelPropertyNameToCheck = adaptiveMonitoringTripMultiplierMatrixViewModelPropertyNameToCheck;
        }

        public ValidationResult IsValid(IAdaptiveMonitoringTripMultiplierMatrix adaptiveMonitoringTripMultiplierMatrix)
        {
            if (adaptiveMonitoringTripMultiplierMatrix == null)
            {
                throw new ArgumentNullException(nameof(adaptiveMonitoringTripMultiplierMatrix));
            }

            // Missing and inactive inputs produce different messages. The missing case is tested
            // first so that IsActive is never read on null.
            if (adaptiveMonitoringTripMultiplierMatrix.YAdaptiveMonitoringInput == null)
            {
                return new ValidationResult(Localization.Packages.Common.Alarms.YAdaptiveMonitoringInputNotSet);
            }

            if (!adaptiveMonitoringTripMultiplierMatrix.YAdaptiveMonitoringInput.IsActive)
            {
                return new ValidationResult(Localization.Packages.Common.Alarms.YAdaptiveMonitoringInputNotEnabled);
            }

            return ValidationResult.Success;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Despite its name, this local holds the PropertyInfo, and it is null when no public
            // property has that name.
            var adaptiveMonitoringTripMultiplierMatrixViewModelPropertyNameToCheck =
                validationContext.ObjectType.GetProperty(_adaptiveMonitoringTripMultiplierMatrixViewModelPropertyNameToCheck);

            var testee =
                adaptiveMonitoringTripMultiplierMatrixViewModelPropertyNameToCheck?.GetValue(validationContext.ObjectInstance, null) as IAdaptiveMonitoringTripMultiplierMatrix;

            // Covers an unknown property, a null property value and a value of the wrong type, all
            // with one failure message.
            if (testee == null)
            {
                return new ValidationResult($"Tested property {_adaptiveMonitoringTripMultiplierMatrixViewModelPropertyNameToCheck} is not accessible or is not of IAdaptiveMonitoringTripMultiplierMatrix type");
            }

            return IsValid(testee);
        }
    }
}
