/*
 * A validation rule that compares a value read from the validated node with a reference value read
 * by a second expression, using one of six comparison types. Validate evaluates both getters and
 * maps the sign of CompareTo to pass or fail, returning the result from GenerateResult on failure.
 * When the message is built, PopulateErrorMessageArgument appends the reference value and a label
 * for the reference property chain to the base arguments. It then sets ErrorTemplate, either to
 * the caller's template or to a default message chosen by comparison type.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using IConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;
using ch.AlraBex.Lantaria.Localization.Common;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public partial class ValueComparisonValidationRule<T> : ValidationRule<T, IComparable>
        where T : IConfigurationValidable
    {
        /// <summary>
        /// Properties read by the reference expression, used only to label the reference in the
        /// error message.
        /// </summary>
        private readonly List<PropertyInfo> _otherPropertiesChain;
        private readonly ValueComparisonType _valueComparisonType;
        private readonly Func<T, string> _errorTemplate;
        private readonly Func<T, IComparable> _valueGetterReference;

        public ValueComparisonValidationRule(ValidationResultLevel level, Expression<Func<T, IComparable>> valueGetter, Expression<Func<T, IComparable>> valueGetterReference, ValueComparisonType valueComparisonType, Func<T, string> errorTemplate = null, Func<T, bool> isApplicable = null, Expression<Func<T, object>> propertyChainGetterOverride = null)
            : base(level, null, valueGetter, isApplicable, propertyChainGetterOverride)
        {
            _valueComparisonType = valueComparisonType;
            _errorTemplate = errorTemplate;
            // The reference expression is compiled once here, so each validation calls a delegate
            // rather than the expression tree; the same expression is also parsed for its property
            // chain.
            _valueGetterReference = valueGetterReference.Compile();
            _otherPropertiesChain = ExtractPropertiesChain(valueGetterReference);
        }

        /// <summary>
        /// Validates the specified validable.
        /// </summary>
        public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
        {
            IComparable mainValue = ValueGetter(validable);
            // Only the main value is checked for null; the reference value goes into CompareTo
            // exactly as read.
            if (mainValue == null)
            {
                // An unset value has nothing to compare and is not reported.
                error = null;
                return true;
            }
            IComparable referenceValue = _valueGetterReference(validable);
            // Each case fails on the CompareTo signs that break its relation; for example, main 5
            // and reference 5 give 0, which fails Greater, Less and NotEquals and passes
            // GreaterOrEquals, Equals and LessOrEquals.
            switch (_valueComparisonType)
            {
                case ValueComparisonType.Greater:
                    if (mainValue.CompareTo(referenceValue) <= 0)
                    {
                        error = GenerateResult(validable);
                        return false;
                    }
                    break;
                case ValueComparisonType.GreaterOrEquals:
                    if (mainValue.CompareTo(referenceValue) < 0)
                    {
                        error = GenerateResult(validable);
                        return false;
                    }
                    break;
                case ValueComparisonType.Equals:
                    if (mainValue.CompareTo(referenceValue) != 0)
                    {
                        error = GenerateResult(validable);
                        return false;
                    }
                    break;
                case ValueComparisonType.LessOrEquals:
                    if (mainValue.CompareTo(referenceValue) > 0)
                    {
                        error = GenerateResult(validable);
                        return false;
                    }
                    break;
                case ValueComparisonType.Less:
                    if (mainValue.CompareTo(referenceValue) >= 0)
                    {
                        error = GenerateResult(validable);
                        return false;
                    }
                    break;
                case ValueComparisonType.NotEquals:
                    if (mainValue.CompareTo(referenceValue) == 0)
                    {
                        error = GenerateResult(validable);
                        return false;
                    }
                    break;
                default:
                    // A comparison type outside the six handled values throws instead of passing.
                    throw new ArgumentOutOfRangeException();
            }
            error = null;
            return true;
        }

        protected override void PopulateErrorMessageArgument(T validable, ValidationResultSource validationSource, ValidationResultSource valueSource, List<object> errorMessageArguments)
        {
            base.PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);
            // Appended after the base arguments, so the reference value follows them in the
            // argument list, and the property label below follows it.
            errorMessageArguments.Add(_valueGetterReference(validable).ToString());
            // For a chain such as A.B.C only the last two property names are used, here B and C,
            // joined by a resource separator.
            if (_otherPropertiesChain.Count > 1)
            {
                int itemsCount = _otherPropertiesChain.Count;
                errorMessageArguments.Add(GetLocalizedName(_otherPropertiesChain[itemsCount - 2]) + ResourceStrings.Get(47922) + GetLocalizedName(_otherPropertiesChain[itemsCount - 1]));
            }
            else if (_otherPropertiesChain.Count == 1)
            {
                errorMessageArguments.Add(GetLocalizedName(_otherPropertiesChain[0]));
            }
            else
            {
                // An empty label keeps the argument count the same when the reference expression
                // reads no property.
                errorMessageArguments.Add(string.Empty);
            }

            // A caller-supplied template takes precedence over every default and is stored on the
            // rule instance.
            if (_errorTemplate != null)
            {
                ErrorTemplate = _errorTemplate;
                return;
            }

            // The defaults add the defined-in suffix only when the reference came from at least
            // one property, matching the label argument filled above.
            switch (_valueComparisonType)
            {
                case ValueComparisonType.Greater:
                    if (_otherPropertiesChain.Count > 0)
                    {
                        ErrorTemplate = _ => ValidationRule.IsValueGreaterThanReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
                        return;
                    }
                    ErrorTemplate = _ => ValidationRule.IsValueGreaterThanReferenceValidation_DefaultMessage;
                    break;
                case ValueComparisonType.GreaterOrEquals:
                    if (_otherPropertiesChain.Count > 0)
                    {
                        ErrorTemplate = _ => ValidationRule.IsValueGreaterOrEqualsThanReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
                        return;
                    }
                    ErrorTemplate = _ => ValidationRule.IsValueGreaterOrEqualsThanReferenceValidation_DefaultMessage;
                    break;
                case ValueComparisonType.Equals:
                    if (_otherPropertiesChain.Count > 0)
                    {
                        ErrorTemplate = _ => ValidationRule.IsValueEqualsReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
                        return;
                    }
                    ErrorTemplate = _ => ValidationRule.IsValueEqualsReferenceValidation_DefaultMessage;
                    break;
                case ValueComparisonType.LessOrEquals:
                    if (_otherPropertiesChain.Count > 0)
                    {
                        ErrorTemplate = _ => ValidationRule.IsValueLessOrEqualsThanReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
                        return;
                    }
                    ErrorTemplate = _ => ValidationRule.IsValueLessOrEqualsThanReferenceValidation_DefaultMessage;
                    break;
                case ValueComparisonType.Less:
                    if (_otherPropertiesChain.Count > 0)
                    {
                        ErrorTemplate = _ => ValidationRule.IsValueLessThanReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
                        return;
                    }
                    ErrorTemplate = _ => ValidationRule.IsValueLessThanReferenceValidation_DefaultMessage;
                    break;
                case ValueComparisonType.NotEquals:
                    ErrorTemplate = _ => ValidationRule.IsValueNotEqualsReferenceValidation_DefaultMessage;
                    if (_otherPropertiesChain.Count > 0)
                    {
                        ErrorTemplate = _ => ValidationRule.IsValueNotEqualsReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
                        return;
                    }
                    ErrorTemplate = _ => ValidationRule.IsValueNotEqualsReferenceValidation_DefaultMessage;
                    break;
                default:
                    // Unknown comparison types fail here as well, with the comparison type value
                    // carried in the exception.
                    throw new ArgumentOutOfRangeException(ResourceStrings.Get(47886), _valueComparisonType, null);
            }
        }
    }
}
