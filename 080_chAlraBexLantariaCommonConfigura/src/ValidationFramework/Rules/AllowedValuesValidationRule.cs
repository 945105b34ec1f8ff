/*
 * Passes when the selected value is in a per-node set of allowed values, and fails otherwise. When
 * no custom template is given, the rule falls back to the shared "value not allowed" message. The
 * allowed-values delegate is evaluated again when the error arguments are built, so it should
 * return the same set both times.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Common;
using ConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public class AllowedValuesValidationRule<T, TValue> : ValidationRule<T, TValue>
        where T : ConfigurationValidable
    {
        /// <summary>
        /// Computed per node, so the allowed set can depend on other properties of the validated
        /// node.
        /// </summary>
        private readonly Func<T, System.Collections.Generic.IEnumerable<TValue>> _allowedValues;

        public AllowedValuesValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, TValue>> valueGetter,
            Func<T, System.Collections.Generic.IEnumerable<TValue>> allowedValues,
            Func<T, string> errorTemplate = null,
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null)
            : base(level, errorTemplate ?? (_ => ValidationRule.ValueNotAllowedValidation_DefaultMessage), valueGetter, isApplicable, propertyChainGetterOverride)
        {
            _allowedValues = allowedValues;
        }

        public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
        {
            var value = ValueGetter(validable);

            // Membership uses LINQ Contains with default equality. For example, allowed {1,2,3}
            // and value 2 passes, and value 5 fails. An empty allowed set fails every value.
            if (!_allowedValues(validable).Contains(value))
            {
                error = GenerateResult(validable);
                return false;
            }

            error = null;
            return true;
        }

        /// <summary>
        /// Appends the allowed values joined with ";" and then the actual value. For example,
        /// allowed 1,2,3 and value 5 give "1;2;3" and "5". A null actual value adds a null argument.
        /// </summary>
        protected override void PopulateErrorMessageArgument(T validable, ValidationResultSource validationSource, ValidationResultSource valueSource, System.Collections.Generic.List<object> errorMessageArguments)
        {
            base.PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);

            var allowedValues = _allowedValues(validable);
            errorMessageArguments.Add(string.Join(";", allowedValues.Select(a => a.ToString())));
            errorMessageArguments.Add(ValueGetter(validable)?.ToString());
        }
    }
}
