/*
 * Checks that a Duration property lies between a minimum and a maximum built from the attribute
 * arguments, with both bounds inclusive.
 */
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Validation;

[AttributeUsage(AttributeTargets.Property)]
public class DurationRangeValidationAttribute : ValidationAttribute
{
    private readonly Duration _minDuration;
    private readonly Duration _maxDuration;

    public override bool RequiresValidationContext { get; } = true;

    public DurationRangeValidationAttribute(float minValue, DurationUnit minUnit, float maxValue, DurationUnit maxUnit)
    {
        _minDuration = new Duration(minValue, minUnit);
        _maxDuration = new Duration(maxValue, maxUnit);
    }

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        Duration correctlyTypedValue;

        // Any value that is not a Duration, null included, fails with a message instead of
        // throwing.
        if (value is Duration duration)
            correctlyTypedValue = duration;
        else
            return new ValidationResult($"Value is not of type {typeof(Duration)}, cannot validate!");

        // Only values strictly outside a bound fail. With bounds 1 and 10 in the same unit, a
        // value of exactly 10 is accepted, because CompareTo returns 0.
        if (correctlyTypedValue.CompareTo(_minDuration) < 0)
        {
            return new ValidationResult(string.Format(Localization.Common.ValidationAttributes.DurationMustBeGreaterThan, _minDuration.ToLocalizedString()));
        }

        if (correctlyTypedValue.CompareTo(_maxDuration) > 0)
        {
            return new ValidationResult(string.Format(Localization.Common.ValidationAttributes.DurationMustBeLessThan, _maxDuration.ToLocalizedString()));
        }

        return ValidationResult.Success;
    }
}
