/*
 * Compares two properties like its base class. When both values are PhysicalValue instances, it
 * first requires their units to share a units group and fails with a fixed message before
 * CompareTo runs.
 */
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Validation;

public class ComparePhysicalValueValidationAttribute : ComparePropertiesValidationAttribute
{
    public ComparePhysicalValueValidationAttribute(string otherProperty, ValueComparisonType comparisonType, string isApplicableProperty = "")
        : base(otherProperty, comparisonType, isApplicableProperty)
    {
    }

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
