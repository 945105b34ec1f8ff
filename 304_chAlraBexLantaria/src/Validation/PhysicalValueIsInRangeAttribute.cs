/*
 * Range check inherited from PropertyIsInRangeAttribute, with an extra guard that refuses to
 * compare two PhysicalValue instances whose units belong to different unit groups.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Validation
{
    public class PhysicalValueIsInRangeAttribute : PropertyIsInRangeAttribute
    {
        public PhysicalValueIsInRangeAttribute(string upperValueProperty, string lowerValueProperty, bool includeUpperValue, bool includeLowerValue)
            : base(upperValueProperty, lowerValueProperty, includeUpperValue, includeLowerValue)
        { }


        public PhysicalValueIsInRangeAttribute(string path, string upperValueProperty, string upperValuePropertyPath, string lowerValueProperty, string lowerValuePropertyPath,
            bool includeUpperValue, bool includeLowerValue)
            : base(path, upperValueProperty, upperValuePropertyPath, lowerValueProperty, lowerValuePropertyPath, includeUpperValue, includeLowerValue)
        { }

        protected override ValidationResult OnComparing(IComparable comparableValue, IComparable otherComparableValue)
        {
            // OnComparing runs inside each CompareValues call, so the guard applies to the upper
            // and lower bound separately. If either side is not a PhysicalValue, the guard is
            // skipped and CompareTo alone decides.
            if (comparableValue is PhysicalValue pv && otherComparableValue is PhysicalValue g && !pv.Unit.UnitsGroup.Equals(g.Unit.UnitsGroup))
            {
                return new ValidationResult("Values must be of the same unit group");
            }

            return ValidationResult.Success;
        }
    }
}
