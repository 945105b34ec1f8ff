/*
 * Validation attribute that checks a physical value against configured bounds. It picks the
 * voltage bounds or the current bounds by the value's units group. The value is converted to volt
 * or ampere before comparing, so the bounds are in those base units. Any other units group throws
 * an exception rather than returning a validation error.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Validation
{
    public class VoltageAndAmpereRangeValidationAttribute : ValidationAttribute
    {
        private readonly double _voltMaxValueProperty;
        private readonly double _voltMinValueProperty;
        private readonly double _ampereMaxValueProperty;
        private readonly double _ampereMinValueProperty;

        /// <summary>
        /// The bounds are stored as given; nothing checks that each minimum lies below its maximum.
        /// </summary>
        public VoltageAndAmpereRangeValidationAttribute(
            double voltMinValueProperty,
            double voltMaxValueProperty,
            double ampereMinValueProperty,
            double ampereMaxValueProperty)
        {
            _voltMinValueProperty = voltMinValueProperty;
            _voltMaxValueProperty = voltMaxValueProperty;
            _ampereMinValueProperty = ampereMinValueProperty;
            _ampereMaxValueProperty = ampereMaxValueProperty;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // A null value, or a value of any other type, fails validation with a message instead
            // of throwing.
            var physicalValue = value as PhysicalValue;
            if (physicalValue == null)
            {
                return new ValidationResult("Validated object is not a physical value.");
            }

            if (physicalValue.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Voltage))
            {
                // The limits are inclusive: with bounds 0 and 10, a value equal to 10 V passes
                // while 10.5 V fails, and the message is formatted with the minimum first, then
                // the maximum.
                if (physicalValue.ConvertTo(SystemUnitsProvider.Units.Volt).Value > _voltMaxValueProperty ||
                    physicalValue.ConvertTo(SystemUnitsProvider.Units.Volt).Value < _voltMinValueProperty)
                {
                    return new ValidationResult(string.Format(Localization.Packages.Common.SensorChains
                        .SensorOkCheckLowerAndUpperVoltageLimitsErrorMessage, _voltMinValueProperty,
                        _voltMaxValueProperty));
                }

                return ValidationResult.Success;
            }

            if (physicalValue.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Current))
            {
                if (physicalValue.ConvertTo(SystemUnitsProvider.Units.Ampere).Value > _ampereMaxValueProperty ||
                    physicalValue.ConvertTo(SystemUnitsProvider.Units.Ampere).Value < _ampereMinValueProperty)
                {
                    return new ValidationResult(string.Format(Localization.Packages.Common.SensorChains
                        .SensorOkCheckLowerAndUpperLimitsAmpereErrorMessage, _ampereMinValueProperty,
                        _ampereMaxValueProperty));
                }

                return ValidationResult.Success;
            }

            // A value of any units group other than voltage or current throws here instead of
            // yielding a ValidationResult.
            throw new NotSupportedException();
        }
    }
}
