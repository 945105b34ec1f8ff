/*
 * Wraps a caller-supplied predicate as a rule. The predicate receives the node and its selected
 * value, and a false result produces the error built from the given template. The node type must
 * be a class, unlike the other rules.
 */
using System;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public class GenericRule<TNode, TProperty> : ValidationRule<TNode, TProperty>
        where TNode : class, ConfigurationValidable
    {
        /// <summary>
        /// Receives both the node and the selected value, so it can compare the value with other
        /// node state.
        /// </summary>
        private readonly Func<TNode, TProperty, bool> _validationFunction;

        public GenericRule(ValidationResultLevel level, Func<TNode, string> errorTemplate,
            Expression<Func<TNode, TProperty>> valueGetter, Func<TNode, TProperty, bool> validationFunction,
            Func<TNode, bool> isApplicable = null, Expression<Func<TNode, object>> propertyChainGetterOverride = null)
            : base(level, errorTemplate, valueGetter, isApplicable, propertyChainGetterOverride)
        {
            _validationFunction = validationFunction;
        }

        public override bool Validate(TNode validable, ValidationContext validationContext, out ValidationResult error)
        {
            // The value is read on every call and passed to the predicate. Any exception from the
            // predicate propagates to the caller.
            if (!_validationFunction(validable, ValueGetter(validable)))
            {
                error = GenerateResult(validable);
                return false;
            }

            error = null;
            return true;
        }
    }
}
