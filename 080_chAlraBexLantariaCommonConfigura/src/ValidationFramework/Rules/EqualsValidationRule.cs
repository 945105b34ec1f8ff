/*
 * Passes when two values taken from the same node are equal: the selected value and a reference
 * value. The reference expression is compiled once and also walked for its property chain. That
 * chain names the reference in the error message, and its presence decides whether the default
 * template gets a "defined in" suffix. Unless the caller gave a template, the error template is
 * chosen while the error arguments are built.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Common;
using ConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public class EqualsValidationRule<T, TProperty> : ValidationRule<T, TProperty>
        where T : ConfigurationValidable
    {
        /// <summary>
        /// Kept separately so that a caller's template can override the default chosen later.
        /// </summary>
        private readonly Func<T, string> _errorTemplate;
        private readonly Func<T, TProperty> _valueGetterReference;
        private readonly List<PropertyInfo> _otherPropertiesChain;

        public EqualsValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, TProperty>> valueGetter,
            Expression<Func<T, TProperty>> valueGetterReference, 
            Func<T, string> errorTemplate = null, 
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null) 
            : base(level, errorTemplate, valueGetter, isApplicable, propertyChainGetterOverride)
        {
            _errorTemplate = errorTemplate;
            _valueGetterReference = valueGetterReference.Compile();
            // Walks the reference expression for its properties, so n => n.Parent.Value gives two
            // entries for the message label.
            _otherPropertiesChain = ExtractPropertiesChain(valueGetterReference);
        }

        public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
        {
            var value = ValueGetter(validable);

            var referenceValue = _valueGetterReference(validable);

            // Uses static object.Equals, so two nulls are equal, a single null is unequal, and
            // boxed value types compare by value.
            if (Equals(value, referenceValue))
            {
                error = null;
                return true;
            }

            error = GenerateResult(validable);
            return false;
        }
        
        protected override void PopulateErrorMessageArgument(T validable, ValidationResultSource validationSource, ValidationResultSource valueSource, List<object> errorMessageArguments)
        {
            base.PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);
           
            // The reference value's text goes first, and a null reference adds a null argument.
            errorMessageArguments.Add(_valueGetterReference(validable)?.ToString());
            
            // The label is "Outer . Inner" from the last two chain properties, a single name for
            // one property, or an empty string when there is no chain.
            if (_otherPropertiesChain.Count > 1)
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

            if (_errorTemplate != null)
            {
                ErrorTemplate = _errorTemplate;
            }
            else if (_otherPropertiesChain.Count > 0)
            {
                ErrorTemplate = _ => ValidationRule.IsValueEqualsReferenceValidation_DefaultMessage + ValidationRule.DefinedInSuffixValidation_DefaultMessage;
            }
            else
            {
                ErrorTemplate = _ => ValidationRule.IsValueEqualsReferenceValidation_DefaultMessage;
            }
        }
    }
}
