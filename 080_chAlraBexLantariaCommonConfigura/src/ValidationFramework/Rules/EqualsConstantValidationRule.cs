/*
 * Passes only when the selected value equals a constant fixed at construction. Equality uses the
 * default equality comparer for the value type. When no custom template is given, the default
 * "equals constant" message is used, and the constant's text is added to the error arguments.
 */
using System;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Common;
using ConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public class EqualsConstantValidationRule<T, TProperty> : ValidationRule<T, TProperty> 
        where T : ConfigurationValidable
    {
        private readonly TProperty _validationConstant;

        public EqualsConstantValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, TProperty>> valueGetter,
            TProperty validationConstant,
            Func<T, string> errorTemplate = null,
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null)
            : base(level, errorTemplate ?? (_ => ValidationRule.IsValueEqualsConstantValidation_DefaultMessage), valueGetter, isApplicable, propertyChainGetterOverride)
        {
            // The constant is stored once and applies to every node this rule validates.
            _validationConstant = validationConstant;
        }

        public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
        {
            var value = ValueGetter(validable);

            // A null value compares unequal unless the constant is also null.
            if (System.Collections.Generic.EqualityComparer<TProperty>.Default.Equals(value, _validationConstant))
            {
                error = null;
                return true;
            }

            error = GenerateResult(validable);
            return false;
        }

        protected override void PopulateErrorMessageArgument(T validable, ValidationResultSource validationSource, ValidationResultSource valueSource, System.Collections.Generic.List<object> errorMessageArguments)
        {
            base.PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);

            // The constant's ToString output is placed after the base arguments. A null constant
            // would throw here.
            errorMessageArguments.Add(_validationConstant.ToString());
        }
    }
}
