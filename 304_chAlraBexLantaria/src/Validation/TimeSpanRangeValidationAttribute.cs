/*
 * Checks a TimeSpan property against Duration bounds, each converted to TimeSpan. The value's
 * absolute length is compared, so a negative span is measured by its magnitude.
 */
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Validation;

[AttributeUsage(AttributeTargets.Property)]
public class TimeSpanRangeValidationAttribute : ValidationAttribute
{
    private readonly Duration _minDuration;
    private readonly Duration _maxDuration;

    public override bool RequiresValidationContext { get; } = true;

    public TimeSpanRangeValidationAttribute(float minValue, DurationUnit minUnit, float maxValue, DurationUnit maxUnit)
    {
        _minDuration = new Duration(minValue, minUnit);
        _maxDuration = new Duration(maxValue, maxUnit);
    }

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        TimeSpan correctlyTypedValue;

        if (value is TimeSpan timeSpan)
            correctlyTypedValue = timeSpan;
        else
            return new ValidationResult($"Value is not of type {typeof(TimeSpan)}, cannot cast!");

        // A span of minus 5 seconds counts as 5 seconds here, so it passes a 1-second minimum.
        if (correctlyTypedValue.Duration().CompareTo((TimeSpan)_minDuration) < 0)
        {
            return new ValidationResult(string.Format(Localization.Common.ValidationAttributes.DurationMustBeGreaterThan, _minDuration.ToLocalizedString()));
        }

        // The upper check runs only while _maxDuration.Value is below TimeSpan.MaxValue.Ticks; a
        // maximum at or beyond that count rejects nothing.
        if (_maxDuration.Value < TimeSpan.MaxValue.Ticks)
        {
            if (correctlyTypedValue.Duration().CompareTo((TimeSpan)_maxDuration) > 0)
            {
                return new ValidationResult(string.Format(Localization.Common.ValidationAttributes.DurationMustBeLessThan, _maxDuration.ToLocalizedString()));
            }
        }

        return ValidationResult.Success;
    }
}
