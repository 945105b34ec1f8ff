/*
 * Compares a configuration property against a fixed reference value and supplies the extra
 * arguments for the failure message. The validation framework calls IsValid with a getter that
 * reads the property from the node. On failure, GetResultMessage in ConfigurationValidatorBase
 * puts the node type name and the property display name first, then appends the three values from
 * GetSpecificMessageArguments. ComparisonOperatorExtension turns an operator into its localized
 * text and into its logical negation; both validators use these for message arguments.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public static class ComparisonOperatorExtension
    {
        /// <summary>
        /// Maps each of the six operators to a localized resource string. Any other enum value,
        /// such as one cast from an undefined integer, throws NotSupportedException.
        /// </summary>
        public static string ToLocalizedString(this ComparisonOperator comparisonOperator)
        {
            switch (comparisonOperator)
            {
                case ComparisonOperator.Equal:
                    return ch.AlraBex.Lantaria.Properties.Resources.ComparisonOperator_Equal;
                case ComparisonOperator.NotEqual:
                    return ch.AlraBex.Lantaria.Properties.Resources.ComparisonOperator_NotEqual;
                case ComparisonOperator.Less:
                    return ch.AlraBex.Lantaria.Properties.Resources.ComparisonOperator_Less;
                case ComparisonOperator.LessOrEqual:
                    return ch.AlraBex.Lantaria.Properties.Resources.ComparisonOperator_LessOrEqual;
                case ComparisonOperator.Greater:
                    return ch.AlraBex.Lantaria.Properties.Resources.ComparisonOperator_Greater;
                case ComparisonOperator.GreaterOrEquals:
                    return ch.AlraBex.Lantaria.Properties.Resources.ComparisonOperator_GreaterOrEquals;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns the operator that holds exactly when the given one fails, not the one with
        /// swapped operands. For a value 3 and a reference 5, Less holds, and its inverse
        /// GreaterOrEquals (3 &gt;= 5) does not.
        /// </summary>
        public static ComparisonOperator Invert(this ComparisonOperator comparisonOperator)
        {
            switch (comparisonOperator)
            {
                case ComparisonOperator.Equal:
                    return ComparisonOperator.NotEqual;
                case ComparisonOperator.NotEqual:
                    return ComparisonOperator.Equal;
                case ComparisonOperator.Less:
                    return ComparisonOperator.GreaterOrEquals;
                case ComparisonOperator.LessOrEqual:
                    return ComparisonOperator.Greater;
                case ComparisonOperator.Greater:
                    return ComparisonOperator.LessOrEqual;
                case ComparisonOperator.GreaterOrEquals:
                    return ComparisonOperator.Less;
                default:
                    throw new NotSupportedException();
            }
        }
    }

    public class ComparisonValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
        where TProperty : IComparable
    {
        #region Private Fields

        private readonly ComparisonOperator m_operator;
        private readonly TProperty m_reference;

        #endregion

        #region Public Constructors

        public ComparisonValidator(ComparisonOperator comparisonOperator, TProperty reference)
        {
            m_operator = comparisonOperator;
            m_reference = reference;
        }

        #endregion

        #region Overrides

        public override Guid DefaultResultMessageId
        {
            get
            {
                // This is the same value as
                // LantariaValidationResultMessageProvider.DefaultComparisonValidation, written as a
                // literal. The two must be changed together.
                return new Guid("8F21D6D3-DBE6-4262-A8B5-E77199446010");
            }
        }

        public override bool IsValid(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            TProperty propValue = propertyGetter(validable);
            // A null on either side counts as valid, so a missing value or a missing reference
            // never fails this check. For value types this comparison with null is always false,
            // so it only takes effect when TProperty is a reference type such as string.
            if (propValue == null || m_reference == null)
            {
                return true;
            }

            switch (m_operator)
            {
                // Equality goes through object.Equals, so it follows the type's Equals override
                // rather than CompareTo returning zero.
                case ComparisonOperator.Equal:
                    return Equals(propValue, m_reference);
                case ComparisonOperator.NotEqual:
                    return !Equals(propValue, m_reference);
                case ComparisonOperator.Less:
                    // CompareTo gives only a sign, and each case tests it against zero. For
                    // example, 3.CompareTo(5) is negative, so Less passes.
                    return propValue.CompareTo(m_reference) < 0;
                case ComparisonOperator.LessOrEqual:
                    return propValue.CompareTo(m_reference) <= 0;
                case ComparisonOperator.Greater:
                    return propValue.CompareTo(m_reference) > 0;
                case ComparisonOperator.GreaterOrEquals:
                    return propValue.CompareTo(m_reference) >= 0;
                default:
                    throw new NotSupportedException();
            }
        }

        protected override IEnumerable<Object> GetSpecificMessageArguments(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            // These become message arguments {2}, {3} and {4}, after the node type name {0} and
            // the property display name {1} added by the base class. They are the operator text,
            // the reference value itself and the inverted operator text.
            return new object[] {
                m_operator.ToLocalizedString(),
                m_reference,
                m_operator.Invert().ToLocalizedString()
                };
        }
        #endregion
    }
}
