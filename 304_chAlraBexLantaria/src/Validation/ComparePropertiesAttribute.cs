/*
 * Validation attribute that compares the decorated value, or a property read from it by name,
 * against a second value, and fails unless the CompareTo sign matches the chosen
 * ValueComparisonType. The second value is either a localized resource string fixed at
 * construction or a sibling property read through the Bindable being validated, which can again be
 * followed by a path. IsValid runs GetValues and then CompareValues. Derived attributes reuse
 * GetValue, GetPropertyValue and CompareValues directly and can veto a comparison by overriding
 * OnComparing. The first non-success ValidationResult in the chain is returned as is.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Validation
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ComparePropertiesAttribute : ValidationAttribute
    {
        /// <summary>
        /// When set by the resource constructor, this replaces the sibling-property lookup
        /// entirely.
        /// </summary>
        private readonly string _resourceValue;
        private readonly string _path;
        private readonly string _otherProperty;
        private readonly string _otherPropertyPath;
        private readonly ValueComparisonType _comparisonType;

        /// <summary>
        /// Needed because the sibling property is read from validationContext.ObjectInstance.
        /// </summary>
        public override bool RequiresValidationContext { get; } = true;

        /// <summary>
        /// Compares the decorated value itself with the sibling named otherProperty. Both paths
        /// stay null, so neither value goes through reflection.
        /// </summary>
        public ComparePropertiesAttribute(string otherProperty, ValueComparisonType comparisonType)
        {
            _otherProperty = otherProperty;
            _comparisonType = comparisonType;
        }

        /// <summary>
        /// path is read by reflection from the decorated value, and otherPropertyPath from the
        /// sibling's value. A null path means that value is compared as is.
        /// </summary>
        public ComparePropertiesAttribute(
            string path,
            string otherProperty,
            string otherPropertyPath,
            ValueComparisonType comparisonType)
        {
            _path = path;
            _otherProperty = otherProperty;
            _otherPropertyPath = otherPropertyPath;
            _comparisonType = comparisonType;
        }

        /// <summary>
        /// The resource is looked up once here, so the comparison target is a fixed string. If the
        /// decorated value cannot compare itself with a string, the CompareTo exception is reported
        /// as incompatible values.
        /// </summary>
        public ComparePropertiesAttribute(
            Type resourceManagerProvider,
            string resourceKey,
            ValueComparisonType comparisonType)
        {
            _resourceValue = LantariaLocalizationHelper.LookupResource(resourceManagerProvider, resourceKey);
            _comparisonType = comparisonType;
        }

        /// <summary>
        /// Leaves every field at its default. PropertyIsInRangeAttribute uses this constructor and
        /// supplies its own IsValid and fields.
        /// </summary>
        protected ComparePropertiesAttribute() { }

        /// <summary>
        /// Hook run before CompareTo. A non-success result is returned unchanged and skips the
        /// comparison. The base accepts every pair.
        /// </summary>
        protected virtual ValidationResult OnComparing(IComparable comparableValue, IComparable otherComparableValue)
        {
            return ValidationResult.Success;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // When either value cannot be obtained, that failure is returned and no comparison
            // runs.
            var result = GetValues(value, validationContext, out var comparableValue, out var otherComparableValue);
            return result == ValidationResult.Success ? CompareValues(comparableValue, otherComparableValue, _comparisonType) : result;
        }

        protected ValidationResult GetValues(
            object value, ValidationContext validationContext, out IComparable comparableValue, out IComparable otherComparableValue)
        {
            // Both out parameters must be assigned before any early return.
            comparableValue = null;
            otherComparableValue = null;
            var validationResult = GetValue(value, _path, out comparableValue);            
            if (ValidationResult.Success != validationResult)
            {
                return validationResult;
            }

            // A resource string takes precedence over any configured sibling property.
            if (_resourceValue != null)
            {
                otherComparableValue = _resourceValue;
                return ValidationResult.Success;
            }

            return GetPropertyValue(validationContext, _otherProperty, _otherPropertyPath, out otherComparableValue);
        }

        protected ValidationResult CompareValues(IComparable comparableValue, IComparable otherComparableValue, ValueComparisonType comparisonType)
        {
            var onComparingResult = OnComparing(comparableValue, otherComparableValue);
            if (onComparingResult != ValidationResult.Success)
            {
                return onComparingResult;
            }

            int compareResult;
            // comparableValue can be null when a path property returns null. The resulting
            // exception is caught here along with type mismatches, and its message is appended to
            // the localized text.
            try
            {
                compareResult = comparableValue.CompareTo(otherComparableValue);
            }
            catch (Exception ex)
            {
                return new ValidationResult(Localization.Common.ValidationAttributes.ComparePropertiesIncompatibleValues + ex.Message);
            }

            // Follows the CompareTo sign: 5.CompareTo(3) is positive, so Greater passes, while
            // LessOrEquals fails with a message formatted with the other value, 3.
            switch (comparisonType)
            {
                case ValueComparisonType.Greater:
                    return compareResult > 0
                        ? ValidationResult.Success
                        : new ValidationResult(string.Format(Localization.Common.ValidationAttributes.ComparePropertiesGreater, otherComparableValue));

                case ValueComparisonType.GreaterOrEquals:
                    return compareResult >= 0
                        ? ValidationResult.Success
                        : new ValidationResult(string.Format(Localization.Common.ValidationAttributes.ComparePropertiesGreaterOrEquals, otherComparableValue));

                case ValueComparisonType.Equals:
                    return compareResult == 0
                        ? ValidationResult.Success
                        : new ValidationResult(string.Format(Localization.Common.ValidationAttributes.ComparePropertiesEquals, otherComparableValue));

                case ValueComparisonType.LessOrEquals:
                    return compareResult <= 0
                        ? ValidationResult.Success
                        : new ValidationResult(string.Format(Localization.Common.ValidationAttributes.ComparePropertiesLessOrEquals, otherComparableValue));

                case ValueComparisonType.Less:
                    return compareResult < 0
                        ? ValidationResult.Success
                        : new ValidationResult(
                            string.Format(Localization.Common.ValidationAttributes.ComparePropertiesLess, otherComparableValue));

                case ValueComparisonType.NotEquals:
                    return compareResult != 0
                        ? ValidationResult.Success
                        : new ValidationResult(
                            string.Format(Localization.Common.ValidationAttributes.ComparePropertiesNotEquals, otherComparableValue));
                // An undefined enum value throws instead of producing a result.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// With a null path, the value must itself be IComparable, and null fails that test.
        /// Otherwise the named public property is read by reflection. Its declared type must
        /// implement IComparable, but the value it returns may still be null.
        /// </summary>
        protected ValidationResult GetValue(object value, string path, out IComparable comparableValue)
        {
            comparableValue = null;
            if (path == null)
            {
                if (!(value is IComparable result))
                {
                    return new ValidationResult(Localization.Common.ValidationAttributes.ComparePropertiesValueIsNotComparable);
                }

                comparableValue = result;
            }
            else
            {
                // A null value has no property to read at the given path.
                if (value == null)
                {
                    return new ValidationResult(Localization.Common.ValidationAttributes.ComparePropertiesValueIsNotComparable);
                }

                var property = value.GetType().GetProperty(path);
                if (property == null)
                {
                    return new ValidationResult(Localization.Common.ValidationAttributes.ComparePropertiesPropertyDoesNotExist + path + "'");
                }

                // Checks the declared property type, not the runtime value, so a property typed
                // object fails even when it holds a comparable value.
                if (!typeof(IComparable).IsAssignableFrom(property.PropertyType))
                {
                    return new ValidationResult(Localization.Common.ValidationAttributes.ComparePropertiesValueIsNotComparable);
                }

                comparableValue = (IComparable)property.GetValue(value);
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Reads the sibling by name through Bindable.GetValue&lt;object&gt;, so this only works
        /// when the instance being validated is a Bindable. Path handling then mirrors GetValue,
        /// with messages that name the sibling property and path.
        /// </summary>
        protected ValidationResult GetPropertyValue(
            ValidationContext validationContext, string property, string propertyPath, out IComparable propertyValue)
        {
            propertyValue = null;
            var bindable = validationContext.ObjectInstance as Bindable;
            if (bindable == null)
            {
                return new ValidationResult(Localization.Common.ValidationAttributes.ComparePropertiesOtherPropertyMustBeInBindable);
            }

            var value = bindable.GetValue<object>(property);
            if (propertyPath == null)
            {
                if (!(value is IComparable result))
                {
                    return new ValidationResult(Localization.Common.ValidationAttributes.ComparePropertiesPropertyValueIsNotComparable);
                }

                propertyValue = result;
            }
            else
            {
                // A null sibling property value has no property to read at the given path.
                if (value == null)
                {
                    return new ValidationResult(Localization.Common.ValidationAttributes.ComparePropertiesPropertyValueIsNotComparable);
                }

                var targetPropertyInfo = value.GetType().GetProperty(propertyPath);
                if (targetPropertyInfo == null)
                {
                    return new ValidationResult(
                        Localization.Common.ValidationAttributes.ComparePropertiesOtherPropertyDoesntExistInThisWay + property
                        + Localization.Common.ValidationAttributes.ComparePropertiesOrPropertyPath + propertyPath + "'");
                }

                if (!typeof(IComparable).IsAssignableFrom(targetPropertyInfo.PropertyType))
                {
                    return new ValidationResult(
                        "The second property is not comparable. The property or the path doesn't point to the property intended.");
                }

                propertyValue = (IComparable)targetPropertyInfo.GetValue(value);
            }

            return ValidationResult.Success;
        }
    }
}
