/*
 * Range-checks a property against upper and lower bound properties like its base class, and adds a
 * units-group check when the compared values are PhysicalValue instances.
 */
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Validation;

public class PhysicalValueIsInRangeValidationAttribute : PropertyIsInRangeValidationAttribute
{
    public PhysicalValueIsInRangeValidationAttribute(string upperValueProperty, string lowerValueProperty, bool includeUpperValue, bool includeLowerValue, string isApplicableProperty = "")
        : base(upperValueProperty, lowerValueProperty, includeUpperValue, includeLowerValue, isApplicableProperty)
    { }

    /// <summary>
    /// Both bounds are inclusive by default, and no applicability property is used.
    /// </summary>
    public PhysicalValueIsInRangeValidationAttribute(string upperValueProperty, string lowerValueProperty)
        : this(upperValueProperty, lowerValueProperty, true, true)
    { }

    public PhysicalValueIsInRangeValidationAttribute()
    { }

    /// <summary>
    /// Runs once per bound from CompareValues, upper bound first. A units mismatch stops validation
    /// before any CompareTo, and the lower bound is then not checked.
    /// </summary>
    protected override ValidationResult? OnComparing(IComparable comparableValue, IComparable otherComparableValue)
    {
        if (comparableValue is PhysicalValue comp && otherComparableValue is PhysicalValue compOther)
        {
            if (!comp.Unit.UnitsGroup.Equals(compOther.Unit.UnitsGroup))
            {
                return new ValidationResult("The units are not compatible.");
            }
        }
        return ValidationResult.Success;
    }
}
