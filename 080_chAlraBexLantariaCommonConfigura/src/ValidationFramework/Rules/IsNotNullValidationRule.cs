/*
 * Fails when the selected reference-typed value is null. Several constructor overloads lead to the
 * primary one. One overload builds the value getter from a property name instead of a lambda. When
 * no template is given, the shared "is not null" default message is used.
 */
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Common;
using ConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public class IsNotNullValidationRule<T, TValue> : ValidationRule<T, TValue>
        where T : ConfigurationValidable
        where TValue : class
    {
        public IsNotNullValidationRule(
            ValidationResultLevel level,
            Expression<Func<T, TValue>> valueGetter,
            Func<T, string> errorTemplate = null,
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null)
            : base(level, errorTemplate ?? (_ => ValidationRule.IsNotNullValidation_DefaultMessage), valueGetter, isApplicable, propertyChainGetterOverride)
        {
        }

        /// <summary>
        /// Forwards a custom message with no applicability filter.
        /// </summary>
        public IsNotNullValidationRule(ValidationResultLevel result, Expression<Func<T, TValue>> selector, Func<T, string> getMessage)
            : this(result, selector, getMessage, null)
        {
        }

        /// <summary>
        /// Passes a null template, so the default "is not null" message applies.
        /// </summary>
        public IsNotNullValidationRule(ValidationResultLevel level, Expression<Func<T, TValue>> valueGetter, Func<T, bool> isApplicable)
            : this(level, valueGetter, null, isApplicable)
        {
        }

        /// <summary>
        /// Builds the getter from a property name with no custom message. A typed lambda is
        /// preferable where possible, because a wrong name only fails at construction.
        /// </summary>
        public IsNotNullValidationRule(ValidationResultLevel level, string propertyName, Func<T, bool> isApplicable = null)
            : this(level, GetPropertyGetter(propertyName), null, isApplicable)
        {
        }

        /// <summary>
        /// Builds the lambda n =&gt; (TValue)n.propertyName. Expression.Property throws
        /// ArgumentException if T has no such property, and the Convert node casts the property to
        /// TValue.
        /// </summary>
        private static Expression<Func<T, TValue>> GetPropertyGetter(string propertyName)
        {
            ParameterExpression parameter = Expression.Parameter(typeof(T), "n");
            return Expression.Lambda<Func<T, TValue>>(Expression.Convert(Expression.Property(parameter, propertyName), typeof(TValue)), parameter);
        }

        public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
        {
            var value = ValueGetter(validable);

            if (value == null)
            {
                error = GenerateResult(validable);
                return false;
            }

            error = null;
            return true;
        }
    }
}
