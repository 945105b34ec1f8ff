/*
 * Validates a property by comparing its value with another property of the same object, read by
 * name through the validation context. IsValid can skip the check when a named boolean property is
 * false. Otherwise it passes both values to CompareValues, which first lets subclasses reject the
 * pair in OnComparing and then maps the CompareTo sign onto the chosen ValueComparisonType.
 * GetPropertyValue reads from a Bindable's own store when the name is defined there, and by
 * reflection otherwise.
 */
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Validation;

[AttributeUsage(AttributeTargets.Property)]
public class ComparePropertiesValidationAttribute : ValidationAttribute
{
    private readonly string _otherProperty;
    private readonly ValueComparisonType _comparisonType;
    private readonly string _isApplicableProperty;

    /// <summary>
    /// Makes the validator supply a ValidationContext, which IsValid needs to read the other
    /// properties.
    /// </summary>
    public override bool RequiresValidationContext { get; } = true;

    public ComparePropertiesValidationAttribute(string otherProperty, ValueComparisonType comparisonType, string isApplicableProperty)
    {
        _otherProperty = otherProperty;
        _comparisonType = comparisonType;
        _isApplicableProperty = isApplicableProperty;
    }

    /// <summary>
    /// Leaves all fields null; derived attributes that keep their own fields use it together with
    /// their own IsValid.
    /// </summary>
    protected ComparePropertiesValidationAttribute()
    { }

    /// <summary>
    /// Runs before CompareTo; any result other than Success stops the comparison and is returned
    /// unchanged.
    /// </summary>
    protected virtual ValidationResult? OnComparing(IComparable comparableValue, IComparable otherComparableValue)
    {
        return ValidationResult.Success;
    }

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // An empty _isApplicableProperty means the check always applies; otherwise the named
        // property must read as true.
        if (string.IsNullOrEmpty(_isApplicableProperty) || GetPropertyValue<bool>(validationContext, _isApplicableProperty))
        {
            // The cast is unchecked: a non-null value that is not IComparable throws
            // InvalidCastException here, while null passes through and fails in CompareValues.
            var comparableValue = (IComparable)value!;
            var otherComparableValue = GetPropertyValue<IComparable>(validationContext, _otherProperty);
            return CompareValues(comparableValue, otherComparableValue, _comparisonType);
        }

        return ValidationResult.Success;
    }

    protected ValidationResult? CompareValues(IComparable? comparableValue, IComparable? otherComparableValue, ValueComparisonType comparisonType)
    {
        // A null on either side is reported as a validation failure rather than thrown.
        if (comparableValue == null || otherComparableValue == null)
        {
            return new ValidationResult("The value and its comparison value need to define a unit.");
        }

        var result = OnComparing(comparableValue, otherComparableValue);
        // ValidationResult.Success is null, so this tests for any non-null result.
        if (result != ValidationResult.Success)
            return result;

        int compare;

        try
        {
            // CompareTo can throw for mismatched types; its message is folded into the validation
            // error instead of escaping.
            compare = comparableValue.CompareTo(otherComparableValue);
        }
        catch (Exception ex)
        {
            return new ValidationResult("The value and its comparison value are not compatible. " + ex.Message);
        }

        // The sign of compare decides the outcome. With Greater, a value of 5 against 5 gives 0
        // and fails because equality is excluded, while GreaterOrEquals accepts it.
        switch (comparisonType)
        {
        case ValueComparisonType.Greater:
            if (compare <= 0)
            {
                return new ValidationResult(string.Format(Localization.Common.ValidationAttributes.ComparePropertiesGreater, otherComparableValue));
            }

            break;
        case ValueComparisonType.GreaterOrEquals:
            if (compare < 0)
            {
                return new ValidationResult(string.Format(Localization.Common.ValidationAttributes.ComparePropertiesGreaterOrEquals, otherComparableValue));
            }

            break;
        case ValueComparisonType.Equals:
            if (compare != 0)
            {
                return new ValidationResult(string.Format(Localization.Common.ValidationAttributes.ComparePropertiesEquals, otherComparableValue));
            }

            break;
        case ValueComparisonType.LessOrEquals:
            if (compare > 0)
            {
                return new ValidationResult(string.Format(Localization.Common.ValidationAttributes.ComparePropertiesLessOrEquals, otherComparableValue));
            }

            break;
        case ValueComparisonType.Less:
            if (compare >= 0)
            {
                return new ValidationResult(string.Format(Localization.Common.ValidationAttributes.ComparePropertiesLess, otherComparableValue));
            }

            break;
        case ValueComparisonType.NotEquals:
            if (compare == 0)
            {
                return new ValidationResult(string.Format(Localization.Common.ValidationAttributes.ComparePropertiesNotEquals, otherComparableValue));
            }

            break;
        default:
            throw new ArgumentOutOfRangeException();
        }

        return ValidationResult.Success;
    }

    /// <summary>
    /// A Bindable that defines the name supplies the value. Otherwise reflection is used, so a
    /// property name not found makes the call throw, and a null value cast to a value type such as
    /// bool also throws.
    /// </summary>
    protected T GetPropertyValue<T>(ValidationContext validationContext, string property)
    {
        if (validationContext.ObjectInstance is Bindable bindable && bindable.IsDefined(property))
        {
            return bindable.GetValue<T>(property);
        }
        else
        {
            var value = validationContext.ObjectType.GetProperty(property)!.GetValue(validationContext.ObjectInstance);
            return (T)value!;
        }
    }
}
