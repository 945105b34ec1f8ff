/*
 * Checks that a value lies between two sibling properties of the Bindable being validated, each of
 * which can be followed by a path, with each bound inclusive or exclusive on its own. It replaces
 * the base IsValid but reuses its GetValue, GetPropertyValue and CompareValues. It keeps its own
 * path fields because the base ones are private and stay unset here.
 */
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Validation
{
    public class PropertyIsInRangeAttribute : ComparePropertiesAttribute
    {
        private readonly string _path;
        private readonly string _upperValueProperty;
        private readonly string _upperValuePropertyPath;
        private readonly string _lowerValueProperty;
        private readonly string _lowerValuePropertyPath;
        private readonly bool _includeUpperValue;
        private readonly bool _includeLowerValue;
        
        public PropertyIsInRangeAttribute(string upperValueProperty, string lowerValueProperty, bool includeUpperValue, bool includeLowerValue)
        {
            _upperValueProperty = upperValueProperty;
            _lowerValueProperty = lowerValueProperty;
            _includeUpperValue = includeUpperValue;
            _includeLowerValue = includeLowerValue;
        }

        public PropertyIsInRangeAttribute(string path, string upperValueProperty, string upperValuePropertyPath, string lowerValueProperty, string lowerValuePropertyPath,
            bool includeUpperValue, bool includeLowerValue)
        {
            _path = path;
            _upperValueProperty = upperValueProperty;
            _upperValuePropertyPath = upperValuePropertyPath;
            _lowerValueProperty = lowerValueProperty;
            _lowerValuePropertyPath = lowerValuePropertyPath;
            _includeUpperValue = includeUpperValue;
            _includeLowerValue = includeLowerValue;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Each lookup must succeed before the next runs, and the first failure is returned as
            // is.
            var result = GetValue(value, _path, out var comparableValue);
            if (ValidationResult.Success != result)
            {
                return result;
            }

            result = GetPropertyValue(validationContext, _upperValueProperty, _upperValuePropertyPath, out var upperValue);
            if (ValidationResult.Success != result)
            {
                return result;
            }

            result = GetPropertyValue(validationContext, _lowerValueProperty, _lowerValuePropertyPath, out var lowerValue);
            if (ValidationResult.Success != result)
            {
                return result;
            }


            // The upper bound is checked first. With upper 10 and includeUpperValue false, a value
            // of 10 gives CompareTo 0, Less fails, and the lower bound is never checked.
            result = CompareValues(comparableValue, upperValue, _includeUpperValue ? ValueComparisonType.LessOrEquals : ValueComparisonType.Less);
            if (ValidationResult.Success != result)
            {
                return result;
            }

            // Reached only when the upper check passed. With lower 0 and includeLowerValue true, a
            // value of 0 passes GreaterOrEquals.
            return CompareValues(comparableValue, lowerValue, _includeLowerValue ? ValueComparisonType.GreaterOrEquals : ValueComparisonType.Greater);
        }
    }
}
