using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using System;
using System.Linq.Expressions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public partial class ValueComparisonValidationRule<T>
    {
        public ValueComparisonValidationRule(ValidationResultLevel level, string propertyName, string referencePropertyName, ValueComparisonType valueComparisonType, Func<T, bool> isApplicable = null)
            : this(level, GetPropertyGetter(propertyName), GetPropertyGetter(referencePropertyName), valueComparisonType, null, isApplicable)
        {
        }

        private static Expression<Func<T, IComparable>> GetPropertyGetter(string propertyName)
        {
            ParameterExpression parameter = Expression.Parameter(typeof(T), "n");
            return Expression.Lambda<Func<T, IComparable>>(Expression.Convert(Expression.Property(parameter, propertyName), typeof(IComparable)), parameter);
        }
    }
}
