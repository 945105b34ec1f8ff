/*
 * Validates a PhysicalValueRange: either both limits are NaN, or both are set with the minimum
 * strictly below the maximum. Null passes only when the attribute was built as optional.
 */
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Validation;

[AttributeUsage(AttributeTargets.Property)]
public class PhysicalValueRangeAttribute : ValidationAttribute
{
    private readonly bool _optional;

    public override bool RequiresValidationContext { get; } = true;

    public PhysicalValueRangeAttribute()
    {
    }

    public PhysicalValueRangeAttribute(bool optional)
    {
        _optional = optional;
    }

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // Without optional, null falls through to the type check and fails there.
        if (_optional && value == null)
            return ValidationResult.Success;

        if (value is not PhysicalValueRange range)
        {
            return new ValidationResult("Value is not of type PhysicalValueRange");
        }

        // A minimum of 0 with a NaN maximum fails here. Both NaN pass this check and the next,
        // since NaN comparisons are false. Equal limits such as 5 and 5 pass here but fail below.
        if (float.IsNaN(range.MinimumValue) ^ float.IsNaN(range.MaximumValue)) //in case one of the properties has a value and the other one is unset
        {
            return new ValidationResult(Localization.Common.ValidationAttributes.PhysicalValueRangeNotFullySet);
        }

        if (range.MinimumValue >= range.MaximumValue)
        {
            return new ValidationResult(Localization.Common.ValidationAttributes.PhysicalValueRangeInvalid);
        }

        return ValidationResult.Success;
    }
}
