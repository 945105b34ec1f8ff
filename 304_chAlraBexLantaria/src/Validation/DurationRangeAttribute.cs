/*
 * Rejects a Duration outside an inclusive range. Each bound is built once from its own value and
 * unit, so the minimum and maximum may use different units, and comparison goes through
 * Duration.CompareTo. Values that are not a Duration, including null, fall to the default branch
 * and fail with a type message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Validation
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DurationRangeAttribute : ValidationAttribute
    {
        private readonly Duration _minDuration;
        private readonly Duration _maxDuration;

        public override bool RequiresValidationContext { get; } = true;

        public DurationRangeAttribute(float minValue, DurationUnit minUnit, float maxValue, DurationUnit maxUnit)
        {
            _minDuration = new Duration(minValue, minUnit);
            _maxDuration = new Duration(maxValue, maxUnit);
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            Duration duration;
            switch (value)
            {
                case Duration d:
                    duration = d;
                    break;
                default:
                    return new ValidationResult(
                        string.Format("Value must be of type {0}",
                            typeof(Duration)));
            }

            // Only a value strictly below the minimum or strictly above the maximum fails, so both
            // bounds themselves are accepted. The message shows the violated bound in localized
            // form.
            if (duration.CompareTo(_minDuration) < 0)
            {
                return new ValidationResult(string.Format(Localization.Common.ValidationAttributes.DurationMustBeGreaterThan,
                    _minDuration.ToLocalizedString()));
            }

            if (duration.CompareTo(_maxDuration) > 0)
            {
                return new ValidationResult(string.Format(Localization.Common.ValidationAttributes.DurationMustBeLessThan,
                    _maxDuration.ToLocalizedString()));
            }

            return ValidationResult.Success;
        }
    }
}
