/*
 * Validates that a property lies between two other properties of the same object, each bound
 * inclusive or exclusive, and reuses CompareValues from its base for both checks. The upper bound
 * is checked first and the lower bound only when that passes, so at most one error is reported.
 */
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Validation;

public class PropertyIsInRangeValidationAttribute : ComparePropertiesValidationAttribute
{
    private readonly string _upperValueProperty;
    private readonly string _lowerValueProperty;
    private readonly bool _includeUpperValue;
    private readonly bool _includeLowerValue;
    private readonly string _isApplicableProperty;

    public PropertyIsInRangeValidationAttribute(string upperValueProperty, string lowerValueProperty, bool includeUpperValue, bool includeLowerValue, string isApplicableProperty)
    {
        _upperValueProperty = upperValueProperty;
        _lowerValueProperty = lowerValueProperty;
        _includeUpperValue = includeUpperValue;
        _includeLowerValue = includeLowerValue;
        _isApplicableProperty = isApplicableProperty;
    }

    protected PropertyIsInRangeValidationAttribute()
    { }

    /// <summary>
    /// Maps the include flags to comparison types: a value of 10 with an upper bound of 10 passes
    /// with LessOrEquals but fails with Less. Being public, it can be called without a
    /// ValidationContext.
    /// </summary>
    public ValidationResult? IsValid(IComparable comparableValue, IComparable upperValue, IComparable lowerValue, bool includeUpperValue, bool includeLowerValue)
    {
        var result = CompareValues(comparableValue, upperValue, includeUpperValue ? ValueComparisonType.LessOrEquals : ValueComparisonType.Less);
        if (ValidationResult.Success == result)
            result = CompareValues(comparableValue, lowerValue, includeLowerValue ? ValueComparisonType.GreaterOrEquals : ValueComparisonType.Greater);
        return result;
    }

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // Same applicability rule as the base: an empty name means always check; otherwise the
        // named property must be true.
        if (string.IsNullOrEmpty(_isApplicableProperty) || GetPropertyValue<bool>(validationContext, _isApplicableProperty))
        {
            var comparableValue = (IComparable)value!;
            var upperValue = GetPropertyValue<IComparable>(validationContext, _upperValueProperty);
            var lowerValue = GetPropertyValue<IComparable>(validationContext, _lowerValueProperty);
            return IsValid(comparableValue, upperValue, lowerValue, _includeUpperValue, _includeLowerValue);
        }

        return ValidationResult.Success;
    }
}
