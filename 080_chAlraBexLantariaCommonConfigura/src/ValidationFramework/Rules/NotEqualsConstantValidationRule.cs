/*
 * Passes when the selected value differs from a constant fixed at construction, and fails when
 * they are equal. Equality uses the default equality comparer for the value type. The two-argument
 * constructor uses default(TProperty) as the constant, so it rejects null for reference types and
 * zero for numeric types. When a node fails, the constant's text is added to the error arguments.
 */
using System.Linq.Expressions;
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Common;
using ConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public class NotEqualsConstantValidationRule<T, TProperty> : ValidationRule<T, TProperty> 
        where T : ConfigurationValidable
    {
        private readonly TProperty _validationConstant;

        public NotEqualsConstantValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, TProperty>> valueGetter,
            TProperty validationConstant,
            Func<T, string> errorTemplate = null,
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null)
            : base(level, errorTemplate ?? (_ => ValidationRule.IsValueNotEqualsConstantValidation_DefaultMessage), valueGetter, isApplicable, propertyChainGetterOverride)
        {
            // This value is forbidden. Every other value, including null when the constant is not
            // null, passes.
            _validationConstant = validationConstant;
        }

        /// <summary>
        /// Uses default(TProperty) as the forbidden value. For example, with int the value 0 fails
        /// and 1 passes.
        /// </summary>
        public NotEqualsConstantValidationRule(ValidationResultLevel level, Expression<Func<T, TProperty>> valueGetter)
            : this(level, valueGetter, default(TProperty))
        {
        }

        public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
        {
            var value = ValueGetter(validable);
            
            // A null value is compared like any other value and produces a normal result.
            if (System.Collections.Generic.EqualityComparer<TProperty>.Default.Equals(value, _validationConstant))
            {
                error = GenerateResult(validable);
                return false;
            }

            error = null;
            return true;
        }

        protected override void PopulateErrorMessageArgument(T validable, ValidationResultSource validationSource, ValidationResultSource valueSource, System.Collections.Generic.List<object> errorMessageArguments)
        {
            base.PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);

            // A null constant is added as an empty string when the message arguments are built.
            errorMessageArguments.Add(Convert.ToString(_validationConstant));
        }
    }
}
