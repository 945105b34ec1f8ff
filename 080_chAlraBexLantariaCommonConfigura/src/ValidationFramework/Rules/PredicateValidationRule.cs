/*
 * Checks a node's property with a caller-supplied predicate that receives both the node and the
 * extracted value. The node fails when the predicate returns false, and the caller's template
 * becomes its message.
 */
using System;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using IConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;
namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public class PredicateValidationRule<T, TProperty> : ValidationRule<T, TProperty>
            where T : IConfigurationValidable
    {
        private readonly Func<T, TProperty, bool> _validationPredicate;

        public PredicateValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, TProperty>> valueGetter,
            Expression<Func<T, TProperty, bool>> validationPredicate,
            Func<T, string> errorTemplate = null,
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null)
            : base(level, errorTemplate, valueGetter, isApplicable, propertyChainGetterOverride)
        {
            // An arbitrary predicate has no default message, so a template is required. The base
            // constructor has already compiled the value getter by the time this throws.
            if (errorTemplate == null)
            {
                throw new ArgumentNullException(nameof(errorTemplate));
            }

            // The predicate is compiled once here, so each Validate call only invokes the
            // delegate.
            _validationPredicate = validationPredicate.Compile();
        }

        public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
        {
            TProperty value = ValueGetter(validable);

            // The predicate sees the whole node, so it can compare the value against other
            // properties.
            if (_validationPredicate(validable, value))
            {
                error = null;
                return true;
            }

            error = GenerateResult(validable);
            return false;
        }
    }
}
