/*
 * Compares a selected collection against a reference collection taken from the same node. The test
 * depends on the comparison type: all contained, at least one contained, none contained, equal in
 * order, equivalent, or unique. Both getters come from expressions. The reference expression is
 * compiled once and also walked for its property chain, which names the reference in error
 * messages. When a node fails, the error arguments get the reference values and that property
 * label. Unless the caller gave a template, the error template is then chosen from the comparison
 * type, with a "defined in" suffix when a property chain exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Common;
using ConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    /// <summary>
    /// The base class receives a null template. The real template is assigned later, when the error
    /// arguments are built.
    /// </summary>
    public class EnumerableComparisonValidationRule<T> : ValidationRule<T, IEnumerable>
        where T : ConfigurationValidable
    {
        /// <summary>
        /// Holds the properties named along the reference expression, outermost first. It is used
        /// only to label the reference in messages.
        /// </summary>
        private readonly List<PropertyInfo> _otherPropertiesChain;
        private readonly EnumerableComparisonType _enumerableComparisonType;
        private readonly Func<T, string> _errorTemplate;
        /// <summary>
        /// Compiled once in the constructor, so each validation only invokes the delegate.
        /// </summary>
        private readonly Func<T, IEnumerable> _valueGetterReference;

        public EnumerableComparisonValidationRule(
            ValidationResultLevel level, 
            Expression<Func<T, IEnumerable>> valueGetter,
            Expression<Func<T, IEnumerable>> valueGetterReference, 
            EnumerableComparisonType enumerableComparisonType,
            Func<T, string> errorTemplate = null, 
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null) 
            : base(level, null, valueGetter, isApplicable, propertyChainGetterOverride)
        {
            _enumerableComparisonType = enumerableComparisonType;
            _errorTemplate = errorTemplate;
            _valueGetterReference = valueGetterReference.Compile();
            // An expression such as n => n.Parent.Items yields a chain of two properties, and the
            // last two of them form the label.
            _otherPropertiesChain = ExtractPropertiesChain(valueGetterReference);
        }

        public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
        {
            var value = ValueGetter(validable);

            var referenceEnumerableValue = _valueGetterReference(validable);

            // Both sequences are copied into object arrays so that they can be counted and
            // searched. Contains on these arrays uses object.Equals, so boxed values such as 3 and
            // 3 match by value.
            var values = value.Cast<object>().ToArray();
            var referenceValues = referenceEnumerableValue.Cast<object>().ToArray();

            switch (_enumerableComparisonType)
            {
                // Every reference element must occur in the values. For example, values [1,2,3]
                // and reference [1,3] pass, while reference [1,4] fails. An empty reference always
                // passes.
                case EnumerableComparisonType.ContainsAll:
                    foreach (var referenceValue in referenceValues)
                    {
                        if (!values.Contains(referenceValue))
                        {
                            error = GenerateResult(validable);
                            return false;
                        }
                    }

                    break;

                // At least one reference element must occur in the values. An empty reference
                // leaves contains false and therefore fails.
                case EnumerableComparisonType.ContainsOne:
                    var contains = false;
                    foreach (var referenceValue in referenceEnumerableValue)
                    {
                        if (values.Contains(referenceValue))
                        {
                            contains = true;
                            break;
                        }
                    }
                    if(!contains)
                    {
                        error = GenerateResult(validable);
                        return false;
                    }

                    break;

                // No reference element may occur in the values. For example, values [1,2] and
                // reference [3] pass, while reference [2,5] fails. An empty reference passes.
                case EnumerableComparisonType.DoNotContains:
                    foreach (var referenceValue in referenceEnumerableValue)
                    {
                        if (values.Contains(referenceValue))
                        {
                            error = GenerateResult(validable);
                            return false;
                        }
                    }

                    break;

                // The check is order-sensitive. It needs equal lengths and pairwise Equals at each
                // index, so [1,2] against [2,1] fails.
                case EnumerableComparisonType.Equals:
                    if (values.Length != referenceValues.Length)
                    {
                        error = GenerateResult(validable);
                        return false;
                    }

                    for (var i = 0; i < values.Length; i++)
                    {
                        // Calls Equals on the value element itself, so a null element in the
                        // values throws NullReferenceException.
                        if (!values[i].Equals(referenceValues[i]))
                        {
                            error = GenerateResult(validable);
                            return false;
                        }
                    }

                    break;

                // Needs equal lengths and every reference element present in the values, in any
                // order. For example, [2,1] against [1,2] passes. Counts of repeats are not
                // compared, so [1,1,2] against [1,2,2] also passes.
                case EnumerableComparisonType.Equivalent:
                    if (values.Length != referenceValues.Length)
                    {
                        error = GenerateResult(validable);
                        return false;
                    }

                    foreach (var referenceValue in referenceValues)
                    {
                        if (!values.Contains(referenceValue))
                        {
                            error = GenerateResult(validable);
                            return false;
                        }
                    }

                    break;

                // For each element of the values, counts how many reference elements equal it and
                // fails when there are more than one. For example, values [2] and reference
                // [1,2,2] fail, because 2 appears twice in the reference.
                case EnumerableComparisonType.IsUnique:
                    foreach (var valueObj in values)
                    {
                        if (referenceValues.Count(o => Equals(valueObj, o)) > 1)
                        {
                            error = GenerateResult(validable);
                            return false;
                        }
                    }

                    break;

                // An enum value without a case here throws instead of passing silently.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            error = null;
            return true;
        }

        /// <summary>
        /// After the base arguments, this adds the reference values joined with ";" and then a
        /// label for the reference property. It then assigns ErrorTemplate, so the template depends
        /// on the comparison type and on whether a chain was found.
        /// </summary>
        protected override void PopulateErrorMessageArgument(T validable, ValidationResultSource validationSource, ValidationResultSource valueSource, System.Collections.Generic.List<object> errorMessageArguments)
        {
            base.PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);

            var referenceEnumerableValue = _valueGetterReference(validable);

            // For example, reference [1,2,3] gives "1;2;3". A null element would throw here
            // through ToString.
            errorMessageArguments.Add(string.Join(";", referenceEnumerableValue.Cast<object>().Select(v => v.ToString())));

            // The label is "Outer . Inner" for chains of two or more, using only the last two
            // properties. It is a single name for one property and an empty string when there is
            // no chain, so the argument count stays the same.
            if(_otherPropertiesChain.Count > 1)
            {
                var count = _otherPropertiesChain.Count;
                errorMessageArguments.Add(GetLocalizedName(_otherPropertiesChain[count - 2]) + " . " + GetLocalizedName(_otherPropertiesChain[count - 1]));
            }
            else if (_otherPropertiesChain.Count == 1)
            {
                errorMessageArguments.Add(GetLocalizedName(_otherPropertiesChain[0]));
            }
            else
            {
                errorMessageArguments.Add(string.Empty);
            }

            // A caller-supplied template takes priority over every default below.
            if (_errorTemplate != null)
            {
                ErrorTemplate = _errorTemplate;
                return;
            }

            switch (_enumerableComparisonType)
            {
                case EnumerableComparisonType.ContainsAll:
                    // A non-empty chain appends the "defined in" suffix to the default message.
                    // The suffix can then refer to the property-label argument added above.
                    if (_otherPropertiesChain.Count > 0)
                    {
                        ErrorTemplate = _ => ValidationRule.IsEnumerableContainsAllReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
                    }
                    else
                    {
                        ErrorTemplate = _ => ValidationRule.IsEnumerableContainsAllReferenceValidation_DefaultMessage;
                    }

                    break;

                case EnumerableComparisonType.ContainsOne:
                    if (_otherPropertiesChain.Count > 0)
                    {
                        ErrorTemplate = _ => ValidationRule.IsEnumerableContainsOneReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
                    }
                    else
                    {
                        ErrorTemplate = _ => ValidationRule.IsEnumerableContainsOneReferenceValidation_DefaultMessage;
                    }
                    break;

                case EnumerableComparisonType.DoNotContains:
                    if (_otherPropertiesChain.Count > 0)
                    {
                        ErrorTemplate = _ => ValidationRule.IsEnumerableDoesNotContainsReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
                    }
                    else
                    {
                        ErrorTemplate = _ => ValidationRule.IsEnumerableDoesNotContainsReferenceValidation_DefaultMessage;
                    }
                    break;
                case EnumerableComparisonType.Equals:
                    if (_otherPropertiesChain.Count > 0)
                    {
                        ErrorTemplate = _ => ValidationRule.IsEnumerableEqualsReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
                    }
                    else
                    {
                        ErrorTemplate = _ => ValidationRule.IsEnumerableEqualsReferenceValidation_DefaultMessage;
                    }
                    break;

                case EnumerableComparisonType.Equivalent:
                    if (_otherPropertiesChain.Count > 0)
                    {
                        ErrorTemplate = _ => ValidationRule.IsEnumerableEquivalentReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
                    }
                    else
                    {
                        ErrorTemplate = _ => ValidationRule.IsEnumerableEquivalentReferenceValidation_DefaultMessage;
                    }
                    break;

                case EnumerableComparisonType.IsUnique:
                    if (_otherPropertiesChain.Count > 0)
                    {
                        ErrorTemplate = _ => ValidationRule.IsEnumerableUniqueInReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
                    }
                    else
                    {
                        ErrorTemplate = _ => ValidationRule.IsEnumerableUniqueInReferenceValidation_DefaultMessage;
                    }
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(_enumerableComparisonType), _enumerableComparisonType, null);
            }
        }
    }
}
